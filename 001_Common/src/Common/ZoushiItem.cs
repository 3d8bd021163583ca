using System;
using System.Collections.Generic;
using LitJson;

namespace Common
{
    /// <summary>
    /// One round of the Tui Gang Gang trend: an array of ints, read by position like BetRegion
    /// (one entry per bet region). An entry that is not an array leaves results empty.
    /// </summary>
    public class ZoushiItem
    {
        public List<int> results = new List<int>();

        public ZoushiItem(JsonData jsonData)
        {
            if (jsonData != null && jsonData.IsArray)
            {
                for (int i = 0; i < jsonData.Count; i++)
                {
                    results.Add((int)jsonData[i]);
                }
            }
        }
    }
}

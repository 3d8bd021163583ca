/*
 * A shop item record and the event payload that pairs it with a ShopManager.ShopType and an extra
 * parameter. Both classes only store values.
 */
using UnityEngine;

namespace com.lib.program
{
    public class ShopRespose : IEventParam
    {
        public ShopData data { get; set; }
        public ShopManager.ShopType type { get; set; }
        public object param { get; set; }

        public ShopRespose()
        {

        }
        public ShopRespose(ShopData _data, ShopManager.ShopType _type, object _param)
        {
            data = _data;
            type = _type;
            this.param = _param;
        }
    }
    /// <summary>
    /// ShopData has an int type of its own besides the payload's ShopType, and its icon is a
    /// number.
    /// </summary>
    public class ShopData
    {
        public int shopId { get; set; }
        public string desc { get; set; }
        public int icon { get; set; }
        public int count { get; set; }
        public bool xiangou { get; set; }
        public int type { get; set; }
        public object param { get; set; }
    }
}

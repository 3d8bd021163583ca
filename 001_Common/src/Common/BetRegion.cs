/*
 * Parses a JSON array of integer arrays into up to four integer lists and logs each list's length:
 * the first inner array goes to btv and the next three go to rb0, rb1 and rb2. BetRegion1 and
 * BetRegion parse in exactly the same way and differ only in their log labels. Neither load ever
 * sets total or num, so those keep whatever the caller assigns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

namespace Common
{
    public class BetRegion1
    {
        public List<int> btv { get; set; }
        public int total  { get; set; }
        public int num { get; set; }
        public List<int> rb0 { get; set; }

        public List<int> rb1 { get; set; }
        public List<int> rb2 { get; set; }
        /// <summary>
        /// Expects jsonData to be an array whose elements are arrays of integers. For example,
        /// [[1,2],[3],[],[4,5,6]] gives btv {1,2}, rb0 {3}, rb1 empty and rb2 {4,5,6}. Entries past
        /// index 3 are parsed and then dropped. A list whose index is absent keeps its previous
        /// value, which is null on a fresh object.
        /// </summary>
        public void load(JsonData jsonData)
        {
            for (int i = 0; i < jsonData.Count; i++ )
            {
                JsonData json = jsonData[i];
                // The capacity is preset to the inner array's length, so the list never has to
                // grow while it is filled.
                List<int> li = new List<int>(json.Count);
                for (int j = 0; j < json.Count; j++)
                {
                    JsonData jj = json[j];
                    li.Add((int)jj);
                }
                
                if (i == 0)
                {
                    btv = li;
                    Debuger.Log("btv===================="+btv.Count);
                }
                else if (i == 1)
                {
                    rb0 = li;
                    Debuger.Log("rb0====================" + rb0.Count);
                }
                else if (i == 2)
                {
                    rb1 = li;
                    Debuger.Log("rb1====================" + rb1.Count);
                }
                else if (i == 3)
                {
                    rb2 = li;
                    Debuger.Log("rb2====================" + rb2.Count);
                }
            }
        }
    }

    public class BetRegion
    {
        public List<int> btv { get; set; }
        public int total { get; set; }
        public int num { get; set; }
        public List<int> rb0 { get; set; }

        public List<int> rb1 { get; set; }
        public List<int> rb2 { get; set; }
        /// <summary>
        /// Uses the same mapping as BetRegion1.load: index 0 to btv, 1 to rb0, 2 to rb1 and 3 to
        /// rb2. Each element is converted through LitJson's explicit int cast.
        /// </summary>
        public void load(JsonData jsonData)
        {
            for (int i = 0; i < jsonData.Count; i++)
            {
                JsonData json = jsonData[i];
                List<int> li = new List<int>(json.Count);
                for (int j = 0; j < json.Count; j++)
                {
                    JsonData jj = json[j];
                    li.Add((int)jj);
                }

                if (i == 0)
                {
                    btv = li;
                    Debuger.Log("btv=========playerBet==========="+btv.Count);
                }
                else if (i == 1)
                {
                    rb0 = li;
                    Debuger.Log("rb0========playerBet============" + rb0.Count);
                }
                else if (i == 2)
                {
                    rb1 = li;
                    Debuger.Log("rb1=========playerBet===========" + rb1.Count);
                }
                else if (i == 3)
                {
                    rb2 = li;
                    Debuger.Log("rb2=======playerBet=============" + rb2.Count);
                }
            }
        }
    }
}

/*
 * Holds one measured point: a date, a float time, a rank, two integer IDs and the ExtendedBands
 * list carried with it.
 */
using System;
using UltraWave_Suite.Base_Classes;
using System.Collections.Generic;

namespace UltraWave_Suite.Base_Classes
{
    public class ExtendedPoints
    {
        public DateTime dtDate;
        public float dtTime;
        public int iRank;
        public int iMesID;
        public int iNodeID;
        /// <summary>
        /// 此功能只供空間排序使用
        /// </summary>
        public List<ExtendedBands> Bands = new List<ExtendedBands>();
    }
}

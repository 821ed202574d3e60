/*
 * Holds recharge and subscription state from the server, plus store product info fetched through
 * the platform plugin. InitRechargeDate_Info or the MonthDate setter store the monthly expiry as
 * seconds since 1970 and convert it to EndDatetime, which GetLeftMonthDay compares with today.
 * Product info is fetched once into BoughtdiamonDictionary, and IsInit becomes true when that
 * fetch's callback runs.
 */
using Msg;
using UnityEngine;
using System;
using System.Collections.Generic;

namespace DataBaseSpace
{
    public class RechargeData
    {
        private int monthDate = 0;
        private bool monthAward = false;
        private bool lifelong = false;
        private bool lifelongAward = false;

        private bool isInit = false;
        
        public Dictionary<int, ProductInfo> BoughtdiamonDictionary = new Dictionary<int, ProductInfo>();
        
        private DateTime EndDatetime;
        private int marginday;
        private TimeSpan ts;

        public RechargeData()
        {
        }

        public int MonthDate
        {
            get
            {
                return monthDate;
            }
            set
            {
                monthDate = value;
                // Setting a new expiry also recomputes the end date used by GetLeftMonthDay.
                EndDatetime = ClientTimeData.ConvertSecondsToDateTime_From1970_1_1(monthDate);
            }
        }
        public bool MonthAward
        {
            get
            {
                return monthAward;
            }
            set
            {
                monthAward = value;
            }
        }



        public bool Lifelong
        {
            get
            {
                return lifelong;
            }
            set
            {
                lifelong = value;
            }
        }
        public bool LifelongAward
        {
            get
            {
                return lifelongAward;
            }
            set
            {
                lifelongAward = value;
            }
        }
        public bool IsInit
        {
            get
            {
                return isInit;
            }
        }

        public int GetLeftMonthDay()
        {
 
            // Zero or negative means no monthly subscription and yields -1.
            if (monthDate <= 0)
            {
                return -1;
            }
            ts = EndDatetime - DateTime.Today;

            // Counts whole days only: an end 3 days and 18 hours away gives 3, and an end later
            // today gives 0.
            return ts.Days;
        }

        ProductInfo _cacheInfo;
        public ProductInfo GetProductInfo(int id)
        {
            // Ids not in the dictionary return null.
            if (BoughtdiamonDictionary.TryGetValue(id, out _cacheInfo))
            {
                return _cacheInfo;
            }
            else
            {
                return null;
            }
        }

        public void GetProductInfosFromSever()
        {
            // Fetches only while the dictionary is empty. The callback replaces the whole
            // dictionary with the reply for the fixed id list.
            if (BoughtdiamonDictionary.Count <= 0)
            {
                PluginMan.Instance.GetIabProductInfo(new int[] { 1, 2, 3, 4, 5, 6, 7, 8 },
                    (Dictionary<int, ProductInfo> infos) => { BoughtdiamonDictionary = infos; isInit = true; });
            }

        }

        public void InitRechargeDate_Info(SC_SystemState info)
        {
            // The absolute value is stored, so -5 and 5 give the same expiry. The end date is
            // recomputed only when the result is positive.
            monthDate = Mathf.Abs(info.monthDate);
            monthAward = info.monthAward;
            lifelong = info.lifelong;
            lifelongAward = info.lifelongAward;
            if (monthDate > 0)
            {
                EndDatetime = ClientTimeData.ConvertSecondsToDateTime_From1970_1_1(monthDate);


            }
        }



    }
}

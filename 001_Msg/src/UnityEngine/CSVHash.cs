/*
 * Builds query rules from a first key/value pair plus alternating key, value arguments. Those
 * later values are stored as strings, and an odd trailing argument is ignored.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class CSVHash : Dictionary<string, object>
    {
        //空构造函数
        public CSVHash() : base() { }

        //用于初始化字典全部条目
        public static CSVHash Set(string key1, object value1,params object[] args)
        {
            CSVHash hash = new CSVHash();
            hash.Add(key1, value1);
            for (int i = 0; i < args.Length; i+=2)
            {
                if (i+1==args.Length)
                    break;
                hash.Add(args[i].ToString(), args[i+1].ToString());
            }
            return hash;
        }
    }
}

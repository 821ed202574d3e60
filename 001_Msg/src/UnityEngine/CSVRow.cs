/*
 * Holds one parsed row's raw field strings and its sheet, whose HeadsMap turns an upper-cased
 * column name into a field index. Get reads a field by name. The typed getters parse that string,
 * using the invariant culture for floats and doubles, or split it on a separator and convert each
 * piece. Set overwrites a field in place, and ToString joins the fields in header order with
 * commas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace UnityEngine
{
	//行类，存储一行数据
    public class CSVRow
    {
		private CSVSheet sheet;
		private string[] data;

        private CSVRow(CSVSheet table, string[] raw_row_data)
        {
            data = raw_row_data;
            this.sheet = table;
        }
      

        public void Set(string key, string value)
        {
            // Unlike Get, Set indexes data directly, so on a short row a column past its length
            // throws IndexOutOfRangeException.
            var index = sheet.HeadsMap [key.ToUpper ()];
            data[index] = value;
        }

		//拼接行内容
        public static CSVRow New(CSVSheet table, string[] raw_row_data)
        {
            var row = new CSVRow(table, raw_row_data);
            return row;
        }
		
		//根据列头获取数据
        public string Get(string field)
        {
            // An unknown field is logged, and the dictionary lookup below then throws
            // KeyNotFoundException.
            if (!sheet.HeadsMap.ContainsKey (field.ToUpper ()))
				LegacyLogger.LogError ("csv", "字段不存在: \"" + field + "\" | CSV File:" + sheet.FullPathName);

            // Rows with fewer fields than headers yield an empty string for the trailing columns.
            var index = sheet.HeadsMap [field.ToUpper ()];
            return index < data.Length ? data[index] : string.Empty;
        }
		//获取整形数据
		public int GetInt(string field)
		{
			// int.Parse uses the current culture; an empty field, such as a missing trailing
			// column, throws FormatException.
			return int.Parse(Get(field) );
		}
		//获取浮点数据
		public float GetFloat(string field)
		{
			return float.Parse(Get(field), CultureInfo.InvariantCulture);
		}
		//获取双精度属性
		public double GetDouble(string field)
		{
			return double.Parse(Get(field), CultureInfo.InvariantCulture);
		}

		public string[] GetArray(string field,char sep)
		{
			// For example, "1,2,3" with ',' gives {"1","2","3"}. An empty field gives one empty
			// string, which the numeric array and list getters fail to parse.
			return Get(field).Split(sep);
		}

		public int[] GetIntArray(string field,char sep=',')
		{
			string[] dataList=GetArray(field,sep);
			int[] idData=Array.ConvertAll(dataList, new Converter<string, int>(int.Parse));
			return idData;
		}
		public float[] GetFloatArray(string field,char sep=',')
		{
			string[] dataList=GetArray(field,sep);    
			float[] floatData=Array.ConvertAll(dataList, s => float.Parse(s, CultureInfo.InvariantCulture));
			return floatData;
		}
		public double[] GetDoubleArray(string field,char sep=',')
		{
			string[] dataList=GetArray(field,sep);  
			double[] doubData=Array.ConvertAll(dataList, s => double.Parse(s, CultureInfo.InvariantCulture));
			return doubData;
		}

		public List<int> GetIntList(string field,char sep=',')
		{
			string[] dataList=GetArray(field,sep);            int[] idData=Array.ConvertAll(dataList, new Converter<string, int>(int.Parse));
			return idData.ToList();
		}
		public List<float> GetFloatList(string field,char sep=',')
		{
			string[] dataList=GetArray(field,sep);      
			float[] floatData=Array.ConvertAll(dataList, s => float.Parse(s, CultureInfo.InvariantCulture));
			return floatData.ToList();
		}
		public List<double> GetDoubleList(string field,char sep=',')
		{
			string[] dataList=GetArray(field,sep);   
			double[] doubData=Array.ConvertAll(dataList, s => double.Parse(s, CultureInfo.InvariantCulture));
			return doubData.ToList();
		}
		//格式化输出方法,生成CSV文件
        public override string ToString()
        {
            string ret = string.Empty;
            if (sheet.Heads != null)
            {
                for (int i = 0; i < sheet.Heads.Length; i++)
                {
                    var key = sheet.Heads[i];
                    var index = sheet.HeadsMap [key.ToUpper ()];
                    ret += (data[index]);

                    if (i < sheet.Heads.Length - 1)
                        ret += ",";
                }
            }
            return ret;
        }
    }
}

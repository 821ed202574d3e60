/*
 * Stores CSVRow objects keyed by the primary-key field, loaded from a Resources TextAsset, an
 * AssetBundle asset or an in-memory string. Each loader records the path and key.
 * parse_csv_from_string then reads the first line as headers, fills HeadsMap with upper-cased
 * names and turns each later line into a row split on '^'. Rows are found by scanning every value
 * against a CSVHash rule, or through named indexes that AddIndex builds from the current rows and
 * QueryByIndex reads by colon-joined key. ToString writes the headers and rows back as
 * comma-separated lines.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace UnityEngine
{
    //表格类
    public class CSVSheet : Dictionary<string, CSVRow>
    {
        private  string filePathName = String.Empty;
        private  string fileName = String.Empty;
		private  string _primaryKey = String.Empty;
		/// <summary>
		/// Maps an upper-cased index name to a joined key value and then to the rows sharing that
		/// value. AddIndex builds it once, and Delete, RenameKey and CSVRow.Set do not update it.
		/// </summary>
		private  Dictionary<string, Dictionary<string, List<UnityEngine.CSVRow>>> indexCaches = new Dictionary<string, Dictionary<string, List<UnityEngine.CSVRow>>>();
		/// <summary>
		/// Maps an upper-cased header name to its column position. It is filled during parsing and
		/// used by every CSVRow lookup.
		/// </summary>
		public Dictionary<string,int> HeadsMap = new Dictionary<string, int>();
		
        private CSVSheet()
        {
            Heads = null;
        }
        public static CSVSheet LoadCSV(string path, string primaryKey = "ID")
        {
            var sheet = new CSVSheet();
            sheet.load_csv_file(path, primaryKey);
            return sheet;
        }
		public static CSVSheet LoadCSV(AssetBundle ab,string csvName, string primaryKey = "ID")
		{
			var sheet = new CSVSheet();
			sheet.load_csv_bundle(ab,csvName, primaryKey);
			return sheet;
		}
        public static CSVSheet LoadString(string str, string primaryKey = "ID")
        {
            var sheet = new CSVSheet();
            // This fixed path and name show up in later log messages, such as unknown-field
            // errors.
            sheet.filePathName = "/memory/LoadString";
			sheet._primaryKey = primaryKey;
			
			if (ResMan.IOLog) LegacyLogger.LogWarning("[IO]", "load_from_string:" + sheet.filePathName);
            
			sheet.fileName = "LoadString";

            sheet.parse_csv_from_string(str, primaryKey);
            return sheet;
        }
        public string FileName { get { return fileName; } }
        public string FullPathName { get { return filePathName; } }
        
		//外部访问主键，不要频繁使用
		public string PrimaryKey{
			get{
				return _primaryKey;
			}
		}
        //列头名称
        public string[] Heads { get; private set; }

        //查找规则
        private bool compare(UnityEngine.CSVRow row, CSVHash rule)
        {
            int i = 0;
            // Every rule key must match. Both sides are trimmed and compared as strings, so a rule
            // value 5 matches a field " 5 ", and an empty rule matches every row.
            foreach (var k in rule.Keys)
            {
                i++;
                var v = row.Get(k).Trim();
                var rv = rule[k].ToString().Trim();
                if (v != rv)
                    return false;
            }
            return true;
        }

        //同步方法，返回符合条件的数据
        public UnityEngine.CSVRow[] Query_Sync(CSVHash rule)
        {
            List<UnityEngine.CSVRow> ret = new List<UnityEngine.CSVRow>();
            // Scans every row linearly; QueryOne_Sync returns the first match in the dictionary's
            // enumeration order.
            foreach (UnityEngine.CSVRow row in Values)
            {
                if (compare(row, rule))
                    ret.Add(row);
            }
            return ret.ToArray();
        }
        
        public UnityEngine.CSVRow QueryOne_Sync(CSVHash rule)
        {
            var table = Query_Sync(rule);
            if (table.Length > 0)
                return table[0];
            return null;
        }
		
		//根据KEY检索
		public UnityEngine.CSVRow[] Query_Sync(string key1, object value1,params object[] args)
		{
			return Query_Sync(CSVHash.Set(key1, value1,args));
		}

		public UnityEngine.CSVRow QueryOne_Sync(string key1, object value1,params object[] args)
		{
			return QueryOne_Sync(CSVHash.Set(key1, value1, args));
		}
		
		//创建索引
		public void AddIndex(string indexName, string field1, params string[] fields)
		{
			if (indexCaches.ContainsKey (indexName.ToUpper ())) {
				LegacyLogger.LogError ("csv", "索引重复: \"" + indexName + "\" | CSV File:" + this.filePathName);
				return;
			}

			Dictionary<string, List<UnityEngine.CSVRow>> cache = new Dictionary<string, List<UnityEngine.CSVRow>> ();
			indexCaches.Add (indexName.ToUpper (), cache);

			foreach (UnityEngine.CSVRow row in Values) {
				// The composite key joins the field values with ':', so fields ID and TYPE with
				// values 3 and A give "3:A". QueryByIndex must get the values in the same order.
				string key = row.Get (field1);
				for (int i = 0; i < fields.Length; i++) {
					key = key + ":" + row.Get (fields [i]);
				}
				List<UnityEngine.CSVRow> table = null;
				if (cache.ContainsKey (key)) {
					table = cache [key];
				} else {
					table = new List<UnityEngine.CSVRow> ();
					cache.Add (key, table);
				}
				table.Add (row);
			}
		}
		//根据索引检索表
		public UnityEngine.CSVRow[] QueryByIndex(string indexName,object fieldValue1,params object[] fieldValues)
		{
			if (!indexCaches.ContainsKey (indexName.ToUpper ())) {
				LegacyLogger.LogError ("csv", "索引不存在: \"" + indexName + "\" | CSV File:" + this.filePathName);
				return null;
			}

			Dictionary<string,List<UnityEngine.CSVRow>> cache = indexCaches [indexName.ToUpper ()];

			// Values are joined through string conversion, so 3 and "3" find the same entry; a
			// missing key returns null, not an empty array.
			string key = string.Empty +fieldValue1;
			for (int i = 0; i < fieldValues.Length; i++) {
				key = key + ":" + fieldValues [i];
			}

			if (cache.ContainsKey (key)) {
				return cache [key].ToArray ();
			}

			return null;
		}

		public UnityEngine.CSVRow QueryOneByIndex(string indexName,object fieldValue1,params object[] fieldValues)
		{
			var table=QueryByIndex (indexName, fieldValue1, fieldValues);
			if (table != null) {
				// Each cached list gets at least one row when it is created, so a non-null result
				// always has a first element.
				return table [0];
			}
			return null;
		}

		//主键重命名
		public bool RenameKey(string primaryKeyOld,string primaryKeyNew)
		{
			// Fails when the old key is absent or the new one already exists. The row's own
			// primary-key field keeps its old value.
			if (!ContainsKey (primaryKeyOld) || ContainsKey (primaryKeyNew)) {
				return false;
			}

			UnityEngine.CSVRow row = this [primaryKeyOld];
			this [primaryKeyNew] = row;
			Delete (primaryKeyOld);
			return true;
		}

		//删除数据,仅仅应用于非只读
		public void Delete(string primaryKey)
		{
			if (ContainsKey (primaryKey)) {
				Remove (primaryKey);
			}
		}

		//加载
        private void load_csv_file(string path, string primaryKey)
        {
            this.filePathName = path;
			this._primaryKey = primaryKey;
			
			if (ResMan.IOLog) LegacyLogger.LogWarning("[IO]", "load_csv_file:" + path);
			
            TextAsset textAsset = Resources.Load<TextAsset>(path);
            
			if (textAsset != null)
            {
                this.fileName = textAsset.name; 
                parse_csv_from_string(textAsset.text, primaryKey);
            }
            else
            {
                LegacyLogger.LogError("csv", "File not found: " + path);
            }
        }
		private void load_csv_bundle(AssetBundle ab,string name, string primaryKey)
		{
			this.filePathName = name;
			this._primaryKey = primaryKey;
			
			if (ResMan.IOLog) LegacyLogger.LogWarning("[IO]", "load_csv_file:" + name);
			
			TextAsset textAsset = ab.LoadAsset<TextAsset>(name);
			
			if (textAsset != null)
			{
				this.fileName = textAsset.name; 
				parse_csv_from_string(textAsset.text, primaryKey);
			}
			else
			{
				LegacyLogger.LogError("csv", "File not found: " + name);
			}
		}

        private void parse_csv_from_string(string csvText, string primaryKey)
        {
            // Rows end in CRLF, or in plain LF in a file that has no CRLF.
            string newLineChar = csvText.Contains("\r\n") ? "\r\n" : "\n";
            int pos = 0;

            int index = csvText.IndexOf(newLineChar, pos);

            // Text with no line end, even a lone header line, leaves the sheet with no headers and
            // no rows.
            if (index < 0)
            {
                return;
            }

            string head = csvText.Substring(pos, index - pos);
            pos = index + newLineChar.Length;
            Heads = parseLine(head);
			
			for(int i=0;i<Heads.Length;i++){
				
				string key=Heads[i];
				// A duplicate header is logged, and HeadsMap.Add then throws ArgumentException for
				// the same key, ending the parse.
				if(HeadsMap.ContainsKey(key.ToUpper()))
				{
					Logger.LogError(string.Format("主键.. {0} 字段...{1} 重复,CSV名称..{2}",primaryKey,key.ToUpper(),FileName));
				}
				HeadsMap.Add(key.ToUpper(),i);
			}
					
			
            // A trailing line end stops the loop, because pos then equals the length. A blank line
            // in the middle still becomes a row whose key is an empty string, and a second one is
            // logged as a duplicate.
            while (pos < csvText.Length)
            {

                // The last row is read up to the end of the text when it has no line end.
                index = csvText.IndexOf(newLineChar, pos);
                if (index < 0)
                {
                    index = csvText.Length;
                }

                string rowData = csvText.Substring(pos, index - pos);
                pos = index + newLineChar.Length;

                string[] data = parseLine(rowData);
                var row = UnityEngine.CSVRow.New(this, data);
                // The primary-key column must be among the headers, or Get logs and throws on the
                // first row. With duplicate keys the first row is kept and the others are logged.
                string key = row.Get(primaryKey);
                if (!ContainsKey(key))
                {
                    Add(key, row);
                }
                else
                {
                    Logger.LogError("主键重复: \"" + key + "\" | CSV File:" + filePathName);
                }
            }
        }
        //解析行
        string[] parseLine(string line)
        {                                            
            // Fields are separated by '^' with no quoting, so a '^' inside a value splits it.
            var ret = line.Split('^');
            return ret;
        }

        //格式化输出方法,生成CSV文件
        public override string ToString()
        {
            string head = String.Empty;
            string csvRows=String.Empty;
            for (int i = 0; i < Heads.Length; i++)
            {
                var h= Heads[i]; 
                head += h;
                if (i < Heads.Length - 1)
                    head += ",";
            }
            
            // The output uses commas and CRLF line ends, not the '^' separator that the parser
            // splits on.
            foreach(var key in Keys)
            {
                var csvRow=this[key];
                csvRows = csvRows + csvRow.ToString() + "\r\n";
            }
            return head + "\r\n" + csvRows;
        }
    }
}

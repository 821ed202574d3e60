using System;
using System.Text;

namespace DataBaseSpace
{
	public class ClientTimeData
	{
		/// <summary>
		/// Static offset in seconds, shared by every instance and added by all second-to-date
		/// conversions. It is 0 until Init runs.
		/// </summary>
		private static long _severTimeZone_check = 0;
		
		public ClientTimeData()
		{
		}
		
		/// <summary>
		/// 开服时间
		/// </summary>
		DateTime _beginDateTime;
		
		public DateTime BeginDateTime
		{
			get
			{
				return _beginDateTime;
			}
			private set
			{
				_beginDateTime = value;
			}
		}
		
		// 初始化开服时间
		public void Init(Msg.SC_Login data)
		{
			// It must be stored before the conversions below, which add it.
			_severTimeZone_check = data.selfInfo.timeZone;
			// This device-clock snapshot is paired with serverTime so GetServerTime can
			// extrapolate from it.
			startRecorderverTime = DateTime.Now;
			recordServerTime = data.serverTime;
			Logger.Log("server time:" + recordServerTime);
			DateTime serverDataTime = ConvertSecondsToDateTime_From1970_1_1(data.serverTime);
			
			_beginDateTime = ConvertSecondsToDateTime_From1970_1_1(data.selfInfo.openServerTime);

			//除掉时分秒，只保留年月日
			_beginDateTime = new DateTime(BeginDateTime.Year, BeginDateTime.Month, BeginDateTime.Day);

			
			//计算差值补偿
			_timeSpan_SeverTimeByPlayerSystemTime = serverDataTime - DateTime.Now;
		}
		// 时间差
		static TimeSpan _timeSpan_SeverTimeByPlayerSystemTime;
		/// <summary>
		/// 服务器修正时间
        /// 粗糙的解决玩家时间被篡改的问题
		/// </summary>
		/// <returns>The real system time.</returns>
		static DateTime realNow;
		public static DateTime GetRealSystemTime()
		{
			realNow = DateTime.Now + _timeSpan_SeverTimeByPlayerSystemTime;
			return realNow;
		}
		static DateTime startRecorderverTime;
		static long recordServerTime;
		/// <summary>
		/// Server seconds at login plus elapsed device seconds, with fractions dropped. For
		/// example, 1000 recorded and 2.7 s elapsed gives 1002. Changing the device clock after
		/// login shifts the result.
		/// </summary>
		public static int GetServerTime ()
		{
			var now = DateTime.Now;
			var deltaInSeconds = (now - startRecorderverTime).TotalSeconds;
			var temp = recordServerTime + (long)deltaInSeconds;
			return (int)temp;
		}
		
		/// <summary>
		/// 活动时间判断  以天的计算  独立开启
		/// </summary>
		/// <returns><c>true</c>, if eg load activity_ examined was judated, <c>false</c> otherwise.</returns>
		/// <param name="duringTime">天数</param>
		public bool JudeActivity_IsOn(int duringTime)
		{
			TimeSpan ExpireTimeSpan = GetRealSystemTime() - _beginDateTime;
			// True only after launch-day midnight and within duringTime days. For example,
			// duringTime 3 allows up to 4320 minutes.
			if (ExpireTimeSpan.Duration().TotalMinutes <= duringTime * 24d * 60d && ExpireTimeSpan.TotalMinutes > 0)
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// 活动时间判断 字符  独立开启 格式：yyyy-MM-dd|HH:mm:ss
		/// </summary>
		/// <returns><c>true</c>, if eg load activity_ examined was judated, <c>false</c> otherwise.</returns>
		/// <param name="_beginTime">开始时间</param>
		/// <param name="_endTime">结束时间</param>
		public bool JudeActivity_IsOn(string _beginTime,string _endTime)
		{
			// Both bounds are inclusive. Strings not in yyyy-MM-dd|HH:mm:ss throw FormatException.
			DateTime endTime = DateTime.ParseExact(_endTime, "yyyy-MM-dd|HH:mm:ss", null);
			DateTime beginTime = DateTime.ParseExact(_beginTime, "yyyy-MM-dd|HH:mm:ss", null);
			if (DateTime.Compare(GetRealSystemTime(), endTime) <= 0 && DateTime.Compare(GetRealSystemTime(), beginTime) >= 0) {
				return true;
			}
			return false;
		}
		
		
		/// <summary>
		/// 秒数转化为日期
		/// </summary>
		/// <returns>The seconds to date time.</returns>
		/// <param name="seconds">Seconds.</param>
		public static DateTime ConvertSecondsToDateTime_From1970_1_1(long seconds)
		{
			DateTime tempDatetime;
			tempDatetime = default(DateTime);
			// Adds the seconds and the server timezone offset to the epoch. For example, 3600 s
			// with timeZone 28800 gives 09:00 on the epoch day. The result has Unspecified kind.
			tempDatetime = DateTime.Parse(DateTime.Now.ToString("1970-01-01 00:00:00")).AddSeconds(seconds).AddSeconds((double)_severTimeZone_check);
			return tempDatetime;
		}
		
		/// <summary>
		/// 转化今天活动开启时间
		/// </summary>
		/// <returns>The today hour.</returns>
		/// <param name="time">Time.</param>
		public static DateTime ConvertTodayHour(string time)
		{
			// With no date in the format, ParseExact uses the current date, so the result is that
			// time today.
			return DateTime.ParseExact(time, "HH:mm:ss", null);
		}
		
		/// <summary>
		/// 返回服务器开服时间到客户端时间的timespan
		/// </summary>
		/// <returns>The timespan from sever begin date to today.</returns>
		public TimeSpan GetTimeSpanFromSeverBeginDateToToday()
		{
			TimeSpan tempTimeSpan = GetRealSystemTime() - _beginDateTime;
			
			return tempTimeSpan;
		}
		
		/// <summary>
		/// 秒数转化为时分 专为聊天界面返回特殊格式[12:11]
		/// </summary>
		/// <returns>The seconds HHMM.</returns>
		/// <param name="seconds">Seconds.</param>
		public string ConvertSecondsHHMMString(long seconds)
		{
			DateTime temTimer = date1970.AddSeconds(seconds).AddSeconds((double)_severTimeZone_check);
			return "[" + temTimer.ToString("HH:mm") + "]";
		}
		
		/// <summary>
		/// 秒数与当前时间求一个差 专为竞技界面排行榜返回特殊格式2014-09-28 12:02_____12天前（小时/分钟）
		/// </summary>
		/// <returns>The seconds to date time N ow to time span string for UI arena.</returns>
		/// <param name="seconds">Seconds.</param>
		public string ConvertSecondsToDateTime__NowToTimeSpan_StringForUIArena(long seconds)
		{
			DateTime t = ConvertSecondsToDateTime_From1970_1_1(seconds);
			// The value already carries the server timezone offset, so it is marked local
			// without being shifted again.
			t = DateTime.SpecifyKind(t, DateTimeKind.Local);
			TimeSpan delta = GetRealSystemTime() - t;
			string outstr_day = delta.Days <= 0 ? string.Empty : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Arena1006", false, false).Replace("%1", delta.Days.ToString());
			string outstr_Hours = delta.Hours <= 0 ? string.Empty : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Arena1005", false, false).Replace("%1", delta.Hours.ToString());
			// Anything under one minute is shown as 1 minute.
			string outstr_minute = delta.Minutes <= 0 ? SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Arena1004", false, false).Replace("%1", "1") : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Arena1004", false, false).Replace("%1", delta.Minutes.ToString());
			
			// Only the largest non-zero unit is returned, either days, hours or minutes.
			if (delta.Days > 0)
			{
				return outstr_day;
			}
			else if (delta.Days <= 0 && delta.Hours > 0)
			{
				return outstr_Hours;
			}
			else if (delta.Days <= 0 && delta.Hours <= 0)
			{
				return outstr_minute;
			}
			return null;
		}
		
		/// <summary>
		/// 全部显示
		/// </summary>
		/// <returns>The timer span string format.</returns>
		/// <param name="ts">Ts.</param>
		public string ConverTimeSpan__StringFormate(TimeSpan ts)
		{
			// Zero-valued parts are omitted, so a zero TimeSpan yields an empty string.
			day = ts.Days <= 0 ? string.Empty : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Activity1010", false, false).Replace("%1", ts.Days.ToString());
			hours = ts.Hours <= 0 ? string.Empty : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Activity1011", false, false).Replace("%1", ts.Hours.ToString());
			minute = ts.Minutes <= 0 ? string.Empty : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Activity1012", false, false).Replace("%1", ts.Minutes.ToString());
			seconds = ts.Seconds <= 0 ? string.Empty : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Activity1013", false, false).Replace("%1", ts.Seconds.ToString());
			return new StringBuilder(day).Append(hours).Append(minute).Append(seconds).ToString();
		}
		/// <summary>
		/// 返回时分秒
		/// </summary>
		string day;
		string hours;
		string minute;
		string seconds;
		DateTime date1970 = new System.DateTime(1970, 1, 1, 0, 0, 0);
	}
}

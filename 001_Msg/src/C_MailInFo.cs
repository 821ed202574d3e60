/*
 * Wraps one server mail record for display. SetInFo copies the record's fields, turns the attached
 * items string into a reward list, and looks up the mail's table row by mail type. The getters
 * then build the sender, title and body text from that row plus the '|'-separated server strings.
 * SetInFo has to run before any getter, because the table row and the split arrays stay null until
 * then.
 */
using System;
using System.Collections.Generic;
using DataBaseSpace;
public class C_MailInFo  {
	int mailID;
	int mailType;
	string items;
	bool open;
	bool haveRecieved;
	long creatTime;
	List<UI_struct.Map> itemRewardList = new List<UI_struct.Map>();

	/// <summary>
	/// Keeps the raw record so the body getter can check its type and split its info text again
	/// later.
	/// </summary>
	Msg.MailInfo cache_mailinfo;
	MailCVO mMailCvo;
	string[] titleArrary;
	string[] infoArrary;

	public void SetInFo(Msg.MailInfo data)
	{
		cache_mailinfo = data;
		mailID = data.mailId;
		items = data.items;
		open = data.open;
		creatTime = data.createTime;
		itemRewardList = ConvertHelper.ConverStringToUIStructList(items, '|');
		mailType = data.mailType;
		haveRecieved = data.award;

		// Title and info must be non-null. An empty string still splits into one empty element, so
		// infoArrary[0] always exists for the body getter.
		titleArrary = cache_mailinfo.title.Split('|');
		infoArrary = cache_mailinfo.info.Split('|');

		// The table row is keyed by mail type and supplies the sender, title and body templates.
		mMailCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<MailCTable>().Get(mailType);
	}

	/// <summary>
	/// 邮件Id .
	/// </summary>
	/// <value>The mail identifier.</value>
	public int MailId
	{
		get
		{
			return mailID;
		}
	}

    /// <summary>
    /// 邮件发送方
    /// </summary>
    /// <value>The sender.</value>
	public string Sender
	{
		get
		{
			return mMailCvo.mailSenderLanguage;
		}
	}

    /// <summary>
    /// 邮件类型：一般为策划GM用
    /// </summary>
    /// <value>The type of the mail.</value>
	public int MailType
    {
        get
        {
           return mailType;
        }
    }

    /// <summary>
    /// 标题：从邮件表获取.
    /// </summary>
    /// <value>The title.</value>
	public string Title
	{
		get
		{
			// The helper gets the table title and the split server title parts through lambdas, so
			// neither is read until the helper invokes them.
			return ConvertHelper.GetStr_ForUiMail(() => {
				return mMailCvo.mailTitleLanguage;
			}, () => {
				return titleArrary;
			});
		}
	}

	/// <summary>
    /// 邮件内容：服务器或者静态表.
	/// </summary>
	/// <value>The mail in fo.</value>
	public string MailInFo
	{
		get
		{
			// The row is fetched again on every read, so the body uses the table as it is at read
			// time.
			mMailCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<MailCTable>().Get(mailType);
			// For the special types below, the first info part must be numeric, since int.Parse
			// throws on anything else.
			string vaule = infoArrary[0];
			// Type 4 treats the first part as a ladder reward id and puts that reward's name in
			// place of %1 in the template.
			if (cache_mailinfo.mailType == 4)
			{
				C_Common__Reward danRewardInFo = SingletonGeneric<ResMan>.Instance.LoadCSV_LadderMatchReward(int.Parse(vaule));
				return mMailCvo.mailDesLanguage.Replace("%1", UI_Behaviour_Helper.GetDanRewardName(danRewardInFo));
			}
			// Type 9 needs two parts. For example, info "3|2001" gives %1 = "3" and %2 = the name
			// of item 2001, and a single part makes index 1 throw.
			if (cache_mailinfo.mailType == 9)
			{
				string checkPointStar = cache_mailinfo.info.Split('|')[1];
				return mMailCvo.mailDesLanguage.Replace("%1", vaule).Replace("%2", SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(int.Parse(checkPointStar)).Name);
			}
			// Type 2 works like type 4 but reads the arena reward table.
			if (cache_mailinfo.mailType == 2)
			{
				C_Common__Reward arenaReward = SingletonGeneric<ResMan>.Instance.LoadCSV_ArenaReward(int.Parse(vaule));
				return mMailCvo.mailDesLanguage.Replace("%1", UI_Behaviour_Helper.GetDanRewardName(arenaReward));
			}
			// Any other type leaves the template and the server parts to the shared helper.
			return ConvertHelper.GetStr_ForUiMail(() => {
				return mMailCvo.mailDesLanguage;
			}, () => {
				return  infoArrary;
			});
		}
	}

    /// <summary>
    /// 返回邮件携带道具
    /// </summary>
    /// <value>The item reward list.</value>
    public List<UI_struct.Map> ItemRewardList
    {
        get
        {
            return itemRewardList;
        }
    }

    /// <summary>
    /// 是否打开过 已读 未读
    /// </summary>
    /// <value><c>true</c> if open; otherwise, <c>false</c>.</value>
    public bool Open
    {
        get
        {
            return open;
        }
		set
		{
			open = value;
		}
    }

    /// <summary>
    /// 创建时间
    /// </summary>
    /// <value>The creat time.</value>
    public long CreatTime
    {
        get
        {
            return creatTime;
        }
    }

	/// <summary>
	/// 是否领取
	/// </summary>
	/// <value><c>true</c> if have recieved; otherwise, <c>false</c>.</value>
	public bool HaveRecieved
	{
		get
		{
			return haveRecieved;
		}
		set
		{
			haveRecieved = value;
		}
	}
}

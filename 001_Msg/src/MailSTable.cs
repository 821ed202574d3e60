/*
 * Keeps the player's mail list and the unclaimed reward items across all mails, and tells the
 * promotion system, under UI_Mail, whether any mail is unopened. Server messages drive it: Init
 * replaces the list, Update adds one mail, and state messages open, delete or claim mails, with a
 * mail id of -1 meaning every mail. Mails of types 4 and 5 are dropped while the ladder function
 * is closed, and types 2 and 3 while the arena function is closed. Adding mail re-sorts the list
 * by CreatTime, and adding, deleting or claiming rebuilds the reward totals.
 */
using System.Collections.Generic;
using System.Linq;
using Msg;
using UI_Enum;
using UI_Interface;
using UI_struct;

public class MailSTable : SetData.STable,IUiSystemPromoteObserver
{
    public MailSTable()
    {

    }

    bool isInit = false;
    List<C_MailInFo> mailInFoList = new List<C_MailInFo>();
    /// <summary>
    /// Unclaimed reward pairs from all mails, rebuilt by GetAllRewardItemList.
    /// </summary>
    List<Map> allRewardItemList = new List<Map>();

    UiPromoteTypeEnum IUiSystemPromoteObserver.GetType()
    {
        return UiPromoteTypeEnum.UI_Mail;
    }
    bool IUiSystemPromoteObserver.JudgeCanPromote()
    {
        // Until Init has run, the answer is the externally set originalCondition.
        if (!isInit)
        {
            return originalCondition;
        }

        if (mailInFoList.Count > 0)
        {
            for (int i = 0; i < mailInFoList.Count; i++)
            {
                if (!mailInFoList[i].Open)
                {
                    return true;
                }
            }
        }
        
        return false;
    }

    public bool IsInit
    {
        get { return isInit; }
    }

    public void Init(SC_MailInfo data)
    {
        mailInFoList.Clear();
        for (int i = 0; i < data.mail.Count; i++)
        {
            if ((data.mail[i].mailType == 4 || data.mail[i].mailType == 5) && !FunctionOpenUtil.CheckFunctionCanOpen(typeof(UI_Ladder).Name, false))
            {
                continue;
            }

            if ((data.mail[i].mailType == 2 || data.mail[i].mailType == 3) && !FunctionOpenUtil.CheckFunctionCanOpen(typeof(UI_Arena).Name, false))
            {
                continue;
            }

            C_MailInFo _mailInfo = new C_MailInFo();
            _mailInfo.SetInFo(data.mail[i]);
            MailInFoList.Add(_mailInfo);
        }
        // Oldest first. OrderBy with ToList builds a new list, so a reference taken earlier from
        // MailInFoList no longer sees later changes.
        mailInFoList = mailInFoList.OrderBy(fo => fo.CreatTime).ToList();
        GetAllRewardItemList();
        isInit = true;
    }

    public void Update(S_MailInfo data)
    {
        if ((data.mail.mailType == 4 || data.mail.mailType == 5) && !FunctionOpenUtil.CheckFunctionCanOpen(typeof(UI_Ladder).Name, false))
        {
            return;
        }

        if ((data.mail.mailType == 2 || data.mail.mailType == 3) && !FunctionOpenUtil.CheckFunctionCanOpen(typeof(UI_Arena).Name, false))
        {
            return;
        }
        C_MailInFo temp = new C_MailInFo();
        temp.SetInFo(data.mail);
        MailInFoList.Add(temp);
        mailInFoList = mailInFoList.OrderBy(fo => fo.CreatTime).ToList();
        GetAllRewardItemList();
        // Of the methods here, only this one notifies the promotion system.
        ClientSystem.Instance.GetSystem<System_Promote>().Update(this);
    }

    public void UpdateOpenCondition(SC_MailState data)
    {
        for (int i = 0; i < mailInFoList.Count; i++)
        {
            if (mailInFoList[i].MailId == data.mailId)
            {
                // Marks every mail with the id as opened; the reward totals are not rebuilt.
                mailInFoList[i].Open = true;
            }
        }
    }

    public void DeleteMail(SC_MailState data)
    {
        // An id of -1 clears all mails and the reward totals.
        if (data.mailId == -1)
        {
            mailInFoList.Clear();
            allRewardItemList.Clear();
            return;
        }
        for (int i = 0; i < MailInFoList.Count; i++)
        {
            if (MailInFoList[i].MailId == data.mailId)
            {
                mailInFoList.Remove(MailInFoList[i]);
                break;
            }
        }
        GetAllRewardItemList();
    }

    public List<C_ItemInfo> GetMailReward(SC_MailGetItem data)
    {
        List<C_ItemInfo> rewardList = new List<C_ItemInfo>();
        // Claiming everything: item infos come from the aggregated totals, every mail is marked
        // received and opened, and the totals are cleared.
        if (data.mailId == -1)
        {
            for (int i = 0; i < AllRewardItemList.Count; i++)
            {
                C_ItemInfo _iteminfo = null;
                _iteminfo=SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(AllRewardItemList[i].Key);
                // Count is set on the object returned by LoadCSV_ItemInfo, giving one entry per
                // reward pair with no merging.
                _iteminfo.Count = AllRewardItemList[i].Value;
                rewardList.Add(_iteminfo);
            }
            for (int i = 0; i < mailInFoList.Count; i++)
            {
                MailInFoList[i].HaveRecieved = true;
                MailInFoList[i].Open = true;
            }
            allRewardItemList.Clear();

            return rewardList;
        }
        for (int i = 0; i < MailInFoList.Count; i++)
        {
            if (MailInFoList[i].MailId == data.mailId)
            {
                // A single claim marks the matching mail received and returns its rewards; a mail
                // with no reward entries is not marked.
                for (int j = 0; j < MailInFoList[i].ItemRewardList.Count; j++)
                {
                    MailInFoList[i].HaveRecieved = true;
                    C_ItemInfo _iteminfo = null;
                    _iteminfo = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(MailInFoList[i].ItemRewardList[j].Key);
                    _iteminfo.Count = MailInFoList[i].ItemRewardList[j].Value;
                    rewardList.Add(_iteminfo);
                }
            }
        }
        GetAllRewardItemList();
        return rewardList;
    }

    void GetAllRewardItemList()
    {
        if (MailInFoList.Count <= 0) return;
        allRewardItemList.Clear();
        for (int i = 0; i < mailInFoList.Count; i++)
        {
            for (int j = 0; j < MailInFoList[i].ItemRewardList.Count; j++)
            {
                // A mail adds all its reward pairs only if its first reward key is not -1 and it
                // has not been received; pairs with the same key from different mails stay
                // separate.
                if (MailInFoList[i].ItemRewardList[0].Key != -1 && !MailInFoList[i].HaveRecieved)
                {
                    allRewardItemList.Add(MailInFoList[i].ItemRewardList[j]);
                }
            }
        }
    }

  

    public List<C_MailInFo> MailInFoList
    {
        get { return mailInFoList; }
    }

    public List<Map> AllRewardItemList
    {
        get { return allRewardItemList; }
    }

    /// <summary>
    /// 默认的原始条件
    /// </summary>
    public bool originalCondition { get; set; }
}

/*
 * Handles mail replies and new-mail pushes. Each handler decodes its protobuf body and passes it
 * to the MailSTable taken from DataManager. MailGet also applies the returned currency and items
 * to CurrencyData and BagData. It then asks MailSTable for the reward list to show in UI_GetItems.
 */
using System.Collections.Generic;
using System;
using ProtoBuf;
using Msg;
using DataBaseSpace;

public class MailMsg : IMsgProcesser
{
    #region 接口
    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
                new MsgRegistInfo((Int16)MsgCode.SC_MAIL_INFO, MailInfo),
                new MsgRegistInfo((Int16)MsgCode.SC_MAIL_OPEN, MailOpen),
                new MsgRegistInfo((Int16)MsgCode.SC_MAIL_GET, MailGet),
                new MsgRegistInfo((Int16)MsgCode.SC_MAIL_DEL, MailDel),
                new MsgRegistInfo((Int16)MsgCode.S_MAIL_NEW, MailNew),
        };
    }
    #endregion

    #region 邮箱返回等
    /// <summary>
    /// 查看邮件返回
    /// </summary>
    /// <param name="pack"></param>
    void MailInfo(Packet pack)
    {
        SC_MailInfo mailInfo = pack.ReadProtobuf<SC_MailInfo>();
        // Init takes the full mail list from this reply. Later open, delete and new-mail messages
        // change that stored list.
        SingletonGeneric<DataManager>.Instance.getObject<MailSTable>().Init(mailInfo);
    }

    /// <summary>
    /// 打开邮件返回
    /// </summary>
    /// <param name="pack"></param>
    void MailOpen(Packet pack)
    {
        SC_MailState mailInfo = pack.ReadProtobuf<SC_MailState>();
        SingletonGeneric<DataManager>.Instance.getObject<MailSTable>().UpdateOpenCondition(mailInfo);
    }

    /// <summary>
    /// 获取附件返回
    /// </summary>
    /// <param name="pack"></param>
    void MailGet(Packet pack)
    {
        SC_MailGetItem mailInfo = pack.ReadProtobuf<SC_MailGetItem>();
        // Currency and bag are updated before the reward window opens, so the window shows after
        // local totals already include the attachment.
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(mailInfo.currency);
        ClientDateBase.Instance().BagData.UpdateBagData(mailInfo.item);
       
        List<C_ItemInfo> AllItem = null;
        // The reward list is built by MailSTable from the reply, and the result goes to
        // UI_GetItems as is.
        AllItem = SingletonGeneric<DataManager>.Instance.getObject<MailSTable>().GetMailReward(mailInfo);
        UIManager.Instance.OpenUi<UI_GetItems>(AllItem);
    }

    /// <summary>
    /// 删除邮件返回
    /// </summary>
    /// <param name="pack"></param>
    void MailDel(Packet pack)
    {
        // Deletion reuses the SC_MailState type that MailOpen reads. Only the MailSTable method
        // called differs.
        SC_MailState mailInfo = pack.ReadProtobuf<SC_MailState>();
        SingletonGeneric<DataManager>.Instance.getObject<MailSTable>().DeleteMail(mailInfo);
    }

    /// <summary>
    /// 推送新邮件
    /// </summary>
    /// <param name="pack"></param>
    void MailNew(Packet pack)
    {
        S_MailInfo mailInfo = pack.ReadProtobuf<S_MailInfo>();
        // Pushed mail arrives as S_MailInfo and goes to Update rather than Init, so it adds to the
        // list already held.
        SingletonGeneric<DataManager>.Instance.getObject<MailSTable>().Update(mailInfo);
    }
    #endregion
}

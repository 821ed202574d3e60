/*
 * Mail template table. Rows are keyed by mail type and expose a localized title, sender and body.
 */
using UnityEngine;
using UI_struct;

public class MailCTable : BaseTable<MailCVO>
{
    public MailCTable()
    {
    }
}

public class MailCVO : IRow
{
    public int id;
    public int mailType;

    public string mailTitle;

    public string mailSender;

    public string mailDes;

    public MailCVO()
    {
    }
    public override int getKey()
    {
        // The key is mailType, not id, so lookups use the mail type.
        return mailType;
    }

    public string mailTitleLanguage
    {
        // Looked up on each read; nothing is cached.
        get { return ResMan.Instance.LoadCSV_Language(mailTitle, false, false); }
    }

    public string mailSenderLanguage
    {
        get { return ResMan.Instance.LoadCSV_Language(mailSender, false, false); }
    }

    public string mailDesLanguage
    {
        get { return ResMan.Instance.LoadCSV_Language(mailDes, false, false); }
    }
}

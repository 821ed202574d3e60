/*
 * Read-only view of one notice table row: SetInfo looks the row up by id and each property reads
 * one field of it, so SetInfo must run before any property is read.
 */
using UnityEngine;

public class C_Csv_NoticeInfo
{
    private NoticeCVO noticeCvo;


    public C_Csv_NoticeInfo()
    {
    }
    public void SetInfo(int id)
    {
        noticeCvo = LoaderManager.Instance.GetTable<NoticeCTable>().Get(id);

    }

    //id
    public int Id
    {
        get { return noticeCvo.id; }
    }

    //公告类型
    public int Type
    {
        get { return noticeCvo.type; }
    }

    //公告排序
    public int Sort
    {
        get { return noticeCvo.sort; }
    }

    //出现条件
    public int Condition
    {
        get { return noticeCvo.condition; }
    }

    //描述
    public string Announcedes
    {
        get { return noticeCvo.announcedes; }
    }
}

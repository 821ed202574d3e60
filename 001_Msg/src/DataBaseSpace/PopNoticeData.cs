/*
 * Buffers scrolling notices in arrival order: each server batch is converted and queued, and
 * DeQeueInfo hands them out one at a time. Each notice's text is filled from the notice CSV, by
 * its type and subtype, only when it is taken.
 */
using Msg;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 滚动公告数据
/// </summary>
namespace DataBaseSpace
{
    public class PopNoticeData
    {
        private Queue<C_NoticeInfo> noticequeue = new Queue<C_NoticeInfo>();
        public PopNoticeData()
        {
        }

        public void EnqeueInfo(S_NoticeInfo data)
        {
            for (int i = 0; i < data.infos.Count; i++)
            {
                C_NoticeInfo noticeinfo = new C_NoticeInfo();
                noticeinfo.SetInfo(data.infos[i]);
                noticequeue.Enqueue(noticeinfo);
            }
        }

        public bool HaveNoticeInfo()
        {
            // True while at least one notice waits.
            return noticequeue.Count > 0 ? true : false;
        }

        public C_NoticeInfo DeQeueInfo()
        {
            if (noticequeue.Count > 0)
            {
                C_NoticeInfo cNoticeinfo = noticequeue.Dequeue();
                // Text is looked up at dequeue time, not when queued; an empty queue returns null.
                C_Csv_NoticeInfo cCsvNoticeinfo = SingletonGeneric<ResMan>.Instance.LoadCsv_RunNotice_CsvInfo(cNoticeinfo.Type, cNoticeinfo.SubType);

                cNoticeinfo.SetContent(cCsvNoticeinfo.Announcedes);
                return cNoticeinfo;
            }

            return null;
        }


    }
}

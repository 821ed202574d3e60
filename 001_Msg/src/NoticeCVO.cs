/*
 * One notice table row, keyed by id, with type, sort, condition and text.
 */
using UnityEngine;

public class NoticeCVO : IRow
{	
	//ID
	public int id;

	//公告类型
	public int type;

	//公告排序
	public int sort;

	//出现条件
	public int condition;

	//描述
	public string announcedes;

    public NoticeCVO()
    {
    }

	  	public override int getKey()
  	{
		return id;
  	}

}

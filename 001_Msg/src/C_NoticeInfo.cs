/*
 * Holds one server notice. SetInfo copies the message fields and splits the parameter string, and
 * SetContent stores display text that is supplied separately.
 */
using UnityEngine;
using Msg;
using System;


public class C_NoticeInfo
{
    public C_NoticeInfo()
    {
    
    }

    public void SetInfo(NoticeInfo data)
    { 
        _roleName = data.roleName;
        _roleId = data.roleId;
        _type = data.type;
        _subType = data.subType;
        // Split on '|': for example "a|b" gives two entries, and an empty string gives one empty
        // entry.
        _params = data.@params.Split('|');
    }

    public void SetContent(string content)
    {
        // SetInfo does not set Content, so it stays null until this runs.
        _content = content;
    }

    private int             _roleId;
    private string          _roleName;
    private int             _type;
    private int             _subType;
    private string[]        _params;
    private string          _content;


    public int          RoleId      { get { return _roleId; } }
    public string       RoleName    { get { return _roleName; } }
    public int          Type        { get { return _type; } }
    public int          SubType     { get { return _subType; } }
    public string[]     Params      { get { return _params; } }
    public string       Content     { get { return _content;} }
}

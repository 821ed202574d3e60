/*
 * Server entry filled from a CSV row's NameID, IP and PortID columns.
 */
using UnityEngine;


public class SeverInfo
{
    string nameID;
    string ip;
    int portID;

    //服务器名字
    string _name;
    
    public SeverInfo()
    {
    }

    public void SetInfo(CSVRow row)
    {
        // The raw key is stored here. The NameID getter turns it into text through
        // ResMan.LoadCSV_Language on every read, while ToString prints the raw key.
        nameID = row.Get("NameID");
        Ip = row.Get("IP");
        PortID = row.GetInt("PortID");
    }

    public override string ToString()
    {
        return string.Format("NameId: {0}, Ip: {1}, PortId: {2}, Name: {3}", nameID, ip, portID, _name);
    }

    public string NameID
    {
        get { return SingletonGeneric<ResMan>.Instance.LoadCSV_Language(nameID, false, false); }
        set { nameID = value; }
    }

    public string Ip
    {
        get { return ip; }
        set { ip = value; }
    }

    public int PortID
    {
        get { return portID; }
        set { portID = value; }
    }
}

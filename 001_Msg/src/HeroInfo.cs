/*
 * Client-side data models for hero equipment stats and config-table rows. HeroEquipBaseDate holds
 * twenty numeric stats that integer property ids address, either by adding or by overwriting, and
 * folds them into a rounded power score; its subclasses reuse it for wash totals, equipment
 * strength values and runes. EquipInFo joins an equipment config row and a strengthen-level row
 * with server data: UpdateInfoFromSever loads both rows through InitCvo_Data, then rebuilds the
 * wash list and both stat containers, so the rows must be loaded before any property that reads
 * them. The table classes scan dataList linearly for the first row matching their keys, several
 * filtering by the player's current camp, and the Info wrappers fetch a single row by id through
 * LoaderManager.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Stat container shared by equipment, wash and rune data; every stat starts at 0 and only the two
/// id-based update methods, ResetData and the setters change it.
/// </summary>
public class HeroEquipBaseDate
{
	float hp;
	float atk;
	float def;
	float matk;
	float mdef;
	float speed;
	float dodge;
	float hit;
	float crit;
	float tough;
	float critAdd;
	float critRed;
	float atkDamageAdd;
	float atkDamageRed;
	float matkDamageAdd;
	float matkDamageRed;
	float finalDamageAdd;
	float finalDamageRdd; 
	float damageAbsorb;
	float damageBounce;
	public float Hp {
		get{return hp;}
		set{hp = value;}
	}
	public float Atk {
		get{return atk;}
		set{atk = value;}
	}
	public float Def {
		get{return def;}
		set{def = value;}
	}
	public float Matk {
		get{return matk;}
		set{matk = value;}
	}
	public float Mdef {
		get{return mdef;}
		set{mdef = value;}
	}
	/// <summary>
	/// Read-only from outside: speed changes only through property id 22 in the two update methods
	/// or through ResetData, which write the field directly.
	/// </summary>
	public float Speed{ get{ return speed;} }
	public float Dodge {
		get{return dodge;}
		set{dodge = value;}
	}
	public float Hit {
		get{return hit;}
		set{hit = value;}
	}
	public float Crit {
		get{return crit;}
		set{crit = value;}
	}
	public float Tough {
		get{return tough;}
		set{tough = value;}
	}
	public float CritAdd {
		get{return critAdd;}
		set{critAdd = value;}
	}
	public float CritRed {
		get{return critRed;}
		set{critRed = value;}
	}
	public float AtkDamageAdd {
		get{return atkDamageAdd;}
		set{atkDamageAdd = value;}
	}
	public float AtkDamageRed {
		get{return atkDamageRed;}
		set{atkDamageRed = value;}
	}
	public float MatkDamageAdd {
		get{return matkDamageAdd;}
		set{matkDamageAdd = value;}
	}
	public float MatkDamageRed {
		get{return matkDamageRed;}
		set{matkDamageRed = value;}
	}
	public float FinalDamageAdd {
		get{return finalDamageAdd;}
		set{finalDamageAdd = value;}
	}
	public float FinalDamageRdd {
		get{return finalDamageRdd;}
		set{finalDamageRdd = value;}
	}
	public float DamageAbsorb {
		get{return damageAbsorb;}
		set{damageAbsorb = value;}
	}
	public float DamageBounce {
		get{return damageBounce;}
		set{damageBounce = value;}
	}

	/// <summary>
	/// Adds PropertyValue to the stat mapped by propertyId; ids 3 to 22 are mapped, and any other
	/// id, 0 to 2 included, is silently ignored. Example: two calls with (4, 10) on a zeroed object
	/// leave Atk at 20, so repeated ids accumulate.
	/// </summary>
	public void UpdataPeroperty(int propertyId,float PropertyValue)
	{
		switch(propertyId)
		{
		case 3:
			Hp += PropertyValue;
			break;
		case 4:
			Atk += PropertyValue; 
			break;
		case 5:
			Def += PropertyValue; 
			break;
		case 6:
			Matk += PropertyValue;
			break;
		case 7:
			Mdef += PropertyValue;
			break;
		case 8:
			Dodge += PropertyValue;
			break;
		case 9:
			Hit += PropertyValue;
			break;
		case 10:
			Crit += PropertyValue;
			break;
		case 11:
			Tough += PropertyValue;
			break;
		case 12:
			CritAdd += PropertyValue; 
			break;
		case 13:
			CritRed += PropertyValue;	
			break;
		case 14:
			AtkDamageAdd += PropertyValue;
			break;
		case 15:
			AtkDamageRed += PropertyValue;
			break;
		case 16:
			MatkDamageAdd += PropertyValue;
			break;
		case 17:
			MatkDamageRed += PropertyValue;	
			break;
		case 18:
			FinalDamageAdd += PropertyValue;
			break;
		case 19:
			FinalDamageRdd += PropertyValue;
			break;
		case 20:
			DamageAbsorb += PropertyValue;
			break;
		case 21:
			DamageBounce += PropertyValue;
			break;
		case 22:
			speed += PropertyValue;
			break;
		default :
			break ;
		}
	}
	/// <summary>
	/// Same id-to-stat mapping as UpdataPeroperty but overwrites instead of adding; stats for other
	/// ids keep their values, so callers wanting a clean object must call ResetData first.
	/// </summary>
	public void ResetAndupdataPeroperty(int propertyId,float PropertyValue)
	{
		switch(propertyId)
		{
		case 3:
			Hp = PropertyValue;
			break;
		case 4:
			Atk = PropertyValue;  
			break;
		case 5:
			Def = PropertyValue;  
			break;
		case 6:
			Matk = PropertyValue;
			break;
		case 7:
			Mdef = PropertyValue;
			break;
		case 8:
			Dodge = PropertyValue;
			break;
		case 9:
			Hit = PropertyValue;
			break;
		case 10:
			Crit = PropertyValue;
			break;
		case 11:
			Tough = PropertyValue;
			break;
		case 12:
			CritAdd = PropertyValue;  
			break;
		case 13:
			CritRed = PropertyValue;	
			break;
		case 14:
			AtkDamageAdd = PropertyValue;
			break;
		case 15:
			AtkDamageRed = PropertyValue;
			break;
		case 16:
			MatkDamageAdd = PropertyValue;
			break;
		case 17:
			MatkDamageRed = PropertyValue;	
			break;
		case 18:
			FinalDamageAdd = PropertyValue;
			break;
		case 19:
			FinalDamageRdd = PropertyValue;
			break;
		case 20:
			DamageAbsorb = PropertyValue;
			break;
		case 21:
			DamageBounce = PropertyValue;
			break;
		case 22:
			speed  = PropertyValue;
			break;
		default :
			break ;
		}
	}
	/// <summary>
	/// Weighted sum of all stats rounded to an int; each term multiplies and divides by 1e5f, which
	/// leaves the weighted value apart from float rounding. Weights: Hp 1, Atk and Matk 7.5, Def
	/// and Mdef 15, speed 10, down to 0.08 for Hit and Tough. Example: Hp 100, Atk 20, Def 4 and
	/// all else 0 gives 100 + 150 + 60 = 310.
	/// </summary>
	public int calculateEquipPower()// 装备战力计算
	{
		return Mathf.RoundToInt(((Hp*1e5f)/1e5f)  +   ((Atk*7.5f*1e5f)/1e5f) + ((Def*15*1e5f)/1e5f) + ((Matk*7.5f*1e5f)/1e5f) + ((Mdef*15*1e5f)/1e5f)  + ((speed*10*1e5f)/1e5f)+  ((Dodge*0.12f*1e5f)/1e5f) + ((Hit*0.08f*1e5f)/1e5f) + ((Crit*0.12f*1e5f)/1e5f)+   
		                        ((Tough*0.08f*1e5f)/1e5f) + ((CritAdd*0.09f*1e5f)/1e5f) + ((CritRed*0.09f*1e5f)/1e5f)+   ((AtkDamageAdd*0.36f*1e5f)/1e5f) + ((AtkDamageRed*0.36f*1e5f)/1e5f) + ((MatkDamageAdd*0.36f*1e5f)/1e5f) + 
		                        ((MatkDamageRed*0.36f*1e5f)/1e5f) + ((FinalDamageAdd*0.6f*1e5f)/1e5f) + ((FinalDamageRdd*0.6f*1e5f)/1e5f) + ((DamageAbsorb*0.18f*1e5f)/1e5f) + ((DamageBounce*0.18f*1e5f)/1e5f));
	}
	
	/// <summary>
	/// Zeroes all twenty stats; speed is cleared through its field because its property has no
	/// setter.
	/// </summary>
	public  void ResetData()
	{
		Hp = 0;
		Atk = 0;
		Def = 0;
		Matk = 0;
		Mdef = 0;
		speed = 0;
		Dodge = 0;
		Hit = 0;
		Crit = 0;
		Tough = 0;
		CritAdd = 0;
		CritRed = 0;
		AtkDamageAdd = 0;
		AtkDamageRed = 0;
		MatkDamageAdd = 0;
		MatkDamageRed = 0;
		FinalDamageAdd = 0;
		FinalDamageRdd = 0;
		DamageAbsorb = 0;
		DamageBounce = 0;
	}
}
/// <summary>
/// Wash-derived stat totals, rebuilt by EquipInFo.FliterWashInfo.
/// </summary>
public class SuccinctData : HeroEquipBaseDate 
{
	public SuccinctData(){}
}
/// <summary>
/// Equipment base plus strengthen-growth stats, rebuilt by EquipInFo.FliterForgeInfo.
/// </summary>
public class EquipData : HeroEquipBaseDate 
{
	public EquipData(){}
}
/// <summary>
/// Plain position and id pair with no logic of its own.
/// </summary>
public class EquipGem
{
    int position; //宝石位置
    int id; //宝石ID

    public EquipGem()
    { }

    public int Position
    {
        get { return position; }
        set { position = value; }
    }

    public int Id
    {
        get { return id; }
        set { id = value; }
    }

}

/// <summary>
/// 装备洗练
/// </summary>
public class EquipWash
{
    /// <summary>
    /// Filled only by SetWashInfo; there are no setters, so the values change only when a new
    /// server entry is applied.
    /// </summary>
    private int washid;     //洗练属性ID
    private int propertyId; //洗练属性
    private int propertyValue; //属性值
    /// <summary>
    /// True when the server entry is not locked; SetIsOpenState can override it afterwards without
    /// touching the other fields.
    /// </summary>
    private bool _isOpen;

    public EquipWash ()
    { }

    /// <summary>
    /// Copies one server wash entry; open state is the inverse of the lock flag, so a locked entry
    /// reads IsOpen false. PropertyValue stays the raw server value, and EquipInFo scales it before
    /// adding it to stat totals.
    /// </summary>
    public void SetWashInfo(Msg.WashInfo info)
    {
        washid = info.washId;
        _isOpen = !info.@lock;
        propertyId = info.attr.key;
        propertyValue = info.attr.value;
    }

    public void SetIsOpenState(bool value)
    {
        _isOpen = value; 
    }

    public int Washid
    {
        get { return washid; }
    }

    public int PropertyId
    {
        get { return propertyId; }
    }

    public int PropertyValue
    {
        get { return propertyValue; }
    }

    public bool IsOpen
    {
        get { return _isOpen;}
    }
}
/// <summary>
/// Combines an equipment config row, a strengthen config row and server state (level, open flag,
/// wash entries, owning hero); every property that reads a config row dereferences it, so it throws
/// until InitCvo_Data has run.
/// </summary>
public class EquipInFo
{
    private EquipCVO _equipCvo;//装备配置数据
    private EquipStrengthenCVO _equipStrengthenCvo;//强化配置数据
    private SuccinctData _succinctData = new SuccinctData();//装备洗练属性列表
    private EquipData _equipData = new EquipData();//装备自身强化显示值
    /// <summary>
    /// Used both as the key for the strengthen config row and as the multiplier of per-level growth
    /// values.
    /// </summary>
    private int strengthenLv = 1; //突破等级
    private List<EquipWash> eqpWashList = new List<EquipWash>();
    private int eqpSeverID;
    private bool isOpen;
    private int heroID;
	string _equipName;
	LanguageEnum _currentLanguageEnum;

    /// <summary>
    /// Builds three display strings for one property slot; positionId indexes
    /// EquipStrengthenPropertyIDList, EquipStrengthenPropertyValueList and EquipPropertyMap in
    /// parallel, so it must be in range for all three. init is base + growth × level, grow is
    /// growth per level, and strForgeGrow is (next equipment's growth − this growth) × level, or
    /// "0" when NextID is -1. Example: base 100, growth 5, level 3, next growth 8 gives values 115,
    /// 5 and 9.
    /// </summary>
    public static void GetEquipPropertyData(EquipInFo _equipInfo, int positionId, out string init, out string grow, out string strForgeGrow)
    {
        EquipInFo equipNextInfo = null;
        if (_equipInfo.NextID != -1)
        {
            // The next equipment is loaded fresh through ResMan on every call and used only for
            // its growth value.
            equipNextInfo = ResMan.Instance.LoadCSV_EquipInfo(_equipInfo.NextID);
        }
        int regionId = _equipInfo.EquipStrengthenPropertyIDList[positionId];

        float growValue = _equipInfo.EquipStrengthenPropertyValueList[positionId];
        float forgeGrowValue = 0;
        if (equipNextInfo != null)
        {
            forgeGrowValue = equipNextInfo.EquipStrengthenPropertyValueList[positionId];
        }
        init = UI_Behaviour_Helper.GetDesByProperyType(regionId, _equipInfo.EquipPropertyMap[positionId].Value + growValue * _equipInfo.StrengthenLv);
        grow = UI_Behaviour_Helper.GetDesByProperyType(regionId, growValue);
        strForgeGrow = (equipNextInfo == null) ? "0" : UI_Behaviour_Helper.GetDesByProperyType(regionId, (forgeGrowValue-growValue) * _equipInfo.StrengthenLv);
    }
    /// <summary>
    /// Reloads the equipment row only when none is loaded or the id differs; the null test
    /// short-circuits, so Id is never read on a null row. The strengthen row is fetched again on
    /// every call, keyed by the new level.
    /// </summary>
    public void InitCvo_Data(int equipId,int strengthenLv)
    {
        this.strengthenLv = strengthenLv;
        if (_equipCvo == null || (_equipCvo != null && equipId != Id))
        {
            _equipCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<EquipCTable>().Get(equipId);
        }
        _equipStrengthenCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<EquipStrengthenCTable>().Get(this.strengthenLv);

    }


    /// <summary>
    /// Stores ownership only; nothing else in this class reads these two values besides their
    /// getters.
    /// </summary>
    public void UpdateHeroId_SeverId(int heroId,int SeverId)
    {
        heroID = heroId;
        this.eqpSeverID = SeverId;
    }
    /// <summary>
    /// Order matters: InitCvo_Data must run first, because both filter steps read config values
    /// such as SuccinctLibrary, LibraryPercentMax and EquipPropertyMap.
    /// </summary>
    public void UpdateInfoFromSever(Msg.EquipInfo _severInfo)
    {
        InitCvo_Data(_severInfo.equipDataId,_severInfo.lv);
        this.isOpen = _severInfo.open;
        FliterWashInfo(_severInfo.wash);        
        FliterForgeInfo();
    }
    /// <summary>
    /// Clears the totals and the list, then for each server entry adds value / LibraryPercentMax ×
    /// library max, truncated to int. Example: value 50, LibraryPercentMax 100, max 200 adds 100.
    /// Entries sharing a property id sum up, and clearing the list first keeps index i aligned with
    /// washinfo.
    /// </summary>
    public void FliterWashInfo(List<Msg.WashInfo> washinfo)
    {
        this.SuccinctData.ResetData();
        eqpWashList.Clear();
        for (int i = 0; i < washinfo.Count; i++)
        {
            EquipWash wash = new EquipWash();
            wash.SetWashInfo(washinfo[i]);
            eqpWashList.Add(wash);
            int maxVlaue = ResMan.Instance.GetSuccinctMaxValueByProperyId(SuccinctLibrary, eqpWashList[i].PropertyId);
            this.SuccinctData.UpdataPeroperty(eqpWashList[i].PropertyId, (int)((float)eqpWashList[i].PropertyValue / LibraryPercentMax * maxVlaue));
        }
    }
    /// <summary>
    /// Reads the first two EquipPropertyMap entries, so the config row needs at least two. When
    /// both keys match, one stat gets base0 + base1 + (growth0 + growth1) × level; example: bases
    /// 10 and 20, growths 2 and 3, level 4 gives 10 + 20 + 5 × 4 = 50.
    /// </summary>
    private void FliterForgeInfo()
    {
        if (EquipPropertyMap[0].Key == EquipPropertyMap[1].Key)
        {
            EquipData.ResetData();
            EquipData.UpdataPeroperty(EquipPropertyMap[0].Key, EquipPropertyMap[0].Value + EquipPropertyMap[1].Value + (EquipStrengthenPropertyValueList[0] + EquipStrengthenPropertyValueList[1]) * StrengthenLv);
        }
        else
        {
            // With different keys each call overwrites only its own property, and the reset first
            // clears values left from an earlier equipment in other properties.
            EquipData.ResetData();
            EquipData.ResetAndupdataPeroperty(EquipPropertyMap[0].Key, EquipPropertyMap[0].Value + EquipStrengthenPropertyValueList[0] * StrengthenLv);
            EquipData.ResetAndupdataPeroperty(EquipPropertyMap[1].Key, EquipPropertyMap[1].Value + EquipStrengthenPropertyValueList[1] * StrengthenLv);
        }
    }
    
    /// <summary>
    /// Sets the open flag only locally; the server state is not touched here.
    /// </summary>
    public void ActivieEquip()
    {
        isOpen = true;
    }

    /// <summary>
    /// Needs a loaded config row. Derives a base id by replacing the last decimal digit of the
    /// current id with 0, e.g. 10234 becomes "1023" + "0" = 10230, reloads at level 1, then clears
    /// the open flag, both stat containers and the wash list.
    /// </summary>
    public void Reset()
    {
        string equipIdStr = _equipCvo.Id.ToString();
        strengthenLv = 1;
        InitCvo_Data((int.Parse(equipIdStr.Substring(0,equipIdStr.Length-1)+"0")), strengthenLv);
        isOpen = false;
        _equipData.ResetData();
        _succinctData.ResetData();
        eqpWashList.Clear();

    }

    /// <summary>
    /// Pass-through to the config row, like the properties below; it throws NullReferenceException
    /// if no row is loaded.
    /// </summary>
    public int Id
    {
        get { return _equipCvo.Id; }

    }

    public int Occupation
    {
        get { return _equipCvo.Occupation; }
    }

    public int Position
    {
        get { return _equipCvo.Position; }
    }

    public int Quality
    {
        get { return _equipCvo.Quality; }
    }

    public int InitialLv
    {
        get { return _equipCvo.InitialLv; }
    }

    public int MaxLv
    {
        get { return _equipCvo.MaxLv; }
    }

    public int OpenSuccinctNum
    {
        get { return _equipCvo.OpenSuccinctNum; }
    }

    public int SuccinctLibrary
    {
        get { return _equipCvo.SuccinctLibrary; }
    }

    public int StrengthtenLimit
    {
        get { return _equipCvo.StrengthtenLimit; }
    }

    public int NextID
    {
        get { return _equipCvo.NextID; }
    }

    public int EquipColour
    {
        get { return _equipCvo.EquipColour; }
    }
    public string EquipIcon
    {
        get { return _equipCvo.EquipIcon; }
    }

    public UI_struct.Map ForgeNeedMoney
    {
        get { return _equipCvo._ForgeNeedMoney; }
    }
    public int LibraryPercentMax
    {
        get { return _equipCvo.LibraryPercentMax; }
    }

    /// <summary>
    /// Returns the live list, so changes a caller makes are visible here until the next
    /// FliterWashInfo clears and rebuilds it.
    /// </summary>
    internal List<EquipWash> EqpWashList
    {
        get { return eqpWashList; }
    }

    /// <summary>
    /// Cached localized name, rebuilt when it is empty or the client language has changed since it
    /// was built. Keys are built by appending, e.g. Position 2 gives "EquipType1002"; the
    /// equipment-type text has "%1" replaced by the occupation text, then it is wrapped by
    /// EquipColour. The cache is keyed only on language, not on the loaded id.
    /// </summary>
    public string EquipName
    {
        get
        {
			if(string.IsNullOrEmpty(_equipName)||ClientDateBase.Instance().ClientLanguageEnum!=_currentLanguageEnum)
			{
                _currentLanguageEnum = ClientDateBase.Instance().ClientLanguageEnum;
                string str1 = new System.Text.StringBuilder("HeroType100").Append(Occupation).ToString();
                string str2 = new System.Text.StringBuilder("EquipType100").Append(Position).ToString();
                System.Text.StringBuilder strB = new System.Text.StringBuilder(ResMan.Instance.LoadCSV_Language(str2)).Replace("%1", ResMan.Instance.LoadCSV_Language(str1));
                _equipName = UI_Behaviour_Helper.InserContentInColour(EquipColour, strB.ToString());


            }
            return _equipName;
        }
    }
    public List<UI_struct.Map> EquipPropertyMap
    {
        get { return _equipCvo.EquipPropertyMap; }
    }
	
	public List<int> EquipStrengthenPropertyIDList
    {
        get { return _equipCvo.EquipStrengthenPropertyIDList; }
    }
    public List<float> EquipStrengthenPropertyValueList
    {
        get { return _equipCvo.EquipStrengthenPropertyValueList; }
    }
    public List<int> EquipForgeNeedIDList
    {
        get { return _equipCvo.EquipForgeNeedIDList; }
    }
    public List<int> EquipForgeNeedValueList
    {
        get { return _equipCvo.EquipForgeNeedValueList; }
    }
    public SuccinctData SuccinctData
    {
        get { return _succinctData; }
    }
    public EquipData EquipData
    {
        get { return _equipData; }
    }
    public int StrengthenLv
    {
        get { return strengthenLv; }
    }
    /// <summary>
    /// Strengthen-row values such as this one come from the row selected by strengthenLv at the
    /// last InitCvo_Data call.
    /// </summary>
    public List<int> StrengthenCost
    {
        get { return _equipStrengthenCvo._strengthenCost; }
    }
    public int SuccessRate
    {
        get { return _equipStrengthenCvo.SuccessRate; }
    }
    public List<int> SuccessNeed
    {
        get { return _equipStrengthenCvo._successNeed; }
    }
    public bool IsOpen
    {
        get { return isOpen; }
    }
    public int HeroID
    {
        get { return heroID; }
    }
    public int EqpSeverID
    {
        get { return eqpSeverID; }
    }

    public int HeroLevel
    {
        get { return _equipStrengthenCvo.HeroLevel; }
    }
}

public class EquipStrengthenCTable : BaseTable<EquipStrengthenCVO>
{
}


/// <summary>
/// Strengthen config row keyed by Id, i.e. by strengthen level as InitCvo_Data queries it.
/// </summary>
public class EquipStrengthenCVO : IRow
{
    public int Id;
    public string StrengthenCost;
    public int SuccessRate;
    public int HeroLevel;
    public string SuccessNeed;
    
    public List<int> _successNeed;
    public List<int> _strengthenCost;
    /// <summary>
    /// Calls the base step first, then parses both ':'-separated strings into int lists through
    /// ConvertHelper; the raw strings stay in place.
    /// </summary>
    public override void FliterData()
    {
        base.FliterData();
        _successNeed = ConvertHelper.ConverStringToIntegerList(SuccessNeed, ':');
        _strengthenCost = ConvertHelper.ConverStringToIntegerList(StrengthenCost, ':');
    }
    public override int getKey()
    {
        return Id;
    }
}
public class SuccinctLibraryCTable : BaseTable<SuccinctLibraryCVO>
{
    /// <summary>
    /// Returns an info for the first row matching both library and property type. When none
    /// matches, the info is returned with no row loaded, and reading any of its properties
    /// dereferences null. The match is looked up again by id through LoaderManager rather than
    /// using the scanned row.
    /// </summary>
    public SuccinctLibraryInfo GetDataBySuccinctType_PropertyId(int succinct,int property)
    {
        SuccinctLibraryInfo info = new SuccinctLibraryInfo();

        for(int i=0;i<dataList.Count;i++)
        {
            if(dataList[i].SuccinctLibrary==succinct&&dataList[i].PropertyType==property)
            {
                info.SetInfo(dataList[i].id);               
                break;
            }
        }
        return info;
    }
}

public class SuccinctLibraryCVO : IRow
{
    public int id;
    public int SuccinctLibrary;
    public int PropertyType;
    public int MaxValue;

    public override int getKey()
    {
        return id;
    }
}


/// <summary>
/// Thin wrapper over one library row; SetInfo must be called before any property is read.
/// </summary>
public class SuccinctLibraryInfo
{
    SuccinctLibraryCVO succinctLibraryCvo;
    public void SetInfo(int id)
    {
        succinctLibraryCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<SuccinctLibraryCTable>().Get(id);
    }

    public int Id
    {
        get { return succinctLibraryCvo.id; }
    }
    public int SuccinctLibrary
    {
        get { return succinctLibraryCvo.SuccinctLibrary; }
    }
    public int PropertyType
    {
        get { return succinctLibraryCvo.PropertyType; }
    }
    public int MaxValue
    {
        get { return succinctLibraryCvo.MaxValue; }
    }
}


public class FightMapCTable : BaseTable<FightMapCVO>
{
    /// <summary>
    /// Exact, case-sensitive match against SceneID, first hit wins; when nothing matches it logs an
    /// error and returns null.
    /// </summary>
    public string GetMusicNameByScenceId(string scenceId)
    {
        for (int i = 0; i < dataList.Count; i++)
        {
            if (scenceId == dataList[i].SceneID)
            {
                return dataList[i].Music;
            }
        }
        Logger.LogError(string.Format("ScenceId {0} 对应的音乐 不存在", scenceId));
        return null;
    }
}

public class FightMapCVO : IRow
{
    public int id;
    public string SceneID;
    public string Music;
    public string MonsterGrid;
    public int ForwardDialog;
    public int BehindDialog;
    public string BossCameraGrid;
    public List<UI_struct.Map> monstergrid;
    public string _BossCameraPrefab;
    public string Star;
    /// <summary>
    /// Stays -1, with _BossCameraPrefab left null, when the row has no boss camera.
    /// </summary>
    public int _BossCameraPos = -1;
    public override int getKey()
    {
        return id;
    }
    /// <summary>
    /// BossCameraGrid is read as "position:prefab", e.g. "3:CamA" gives position 3 and prefab
    /// "CamA". An empty value or "-1" keeps the defaults, and RemoveEmptyEntries lets "3::CamA"
    /// parse the same way; both parts must be present.
    /// </summary>
    public override void FliterData()
    {

        base.FliterData();
        monstergrid = ConvertHelper.ConverStringToUIStructList(MonsterGrid, '|');
        if (!string.IsNullOrEmpty(BossCameraGrid) && BossCameraGrid != "-1")
        {
            string[] ss = BossCameraGrid.Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);
            _BossCameraPos = int.Parse(ss[0]);
            _BossCameraPrefab = ss[1];
        }
     

    }

}

/// <summary>
/// Snapshot of one friend copied from a server message; the server's capacity, iconId and legin
/// fields are stored as power, heroId and legion, and the values are read-only after SetInfo.
/// </summary>
public class C_FriendInfo
{
    private  int roleId; //role_id 
    private  string name; //名字
    private  int power; //战力
    private	 int level; //等级
    private	 int camp; //阵营
	private string legionName;
	private int legionId;
    private int heroId;     
    private bool isOnline;
    private int type;
    public void SetInfo(Msg.FriendInfo info)
    {
        this.roleId = info.roleId;
        this.name = info.name;
        this.legionName = info.leginName;
        this.legionId = info.leginId;
        this.power = info.capacity;
        this.isOnline = info.online;
        this.heroId = info.iconId;
        this.level = info.lv;
        this.camp = info.camp;
        this.type = info.type;
    }
    public int RoleId { get { return roleId; } }
    public string Name { get { return name; } }
    public int Power { get { return power; } }
    public int Level { get { return level; } }
    public int Camp { get { return camp; } }
    public string LegionName { get { return legionName; } }
    public int LegionId { get { return legionId; } } 
    public bool IsOnLine { get { return isOnline; } }
    public int HeroId { get { return heroId; } }
    public int Type { get { return type; } }
}

/// <summary>
/// Each lookup filters by the player's camp, read from ClientDateBase on every iteration, so
/// results follow the current camp.
/// </summary>
public class FunctionOpenCTable : BaseTable<FunctionOpenCVO>
{

 
    /// <summary>
    /// Returns the first row matching the current camp and UI id, or null when none does.
    /// </summary>
    public FunctionOpenInfo GetDataByCamp__UiId(int uiid)
    {

        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].Camp == ClientDateBase.Instance().PlayerInfoData.Camp && dataList[i].UiId == uiid)
            {
                FunctionOpenInfo Info = new FunctionOpenInfo();
                Info.SetInfo(dataList[i].Id);
                return Info;
            }
        }
        return null;
    }

    /// <summary>
    /// Same as the UI-id lookup but matches the icon string exactly; returns null when nothing
    /// matches.
    /// </summary>
    public FunctionOpenInfo GetInfoByFunctionIcon(string functionIcon)
    {

        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].Camp == ClientDateBase.Instance().PlayerInfoData.Camp && dataList[i].FunctionIcon== functionIcon)
            {
                FunctionOpenInfo Info = new FunctionOpenInfo();
                Info.SetInfo(dataList[i].Id);
                return Info;
            }
        }
        return null;

    }
    /// <summary>
    /// UI ids of every row for the current camp in table order, duplicates kept; an empty list
    /// rather than null when none match.
    /// </summary>
    public List<int> GetFunctionOpenListByCamp()
    {
        List<int> ListInfo = new List<int>(); 
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].Camp == ClientDateBase.Instance().PlayerInfoData.Camp)
            {
                ListInfo.Add(dataList[i].UiId);
            }
        }
        return  ListInfo; 
    }
}
public class FunctionOpenCVO : IRow
{
    public int Id;
    public int UiId;
    public int Camp;
    public int OpenType;
    public int Openvalue;
    public string OpenDes;
    public string FunctionName;
    public string FunctionIcon;
    public int IconBelongTo;    
    public override int getKey()
    {
        return Id;
    }
}
/// <summary>
/// Thin wrapper over one function-open row; SetInfo must run before any property is read.
/// </summary>
public class FunctionOpenInfo
{

    FunctionOpenCVO functionOpenCvo;
    public void SetInfo(int id)
    {
        functionOpenCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<FunctionOpenCTable>().Get(id);
    }


    public int Id
    {
        get { return functionOpenCvo.Id; }
    }
    public int UiId
    {
        get { return functionOpenCvo.UiId; }
    }
    public int Camp
    {
        get { return functionOpenCvo.Camp; }
    }
    public int OpenType
    {
        get { return functionOpenCvo.OpenType; }
    }
    public int Openvalue
    {
        get { return functionOpenCvo.Openvalue; }
    }
    public string OpenDes
    {
        get { return functionOpenCvo.OpenDes; }
    }
    public string FunctionName
    {
        get { return functionOpenCvo.FunctionName; }
    }
    public string FunctionIcon
    {
        get { return functionOpenCvo.FunctionIcon; }
    }
    public int IconBelongTo
    {
        get { return functionOpenCvo.IconBelongTo; }
    }
}


public class GemThomasTable : BaseTable<GemThomasCVO>
{
}

public class GemThomasCVO : IRow
{
    public int Id;
    public string clientItemShow;
    public List<UI_struct.Map> _clientItemShow;
    public override int getKey()
    {
        return Id;
    }
    /// <summary>
    /// After the base step, splits clientItemShow on '|' into map entries through ConvertHelper.
    /// </summary>
    public override void FliterData()
    {
        base.FliterData();
        _clientItemShow = ConvertHelper.ConverStringToUIStructList(clientItemShow, '|');
    }
}

public class GuideCTable : BaseTable<GuideCVO>
{

    /// <summary>
    /// Returns the Id of the first row matching group and step, or -1 when none does; the int
    /// fields are widened to long for the comparison.
    /// </summary>
    public int GetInfoByStep(long guideId, long Step)
    {
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].guideID == guideId && dataList[i].Step == Step)
            {
                return dataList[i].Id;
            }
        }
        return -1;
    }


    /// <summary>
    /// Wraps every row of the guide group in table order; an empty list when the group has no rows.
    /// </summary>
    public List<GuideInfo> GetDataListByGuideId(long GuideId)
    {
        List<GuideInfo> infoList = new List<GuideInfo>();

        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].guideID == GuideId)
            {
                GuideInfo info = new GuideInfo();
                info.SetInfo(dataList[i].Id);
                infoList.Add(info);
            }
        }

        return infoList;
    }
}
//主角引导
public class GuideCVO : IRow
{
    public int Id; //Id
    public int guideID; //引导组ID
    public int Step; //步骤
    public string Scene; //场景
    public string UI; //UI   
    public int MountType; //挂载基础类型
    public string MountValue; //挂载点
    public string ExtendValue; //延伸量
    public string Sound; // 音效
    public string GuidePrefab; // 挂载点
    public int TextBoxValue; // 说明文本区域
    public int Mask; // 屏蔽方式
    public int EndMask; // 截至屏蔽方式
    public int Invertible; // 屏蔽方式
    public string Language; //说明文本
    public override int getKey()
    {
        return Id;
    }
}
/// <summary>
/// Wrapper over one guide row loaded by SetInfo; every property reads that row.
/// </summary>
public class GuideInfo
{
    GuideCVO guideCvo;

    public int id { get { return guideCvo.Id; } }
    public int GuideId { get { return guideCvo.guideID; } }
    public int Step { get { return guideCvo.Step; } }
    public string Scene { get { return guideCvo.Scene; } }
    public string UI { get { return guideCvo.UI; } }
    public int MountType { get { return guideCvo.MountType; } }
    public string MountValue { get { return guideCvo.MountValue; } }
    public string ExtendValue { get { return guideCvo.ExtendValue; } }
    /// <summary>
    /// Exposes the row's TextBoxValue under this name.
    /// </summary>
    public int TextPos { get { return guideCvo.TextBoxValue; } }
    public int Mask { get { return guideCvo.Mask; } }
    public int EndMask { get { return guideCvo.EndMask; } }
    /// <summary>
    /// True for any positive value; zero or a negative value reads as false.
    /// </summary>
    public bool Invertible { get { return guideCvo.Invertible > 0; } }
    /// <summary>
    /// Looks up the localized text on every access, with no caching.
    /// </summary>
    public string TextValue { get { return ResMan.Instance.LoadCSV_Language(guideCvo.Language); } }
    public string Sound { get { return guideCvo.Sound; } }
    public void SetInfo(int Id)
    {
        guideCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<GuideCTable>().Get(Id);
    }
}

public class GuideOpenCTable : BaseTable<GuideOpenCVO>
{
    /// <summary>
    /// Rows for the current camp at exactly this level. It returns null instead of an empty list
    /// when none match, so callers must check for null.
    /// </summary>
    public List<GuideOpenInfo> GetDataListByCamp_Lv(int lv)
    {
        List<GuideOpenInfo> ListInfo = new List<GuideOpenInfo>();
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].camp == ClientDateBase.Instance().PlayerInfoData.Camp && dataList[i].lv == lv)
            {
                GuideOpenInfo cacheInfo = new GuideOpenInfo();
                cacheInfo.SetInfo(dataList[i].Id);
                ListInfo.Add(cacheInfo);
            }
        }
        return ListInfo.Count > 0 ? ListInfo : null;
    }
}
//引导开启表
public class GuideOpenCVO : IRow
{
    public int Id;//Id
    public int camp;//阵营
    public int lv;//等级
    public int guideId;//引导Id
    public override int getKey()
    {
        return Id;
    }
}
/// <summary>
/// Wrapper over one guide-open row; SetInfo must be called before the properties are read.
/// </summary>
public class GuideOpenInfo
{
    GuideOpenCVO guideOpenCvo;
    public void SetInfo(int id)
    {
        guideOpenCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<GuideOpenCTable>().Get(id);
    }

    public int Id { get { return guideOpenCvo.Id; } }
    public int Camp { get { return guideOpenCvo.camp; } }
    public int Lv { get { return guideOpenCvo.lv; } }
    public int GuideId { get { return guideOpenCvo.guideId; } }
}



/// <summary>
/// Reuses the shared stat container for rune stats, with no members of its own.
/// </summary>
public class HeroRuneDate : HeroEquipBaseDate
{
	public HeroRuneDate(){}
}

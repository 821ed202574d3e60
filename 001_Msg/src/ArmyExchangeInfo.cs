/*
 * Holds one exchange entry's settings as a read-only value: the constructor sets six ints once and
 * each property just returns its field.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Linq;using System.Text;using ClientDataManager;using Net; using DG.Tweening; using UnityEngine;using UnityEngine.EventSystems;using UnityEngine.UI;using UnityEngine.AI;using SettingNS;using Client; using System.Text.RegularExpressions;using Common;using UILogicExtension;using ProtoBuf;

public struct ArmyExchangeInfo
{
	int _exChangeType;
	/// <summary>
	/// 货币类型
	/// </summary>
	int _currencyType;
	/// <summary>
	/// 货币数值
	/// </summary>
	int _currencyValue;
	/// <summary>
	/// 兑换参数ID
	/// </summary>
	int _paramId;
	/// <summary>
	/// 每天最大兑换次数
	/// </summary>
	int _maxTime;
	int _itemId;
	/// <summary>
	/// Arguments map in order onto the fields. A default-constructed struct leaves all six at zero.
	/// </summary>
	public ArmyExchangeInfo(int exChangeType, int currencyType, int currencyValue, int paramId, int maxTime, int itemId)
	{
		_exChangeType = exChangeType;
		_currencyType = currencyType;
		_currencyValue = currencyValue;
		_paramId = paramId;
		_maxTime = maxTime;
		_itemId = itemId;
	}

	public int ExChangeType {
		get {
			return _exChangeType;
		}
	}

	public int CurrencyType {
		get {
			return _currencyType;
		}
	}

	public int CurrencyValue {
		get {
			return _currencyValue;
		}
	}

	public int ParamId {
		get {
			return _paramId;
		}
	}

	public int MaxTime {
		get {
			return _maxTime;
		}
	}

	public int ItemId {
		get {
			return _itemId;
		}
	}
}

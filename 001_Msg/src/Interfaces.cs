/*
 * Declares the contracts the UI and message layers share: IMsgCallBack receives server packets and
 * IUIProxy is the per-window object that UIProxy drives. Small hooks cover tables, systems, shops,
 * gestures, team transfer and guide readiness.
 */
using System;
using UnityEngine;

public interface IGuideIsUiReady
{
	bool IsGuideSystemReady(string name);
}

public interface IMsgCallBack
{
	bool msgCallBack__doNotCheckUi { get; set; }
	bool CanCallBack();
	void MsgCallBack(Packet pack);
}

public interface IMsgProcesser
{
	MsgRegistInfo[] GetMsgCodes();
}

public interface IShopComponent
{
	void UpdateShow(params object[] objects);
	void RefeshAfterShopping();
}

public interface ISystem
{
	void ResetSystem();
}

public interface ITable
{
	void SetData(CSVSheet sheet);
}

public interface ITeamTransfer
{
	void TransferToTeam();
	void BackToOrign();
	string GetTeamTranferUI();
	UI_Enum.Team_TypeEnum GeTeamTypeEnum();
}

public interface IUIGesture
{
	void OnUp();
	void OnDown();
	void OnRight();
	void OnLeft();
}

/// <summary>
/// UIProxy calls Reister once from Register, HaveLoaded from Loaded and TryOpen from Open, each
/// only for names in its dictionary.
/// </summary>
public interface IUIProxy
{
	void HaveLoaded();
	void TryOpen(params object[] objects);
	void Reister(UIProxy proxy);
	string GetUiName();
}

public interface IUiAttr
{
	void SetUiState(UIState State);
	UIState GetUiState();
	UIOpenWayTypeEnum GetUiType();
	UICanvasType GetCanvasType();
}

internal interface IbaseHeroController
{
	bool JudgeCanPromote(C_HeroInFo heroinfo);
	bool JudgeFunctionCanEnable();
}

/*
 * Story chest popup that lists a box's rewards, shows the star requirement and sends a claim
 * request. It also registers with the guide system under its class name, which reports it ready
 * whenever its GameObject is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Story_Chest : UI_Common_Chest ,IGuideIsUiReady
{

	bool IGuideIsUiReady.IsGuideSystemReady(string name)
	{
		return this.CacheGameObject.activeSelf;
	}

    protected override void UI_Awake()
    {
        base.UI_Awake();
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_Story_Chest).Name, this);
    }

    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_Story_Chest).Name);
    }

    int _boxId = -1;
	protected override void OnOpenWindow(params object[] objects)
	{
		// Expects the box info in objects[0] and an already-claimed flag in objects[1]. The reward
		// count must not exceed the number of slots.
		C_StoryBoxInfo data = (C_StoryBoxInfo)objects [0];
		bool ishadReward = (bool)objects [1];
		this._boxId = data.Id;

		for (int i = data.RewardList.Count; i < base._uiCommonChestItemArrary.Length; i++)
		{
			base._uiCommonChestItemArrary[i].gameObject.SetActive(false);
		}
		for (int i = 0; i < data.RewardList.Count; ++i)
		{
			base._uiCommonChestItemArrary[i].OpenWindow(data.RewardList[i].Key , data.RewardList[i].Value);
		}
		this.text__times_num.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Story1005").Replace("%1", data.Star.ToString());
		DataBaseSpace.StorySectionData sectionData = ClientDateBase.Instance().StoryData.GetPerStoryData(UI_Story.StoryId);
		// Claiming is enabled once the current story's passed stars reach the box's Star value. A
		// claimed box shows the received mark and hides the button.
		this.buttonController_reciever.Set__IsEnable(sectionData.TotalStarNumsHavePassed>=data.Star);
		this.gameObject_image__received.SetActive(ishadReward);
		this.buttonController_reciever.SetActivity(!ishadReward);
		RequestGuideSystem(null);
	}

	protected override void OnClick(GameObject go)
	{

		if (go == this.button__close.gameObject)
		{
			this.CloseWindow();
		}
		else if (go == this.button__receive.gameObject)
		{
			// Clicks on a disabled button are ignored, so no claim is sent.
			if (!this.button__receive.enabled)
			{
				return;
			}
			Msg.CS_DuplicateBoxAward sendData = new Msg.CS_DuplicateBoxAward();
			sendData.boxId = this._boxId;
			Session.Send(MsgCode.CS_STORY_BOX_AWARD, sendData);
		}
	}
}

/// <summary>
/// Opens the story window at once when the story data is initialized. Otherwise it sends
/// CS_STORY_INFO and only loads the UI, and OnCheck opens it once the load and the SC_STORY_INFO
/// reply, subscribed in Reister, have both arrived.
/// </summary>
public class StoryProxy : BaseuiProxy
{
	protected override void OnCheck(params object[] _objects)
	{
		base.OnCheck();
		OpenStory(_objects);
	}

	public override string GetUiName()
	{
		return typeof(UI_Story).Name;
	}

	public override void Reister(UIProxy proxy)
	{
		base.Reister(proxy);
		SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_STORY_INFO, this);
	}

	public override void TryOpen(params object[] objects)
	{
		base.TryOpen();
		if (!ClientDateBase.Instance().StoryData.IsInit)
		{
			Session.Send(MsgCode.CS_STORY_INFO, null);
			uiproxy.TryJustLoadUi(GetUiName());
		}
		else
		{
			OpenStory(objects);
		}
	}

	private void OpenStory(params object[] objects)
	{
		uiproxy.TryOpen(GetUiName(), objects);
	}
}

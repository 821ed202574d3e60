/// <summary>
/// Every TryOpen sends CS_SHINTOWER_INFO and only loads the trial window. OnCheck opens it once the
/// load and the SC_SHINTOWER_INFO reply, subscribed in Reister, have both arrived.
/// </summary>
public class TrialProxy : BaseuiProxy
{
	protected override void OnCheck(params object[] _objects)
	{
		base.OnCheck();
		uiproxy.TryOpen(GetUiName(), _objects);
	}

	public override string GetUiName()
	{
		return typeof(UI_Trial).Name;
	}

	public override void Reister(UIProxy proxy)
	{
		base.Reister(proxy);
		SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_SHINTOWER_INFO, this);
	}

	public override void TryOpen(params object[] objects)
	{
		base.TryOpen();
		Session.Send(MsgCode.CS_SHINTOWER_INFO, null);
		uiproxy.TryJustLoadUi(GetUiName());
	}
}

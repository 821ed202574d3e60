/// <summary>
/// Every TryOpen sends CS_LIVENESS_INFO and only loads the task window. OnCheck opens it once the
/// load and the SC_LIVENESS_INFO reply, subscribed in Reister, have both arrived.
/// </summary>
public class TaskProxy : BaseuiProxy
{
	protected override void OnCheck(params object[] _objects)
	{
		base.OnCheck(_objects);
		uiproxy.TryOpen(GetUiName(), _objects);
	}

	public override void Reister(UIProxy _uiproxy)
	{
		base.Reister(_uiproxy);
		SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LIVENESS_INFO, this);
	}

	public override string GetUiName()
	{
		return typeof(UI_Task_Main).Name;
	}

	public override void TryOpen(params object[] objects)
	{
		base.TryOpen();
		Session.Send(MsgCode.CS_LIVENESS_INFO, null);
		uiproxy.TryJustLoadUi(GetUiName());
	}
}

/// <summary>
/// Opens the mail window. If the mail table isn't initialized, TryOpen sends CS_MAIL_INFO and only
/// loads the UI. OnCheck opens it once the load and the SC_MAIL_INFO reply, subscribed in Reister,
/// have both arrived.
/// </summary>
public class MailProxy : BaseuiProxy
{
	protected override void OnCheck(params object[] _objects)
	{
		base.OnCheck();
		uiproxy.TryOpen(GetUiName(), _objects);
	}

	public override string GetUiName()
	{
		return typeof(UI_Mail).Name;
	}

	public override void Reister(UIProxy proxy)
	{
		base.Reister(proxy);
		SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_MAIL_INFO, this);
	}

	public override void TryOpen(params object[] objects)
	{
		base.TryOpen();
		if (!SingletonGeneric<DataManager>.Instance.getObject<MailSTable>().IsInit)
		{
			Session.Send(MsgCode.CS_MAIL_INFO, null);
			uiproxy.TryJustLoadUi(GetUiName());
		}
		else
		{
			uiproxy.TryOpen(GetUiName(), objects);
		}
	}
}

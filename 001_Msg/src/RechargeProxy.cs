/// <summary>
/// Opens the recharge window on TryOpen without waiting for a server message, passing the caller's
/// arguments straight through.
/// </summary>
public class RechargeProxy : BaseuiProxy
{
	protected override bool DoNeedCheckMsg()
	{
		return false;
	}

	public override string GetUiName()
	{
		return typeof(UI_Recharge).Name;
	}

	public override void TryOpen(params object[] objects)
	{
		base.TryOpen();
		uiproxy.TryOpen(GetUiName(), objects);
	}
}

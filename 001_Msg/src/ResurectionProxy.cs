/// <summary>
/// Opens the resurrection window directly, then asks the UI-scene system to turn the scene's main
/// camera grey.
/// </summary>
public class ResurectionProxy : BaseuiProxy
{
	protected override bool DoNeedCheckMsg()
	{
		return false;
	}

	public override string GetUiName()
	{
		return typeof(UI_Resurrection).Name;
	}

	public override void TryOpen(params object[] objects)
	{
		base.TryOpen();
		uiproxy.TryOpen(GetUiName(), objects);
		ClientSystem.Instance.GetSystem<System_UIScence>().SetScenceMainCameraShader__Grey(true);
	}
}

/// <summary>
/// Holds a window's open request until two things happen: the UI has loaded (HaveLoaded) and a
/// server packet has arrived (MsgCallBack). A subclass skips either wait by making DoNeedCheckLoad
/// or DoNeedCheckMsg return false. Once both hold, Check calls OnCheck with the arguments TryOpen
/// stored, then clears them and the message flag. The load flag stays set, so a later packet alone
/// fires OnCheck again.
/// </summary>
public class BaseuiProxy : IMsgCallBack, IUIProxy
{
	private bool isGetMsg;
	private bool isLoadedUi;
	protected UIProxy uiproxy;
	private object[] objects;

	private void Check()
	{
		if (!DoNeedCheckLoad())
		{
			isLoadedUi = true;
		}
		if (!DoNeedCheckMsg())
		{
			isGetMsg = true;
		}
		if (isLoadedUi && isGetMsg)
		{
			isGetMsg = false;
			OnCheck(objects);
			objects = null;
		}
	}

	public void HaveLoaded()
	{
		isLoadedUi = true;
		Check();
	}

	private void HaveGotMsg()
	{
		isGetMsg = true;
		Check();
	}

	protected virtual bool DoNeedCheckMsg()
	{
		return true;
	}

	protected virtual bool DoNeedCheckLoad()
	{
		return true;
	}

	protected virtual void OnCheck(params object[] _objects)
	{
	}

	public virtual void TryOpen(params object[] _objects)
	{
		objects = _objects;
	}

	public virtual void Reister(UIProxy _uiproxy)
	{
		uiproxy = _uiproxy;
	}

	public bool msgCallBack__doNotCheckUi { get; set; }

	public virtual bool CanCallBack()
	{
		return true;
	}

	public virtual void MsgCallBack(Packet pack)
	{
		HaveGotMsg();
	}

	public virtual string GetUiName()
	{
		return string.Empty;
	}
}

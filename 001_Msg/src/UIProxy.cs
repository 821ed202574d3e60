/*
 * Routes UI requests between per-window proxies and the UI layer. Proxies are registered by name;
 * Loaded and Open forward to the matching proxy and ignore unknown names. Proxies call back
 * through TryJustLoadUi, TryOpen and TryOpenRepeatUi, which invoke the actions set by
 * ResiterAction and do nothing until it has run.
 */
using System;
using System.Collections.Generic;

public class UIProxy
{
	private Action<string> tryjustLoadUi;
	private Action<string, object[]> tryOpen;
	private Action<string, object[]> tryOpenRepeatUi;
	private Dictionary<string, IUIProxy> uiProxyDic = new Dictionary<string, IUIProxy>();

	public void Register(string name, IUIProxy iuiProxy)
	{
		// A repeated name keeps the first proxy, and Reister is not called again.
		if (!uiProxyDic.ContainsKey(name))
		{
			uiProxyDic.Add(name, iuiProxy);
			iuiProxy.Reister(this);
		}
	}

	public bool Has(string name)
	{
		return uiProxyDic.ContainsKey(name);
	}

	public void Loaded(string name)
	{
		if (uiProxyDic.ContainsKey(name))
		{
			uiProxyDic[name].HaveLoaded();
		}
	}

	public void Open(string name, params object[] objects)
	{
		if (uiProxyDic.ContainsKey(name))
		{
			uiProxyDic[name].TryOpen(objects);
		}
	}

	public void ResiterAction(Action<string> _tryjustLoadUi, Action<string, object[]> _tryOpen, Action<string, object[]> _tryOpenRepeatUi)
	{
		tryjustLoadUi = _tryjustLoadUi;
		tryOpen = _tryOpen;
		tryOpenRepeatUi = _tryOpenRepeatUi;
	}

	public void TryJustLoadUi(string ui)
	{
		if (tryjustLoadUi != null)
		{
			tryjustLoadUi(ui);
		}
	}

	public void TryOpen(string ui, object[] objs = null)
	{
		if (tryOpen != null)
		{
			tryOpen(ui, objs);
		}
	}

	public void TryOpenRepeatUi(string ui, object[] objs = null)
	{
		if (tryOpenRepeatUi != null)
		{
			tryOpenRepeatUi(ui, objs);
		}
	}
}

/*
 * Shows one hero as a cell in a scroll list. The cell's Toggle is joined to the parent's
 * ToggleGroup. OnChange reads a C_HeroInFo from GetData, restores the selection when nothing in
 * the group is on and the Id matches UI_Hero.LastSelectId, and reloads the icon and stars only
 * when they differ from the cached values. OnToggleOn plays the click sound and calls the virtual
 * OnToggleValueChanged only on a change from off to on. OnRecycle clears a selected toggle even
 * though the group forbids switching everything off.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UI_Common_HeroItem : HMScrollItem
{

    private Image image_hero_icon;

	protected Image image__nonelabel;
	private Image[] image__starArrary;

	protected Toggle m_toggle;
	private ToggleGroup _toggleGroup;

	protected bool canPlaySound =true;
	/// <summary>
	/// Holds the last value OnToggleOn received, so repeated on-events do not trigger the sound and
	/// callback twice.
	/// </summary>
	private bool _repeat;

	/// <summary>
	/// Both star caches start at -1, so the first data always draws the stars.
	/// </summary>
	private int _laststarShow =-1;
	private int _laststarColour=-1;

	protected C_HeroInFo _InFo;

	private string _lastIconName=string.Empty;

	#region 初始化

	protected override void OnInit()
	{
		base.OnInit();
		image_hero_icon = transform.Find("IconMask/image_hero_icon").GetComponent<Image>();
		image__nonelabel = transform.Find("image__nonelabel").GetComponent<Image>();
		image__starArrary =transform.Find("Stars").GetComponentsInChildren<Image>(true);
		m_toggle = GetComponent<Toggle>();
        m_toggle.onValueChanged.AddListener(OnToggleOn);
	    _toggleGroup = transform.parent.GetComponent<ToggleGroup>();
	    m_toggle.group = _toggleGroup;
	}

	#endregion

	#region 数据更新
	protected override void OnChange()
	{
		base.OnChange();
		_InFo = (C_HeroInFo)GetData();
		if (_InFo == null)
			return;
		// Cleared before the selection below, so setting isOn there counts as a fresh turn-on and
		// does run the callback.
		_repeat = false;
		if (!_toggleGroup.AnyTogglesOn() && UI_Hero.LastSelectId== _InFo.Id)
		{
			m_toggle.isOn = true;
		}
		// The change check compares HeroIcon, but the sprite is loaded from a path built from the
		// hero Id.
		if(!_lastIconName.Equals(_InFo.HeroIcon))
		{
			_lastIconName =_InFo.HeroIcon;
			SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync(GamePathUtil.GetHeroIconPath(_InFo.Id), image_hero_icon);
		}

		// A match on both star count and colour skips the redraw.
		if(  _InFo.HeroStar==_laststarShow && _InFo.HeroColor==_laststarColour)//颜色和星级一样 跳过
			return ;
		_laststarShow= _InFo.HeroStar;
		_laststarColour=_InFo.HeroColor;
		UI_Behaviour_Helper.UpdateStarShow(_InFo.HeroStar, image__starArrary, _InFo.HeroColor);
	}

    public override void OnRecycle()
    {
        base.OnRecycle();
        if (m_toggle.isOn)//先关闭TOGGLE_GROUP   回收时TOGGLE状态为OFF会引发OnToggleOn事件， 上一个物体GRID管理这个TOGGLE选情
        {
            _toggleGroup.allowSwitchOff = true;
            // Turning the toggle off also fires OnToggleOn(false), which clears _repeat for the
            // next data.
            m_toggle.isOn = false;
            _toggleGroup.allowSwitchOff = false;
        }
    }

    #endregion

    protected virtual void OnToggleValueChanged()
	{

	}
    private void OnToggleOn(bool arg)
    {
        // For example, true with _repeat false runs the callback, a second true is ignored, and
        // false clears the flag.
        if (arg && !_repeat)
        {
            if (canPlaySound)
                AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick, false);
            OnToggleValueChanged();
        }
        _repeat = arg;
    }
    public void SetToggleOn()
    {
        m_toggle.isOn = true;
    }
}

/*
 * Switches one Button between an interactive look and a disabled look by swapping its Image sprite
 * and toggling the Button component. Register must run before the other methods, because all of
 * them except IsEnable dereference the stored button.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class Tool_UIButtonController	{

	private Button m_button;

	/// <summary>
	/// The normal sprite is cached only at the first Register with a non-null button and kept
	/// through later registrations, so SetEnable always restores that first sprite.
	/// </summary>
	private Sprite _Sprite{get;set;}

	public void Register(Button _button)
	{
		m_button = _button;
		if(_Sprite == null && m_button != null)
		{
			_Sprite = m_button.GetComponent<Image>().sprite;
		}
	}
	public void SetDisable()
	{
		if (!m_button.gameObject.activeSelf)
		{
			m_button.gameObject.SetActive(true);
		}
		m_button.GetComponent<Image>().sprite = m_button.spriteState.disabledSprite ;
		m_button.enabled = false;
	}
	public void SetEnable()
	{
		if (!m_button.gameObject.activeSelf)
		{
			m_button.gameObject.SetActive(true);
		}
		m_button.GetComponent<Image>().sprite = _Sprite ;
		m_button.enabled = true;
	}
	public void Set__IsEnable(bool arg)
	{
		if (!m_button.gameObject.activeSelf)
		{
			m_button.gameObject.SetActive(arg);
		}
		m_button.enabled = arg;
		if(arg)
		{
			m_button.GetComponent<Image>().sprite = _Sprite ;
		}
		else
		{
			m_button.GetComponent<Image>().sprite = m_button.spriteState.disabledSprite ;
		}
	}


	public void SetActivity(bool arg)
	{
		m_button.gameObject.SetActive(arg);
	}

	public bool IsEnable()
	{
		return m_button == null? false:m_button.enabled;
	}
}

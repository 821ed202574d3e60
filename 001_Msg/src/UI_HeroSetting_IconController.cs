/*
 * Shows one hero's icon as a toggle and reports that hero to the UI_Setting given through
 * Set__UIHeroSetting when the toggle turns on. OnOpenWindow takes a C_HeroInFo as its first
 * argument. With no arguments it dims the frame and hides the icon. For the same hero id as last
 * time it keeps the loaded sprite. Set__UIHeroSetting must be called before the toggle can turn
 * on, because the change handler calls into that reference.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DarkTonic.MasterAudio;
using DataTable;

public class UI_HeroSetting_IconController : UI_Behaviour
{

    private Image image_frame;

    private Image image__hero_icon;

	public Toggle m_toggle;


    private C_HeroInFo cache_Heroinfo;

    private UI_Setting _uiHeroSetting;

    /// <summary>
    /// Holds the last value the toggle handler saw, so a repeated on-event does not notify again
    /// while the toggle is already on.
    /// </summary>
    private bool isRepeat = false;

    public void Set__UIHeroSetting(UI_Setting UiHeroSetting)
    {
        _uiHeroSetting = UiHeroSetting;
    }

    protected override void OnInitWindow()
    {
        image__hero_icon = transform.Find ("IconMask/image__hero_icon").GetComponent<Image> ();
        image_frame = transform.Find("HeroFrame").GetComponent<Image>();

        m_toggle = GetComponent<Toggle>();

        m_toggle.onValueChanged.AddListener(OnToggleValueChanged);
    }


    protected override void OnOpenWindow(params object[] objects)
    {
        if (objects == null || objects.Length <= 0)
        {
            Reset();
            return;
        }

        C_HeroInFo heroInFo = objects[0] as C_HeroInFo;
        if (heroInFo != null)
        {
            canPlaySound = true;
            isRepeat = false;
         
            // For the same hero id the sprite is not reloaded; only the frame is refreshed.
            if (cache_Heroinfo != null && cache_Heroinfo.Id == heroInFo.Id)
            {           
                UpdateImageFrame(true);
                return;
            }
          
            cache_Heroinfo = heroInFo;

            image__hero_icon.sprite = ResMan.Instance.LoadSprite("Icon/HeroIcon/"+heroInFo.HeroIcon);    
            UpdateImageFrame(true);
        }
    }

    private void UpdateImageFrame(bool isactivity)
    {
        canPlaySound = true;
        if (image_frame != null)
        {
            image__hero_icon.enabled = isactivity;
            // An active slot gets full alpha and an empty one gets 0.4 alpha. If the frame was not
            // found, the icon is not touched either.
            image_frame.color = isactivity ? new Color(1, 1, 1, 1) : new Color(1, 1, 1, 0.4f);
        }
    }


    private void Reset()
    {
        UpdateImageFrame(false);
    }

	private void OnToggleValueChanged(bool arg0)
	{
        // Example: off to on notifies and sets isRepeat; a second on-event is ignored; going off
        // clears isRepeat, so the next on notifies again.
        if (arg0 && !isRepeat)
        {
            if (canPlaySound)
            {
			    AudioManager.Instance.Play__Sound (MusicEnum.ToggleClick);
            }
            _uiHeroSetting.UpdateCurrentSelectHeroIcon(cache_Heroinfo);
        }
        isRepeat = arg0;
	}

}

/*
 * Drives one hero card in the team screen's scrolling list. OnOpenWindow fills in the icon, level
 * and frame, and then either the stars or an HP bar. Pointer events decide whether a drag scrolls
 * the list or pulls the hero out toward the formation: OnBeginDrag records the start point, OnDrag
 * records the current point, and Update compares the two to fix the drag mode that OnDrag and
 * OnEndDrag act on. SetUiTeam must run before any input, because clicks, drags and presses use the
 * UI_Team, ScrollRect and button transform it stores.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UI_Enum;
using System.Linq;
using DG.Tweening;

public class UI_Team_HeroControllers : UI_Behaviour,IDragHandler,IPointerDownHandler,IPointerUpHandler,IPointerClickHandler,IBeginDragHandler,IEndDragHandler {

	private Image image__hero_icon;
	private Image image__HeroIconFrame;
	private Text text__hero_level;
	private Image image__battlelabel;
	private Image[] StartsImages;
	private Text _textBattlelabeLanguage;
	private Slider m_slider;
	private GameObject StarFrame;

	public UI_Team_OrignInfo OriginInfo;

	/// <summary>
	/// This flag is true from the start of a drag until Update has picked a mode, so the mode is
	/// decided once per drag.
	/// </summary>
	private bool canJudg;
	private Vector2 _beginPoint = new Vector2(0, 0);
	private Vector2 _endPoint = new Vector2(0, 0);
	private Team_ScrollMoveMentEnum _teamScrollMoveMentEnum;
	private ScrollRect _scrollrect;
	private UI_Team _uiTeam;
    private RectTransform button__trans;
    private float _lastClicktime;
    private bool _isDragOperate;

	void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
	{
		// A click is dropped while a drag is in progress, within 0.25 seconds of the last accepted
		// click, or when the hero is dead; an accepted click toggles the hero in or out of the
		// team through UI_Team.
		if(_isDragOperate || Time.time - _lastClicktime < 0.25f || OriginInfo.CHeroInFo.IsDead)
		{
			return;
		}

		_lastClicktime = Time.time;

		_uiTeam.AutoOn_OffArrary(OriginInfo);
	}

	protected override void OnInitWindow ()
	{
        image__hero_icon = transform.Find("button__hero/IconMask/image__hero_icon").GetComponent<Image>();
        image__HeroIconFrame = transform.Find("button__hero/image__iconframe_green").GetComponent<Image>();
		this.image__battlelabel = this.transform.Find("image__battlelabel").GetComponent<Image>();
		this.image__battlelabel.gameObject.SetActive(false);
		this._textBattlelabeLanguage = this.image__battlelabel.transform.Find("text__word").GetComponent<Text>();
		this.text__hero_level  = this.transform.Find("HeroLevelFrame/text__hero_level").GetComponent<Text>();
		this.StartsImages = this.transform.Find("StarFrame").GetComponentsInChildren<Image>(true);
		this.StarFrame = this.transform.Find("StarFrame").gameObject;

		m_slider = this.transform.Find("d_Slider_HP").GetComponent<Slider>();
		m_slider.minValue = 0;

		// When the StarFrame object carries an Image of its own, GetComponentsInChildren lists it
		// first; dropping index 0 leaves only the star icons for UpdateStarShow.
		var temp = StartsImages.ToList();
		temp.RemoveAt(0);
		StartsImages = temp.ToArray();			
	}

	protected override void OnOpenWindow(params object[] objects)
	{
		OriginInfo = objects[0] as UI_Team_OrignInfo;
        // objects[1] must hold a boxed int, because unboxing any other type throws before the null
        // check below.
        UI_Enum.Team_TypeEnum teamTypeEnum = (UI_Enum.Team_TypeEnum)(int)objects[1];


		if(OriginInfo == null)
		{
			return;
		}
		C_HeroInFo chero = OriginInfo.CHeroInFo;


        // Both secret team types show an HP bar instead of stars.
        bool isSecret = teamTypeEnum == Team_TypeEnum.GroupSecret || teamTypeEnum == Team_TypeEnum.SingleSecret;
        bool arg = chero.IsInTeamPositionArrary != 0;
        m_slider.gameObject.SetActive(isSecret);
        StarFrame.SetActive (!isSecret);

        SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync(GamePathUtil.GetHeroIconPath(chero.Id), this.image__hero_icon, null);

		text__hero_level.text = chero.HeroLv.ToString();
		SingletonGeneric<ResMan>.Instance.LoadHeroFrameColor(chero.HeroColor,this.image__HeroIconFrame);
        

        if(isSecret)
        {
			int hp = ClientDateBase.Instance().SecretTable.GetMyHeroHp(chero.Id);
			// The current HP comes from the secret table and the maximum from the hero data.
			SetSlider(hp, (int)chero.Hp);
        }
        else
        {
			UI_Behaviour_Helper.UpdateStarShow(chero.HeroStar, StartsImages,chero.HeroColor);
        }

        // A dead hero in a secret team gets the BattleUI1005 label; every other case uses
        // TeamUI1006.
        string languageKey = isSecret && chero.IsDead ? "BattleUI1005" : "TeamUI1006";
       
		_textBattlelabeLanguage.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(languageKey);
        
		// The label is shown when the hero is on the formation or dead.
		SetArraryConditionShow(arg || chero.IsDead);

	}

    private void SetArraryConditionShow(bool arg)
    {
        if (this.image__battlelabel != null)
        {
            this.image__battlelabel.gameObject.SetActive(true);
            // Visibility is switched by scale while the object itself stays active.
            this.image__battlelabel.transform.localScale = arg ? Vector3.one : Vector3.zero;
        }
    }
    private void SetSlider(int current,int max)
    {
        m_slider.maxValue = max;
        m_slider.value = current;
    }

	public void SetUiTeam(UI_Team uiTeam)
	{
		_uiTeam = uiTeam;

        button__trans = transform.Find("button__hero").GetComponent<RectTransform>();

		// The ScrollRect is taken from the card's grandparent, and drags classified as scrolling
		// are forwarded to it.
		_scrollrect = transform.parent.parent.GetComponent<ScrollRect>();
	}

	private void Update()
	{
		if(canJudg)
		{
			if(_endPoint != Vector2.zero)
			{
				// Worked example with a start point of (100,100): a current point of (105,140)
				// gives dy 40 > 30, so MoveScroll; (130,105) gives dx 30 > 20 and > dy 5, so
				// HeroScrollOut. When both tests pass in the same frame, the second one wins.
				if(Mathf.Abs(_endPoint.y - _beginPoint.y) > 30)
				{
					_teamScrollMoveMentEnum = Team_ScrollMoveMentEnum.MoveScroll;
					canJudg = false;
				}

				if(Mathf.Abs(_endPoint.x - _beginPoint.x) > 20 && Mathf.Abs(_endPoint.x - _beginPoint.x) > Mathf.Abs(_endPoint.y - _beginPoint.y))
				{
					_teamScrollMoveMentEnum = Team_ScrollMoveMentEnum.HeroScrollOut;
					canJudg = false;
				}
			}
		}
	}

    public void OnBeginDrag(PointerEventData eventData)
    {
		// The scroll rect is started on every drag outside the guide, so it can follow if Update
		// later picks MoveScroll.
		if(SingletonGeneric<GuideMan>.Instance.IsTeamGuiding())
		{
			return;
		}

		_isDragOperate = true;
		canJudg = true;
		_beginPoint = eventData.pressPosition;
		_scrollrect.OnBeginDrag(eventData);
    }
	
	public void OnDrag(PointerEventData eventData)
	{
		// A dead hero that is still on the formation cannot be dragged; a dead hero off the
		// formation can.
		if(SingletonGeneric<GuideMan>.Instance.IsTeamGuiding() || (OriginInfo != null && OriginInfo.CHeroInFo.IsDead && !OriginInfo.IsFree))
		{
			return;
		}

		_endPoint = eventData.position;
		if(_teamScrollMoveMentEnum == Team_ScrollMoveMentEnum.MoveScroll)
		{
			_scrollrect.OnDrag(eventData);
		}
		else
		{
			// Any mode other than MoveScroll, including one not yet decided, treats the drag as
			// moving the hero.
			_uiTeam.OnDrag(OriginInfo);
		}
	}

		
    public void OnEndDrag(PointerEventData eventData)
    {
		if(SingletonGeneric<GuideMan>.Instance.IsTeamGuiding() || OriginInfo == null || OriginInfo.CHeroInFo.IsDead)
		{
			_isDragOperate = false;
			return;
		}

		// Only a free hero dragged out sideways is handed to UI_Team as placed from the list, with
		// no source stage slot.
		if(OriginInfo.IsFree && _teamScrollMoveMentEnum == Team_ScrollMoveMentEnum.HeroScrollOut)
		{
			_uiTeam.OnEndDrag(true, OriginInfo, null);
		}else
		if(_teamScrollMoveMentEnum == Team_ScrollMoveMentEnum.MoveScroll)
		{
			_scrollrect.OnEndDrag(eventData);
		}
		// Also reset when the early return is taken, so later clicks are not blocked.
		_isDragOperate = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
		// Press feedback: DOTween shrinks the button slightly over 0.25 seconds, and OnPointerUp
		// returns it to full size.
		button__trans.DOScale(new Vector3(0.85f, 0.86f, 0.85f), 0.25f);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        button__trans.DOScale(Vector3.one, 0.25f);
    }
}

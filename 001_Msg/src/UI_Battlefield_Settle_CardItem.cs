/*
 * Drives one face-down reward card in the battle settlement. A click sends this card's position to
 * UI_Battlefield_Settle_Card.TrySendDrawCardReqToSever and disables the button; DrawCard later
 * plays the flip. The flip is two chained DOTween rotations: the back turns edge-on, OnOpenWindow
 * fills the face with the dropped item, and the face turns from edge-on to flat before the
 * caller's callback runs. Reset restores the face-down pose, which a repeated draw needs because
 * the back's rotation is additive.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Msg;

/// <summary>
/// 翻牌子项的脚本
/// </summary>
public class UI_Battlefield_Settle_CardItem : UI_Behaviour
{
    private RectTransform trans__card_back;
    private RectTransform trans__card_face;
    private Image image__item_icon;
    private Text text__item_num;
    private Text text__item_name;
    private Button m_Button;
    private GameObject itemRoot;
    /// <summary>
    /// Slot index sent with the draw request; it is set only through SetPosition.
    /// </summary>
    private int position;

    /// <summary>
    /// Added to the back's current local rotation rather than reached as an absolute angle, so
    /// Reset must zero the back before another flip.
    /// </summary>
    private Vector3 backtargetRotation = new Vector3(0, 90, -15);
    private Vector3 facetargetRotation = new Vector3(0, 0, 0);
    private float rotationTime = 0.2f;

    public void SetPosition(int _positon)
    {
        this.position = _positon;
    }

    /// <summary>
    /// 设置点击状态
    /// </summary>
    /// <param name="canClick"></param>
    public void SetButtonState(bool canClick)
    {
        // m_Button is assigned only in OnInitWindow, so initialization is requested before the
        // button is touched.
        InitWindow();
        m_Button.enabled = canClick;
    }

    public void Reset()
    {
        ShowCardState(false);

        // The back lies flat and the face stands edge-on at 90 degrees around Y, which is the pose
        // both tweens start from.
        trans__card_back.localRotation = Quaternion.identity;
        trans__card_face.localRotation= Quaternion.Euler(new Vector3(0,90,0));
    }

    /// <summary>
    /// 翻牌
    /// </summary>
    public void DrawCard(Msg.SC_DuplicateExtractAward data, Action drawCardEndCallBack)
    {
        RotateBackCard(() =>
        {
            // With null data the face is never filled or shown, but the animation and the callback
            // still run.
            if(data != null)
                this.OnOpenWindow(data.dropItem.itemDataId, data.dropItem.itemNum);

            // OnOpenWindow leaves the face flat, so it is turned edge-on again here to give the
            // second tween a quarter turn to animate.
            trans__card_face.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
            RotateFaceCard(() =>
            {
                if (drawCardEndCallBack != null)
                {
                    drawCardEndCallBack();
                }
            });
        });
    }

    protected override void OnInitWindow()
    {
        base.OnInitWindow();

        trans__card_back = transform.Find("image__card_back").GetComponent<RectTransform>();
        trans__card_face = transform.Find("image__card_face").GetComponent<RectTransform>();
        image__item_icon = trans__card_face.Find("Item/image__item_icon").GetComponent<Image>();
        text__item_num = trans__card_face.Find("Item/text__item_num").GetComponent<Text>();
        text__item_name = trans__card_face.Find("Item/text__item_name").GetComponent<Text>();

        itemRoot = trans__card_face.transform.Find("Item").gameObject;
        m_Button = GetComponent<Button>();

        Reset();

        UGUI_EventListener.Get(m_Button.gameObject).onClick = Onclick;
    }

    /// <summary>
    /// 显示翻牌
    /// </summary>
    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        // Callers must pass the id and then the count as boxed ints; any other type throws on
        // unboxing.
        int id = (int)objects[0];
        int itemCount = (int)objects[1];

        // A count of zero or less hides the number.
        this.text__item_num.enabled = (itemCount > 0);

        // Ids up to 30 use the coin table and an icon path built from the id, so id 5 loads
        // Sprites/Icon/ItemIcon/Icon5. Larger ids go through the item table.
        if (id <= 30)
        {
            //货币
            ResMan.Instance.LoadSpreiteAsync("Sprites/Icon/ItemIcon/Icon" + id, image__item_icon);
            CoinCVO coinInfo = ResMan.Instance.LoadCSV_coinInFo(id);
            coinInfo.Count = itemCount;
            this.text__item_num.text = itemCount.ToString();

            this.text__item_name.text = ResMan.Instance.LoadCSV_Language(coinInfo.ItemName);
        }
        else
        {
            // 物品
            C_ItemInfo cacheCItemInFo = ResMan.Instance.LoadCSV_ItemInfo(id);
            cacheCItemInFo.Count = itemCount;
            // The texts are filled in the callback passed with the sprite request, not straight
            // away.
            UI_Behaviour_Helper.GetItemInfo__Sprite(cacheCItemInFo, this.image__item_icon, iconName =>
            {
                this.text__item_num.text = itemCount.ToString();
                this.text__item_name.text = cacheCItemInFo.Name;
            });
        }

        // A card that shows its item no longer accepts clicks.
        m_Button.enabled = false;

        trans__card_face.localRotation = Quaternion.Euler(facetargetRotation);
        ShowCardState(true);
    }

    private void Onclick(GameObject go)
    {
        if (go == m_Button.gameObject)
        {
            // Checking enabled and then disabling it means a second click before the reply sends
            // nothing.
            if (m_Button.enabled)
            {
                UI_Battlefield_Settle_Card.TrySendDrawCardReqToSever(this.position);

                m_Button.enabled = false;
            }
        }
    }

    /// <summary>
    /// 是否显示卡牌
    /// </summary>
    /// <param name="isShowItem">默认显示卡背</param>
    private void ShowCardState(bool isShowItem = false)
    {
        itemRoot.SetActive(isShowItem);
        trans__card_back.gameObject.SetActive(!isShowItem);
        trans__card_face.gameObject.SetActive(isShowItem);
    }

    private void RotateBackCard(Action rotateEndCallBack)
    {
        // LocalAxisAdd adds the target to the current angles instead of rotating to them.
        trans__card_back.DORotate(backtargetRotation, rotationTime, RotateMode.LocalAxisAdd).OnComplete(()=> 
        {
            if (rotateEndCallBack != null)
            {
                rotateEndCallBack();
            }
        });
    }

    private void RotateFaceCard(Action rotateEndCallBack)
    {
        // Fast mode turns the face to flat by the shortest path.
        trans__card_face.DORotate(facetargetRotation, rotationTime, RotateMode.Fast).OnComplete(() =>
        {
            if (rotateEndCallBack != null)
            {
                rotateEndCallBack();
            }
        });
    }
}

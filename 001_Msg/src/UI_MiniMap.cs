using UnityEngine;

/// <summary>
/// The main screen's small map: the player's mark follows them over the current map.
/// </summary>
public class UI_MiniMap : UI_Behaviour
{
    private RectTransform image__self;

    protected override void OnInitWindow()
    {
        image__self = transform.Find("image__self").GetComponent<RectTransform>();
    }

    void Update()
    {
        InitWindow();
        if (Session.Self != null)
        {
            image__self.anchoredPosition = ClientSystem.Instance.GetSystem<System_MapTransfer>().GetMiNiMapAnchoredPosition();
        }
    }
}

/*
 * Lists the NPCs of the player's current city, using the human city's table when the map system
 * reports the human map. Rows are made once and reused: each open fills them in table order, hides
 * any left over, and rebuilds npcRowDic so that OnClick can tell an NPC row from the close button,
 * since both share that one handler.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The map of the main city the player is in: a row per NPC of the city, showing its name and
/// function; a click closes the map, walks the player to that NPC and uses it.
/// </summary>
public class UI_CityMap : UI_Behaviour_Language
{
    private Button button__close;
    private Transform grid__npc;
    private List<GameObject> npcRowList = new List<GameObject>();
    private Dictionary<GameObject, int> npcRowDic = new Dictionary<GameObject, int>();

    protected override void OnInitWindow()
    {
        // The base OpenWindow therefore leaves the screen hidden, and OnOpenWindow hands it to
        // ActiveUI_AfterTween once the rows are filled.
        isAutoEnable = false;
        button__close = transform.Find("button__close").GetComponent<Button>();
        grid__npc = transform.Find("NpcList/ScrollRect/Grid_Npc");
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        bool isHumanCity = ClientSystem.Instance.GetSystem<System_MapTransfer>().GetCurrentUiMap() == UiMapEnum.Human;
        Dictionary<int, string> npcDic = SingletonGeneric<ResMan>.Instance.LoadCSV_ScenceNpcInfo__GameMap(isHumanCity, false);
        // This must be cleared on every open because the same row objects come back with new ids,
        // and Add throws on a duplicate key.
        npcRowDic.Clear();
        int index = 0;
        foreach (KeyValuePair<int, string> npc in npcDic)
        {
            if (index >= npcRowList.Count)
            {
                GameObject newRow = SingletonGeneric<ResMan>.Instance.AddUI(UIDefine.UI_CityMap_Npc, grid__npc);
                UGUI_EventListener.Get(newRow).onClick = OnClick;
                npcRowList.Add(newRow);
            }
            GameObject row = npcRowList[index++];
            row.SetActive(true);
            // The first Text under the row, counting inactive ones, gets the NPC name.
            row.GetComponentsInChildren<Text>(true)[0].text = npc.Value;
            npcRowDic.Add(row, npc.Key);
        }
        for (int i = index; i < npcRowList.Count; i++)
        {
            npcRowList[i].SetActive(false);
        }
        Logic_Main.Ui_main.ActiveUI_AfterTween(this);
    }

    private void OnClick(GameObject go)
    {
        int npcId;
        if (go == button__close.gameObject)
        {
            UIManager.Instance.CloseUi<UI_CityMap>();
        }
        else if (npcRowDic.TryGetValue(go, out npcId))
        {
            UIManager.Instance.CloseUi<UI_CityMap>();
            Tool_Npc.GotoAndDoFunction(npcId, npcId + 5);
        }
    }
}

/*
 * Keeps a screen-space name label over a world-space anchor object. SetInfo loads the label
 * prefab, names it after this object, binds it to this object's Tool_Npc with the given prefab
 * name, stores the anchor and places the label once. After that, Update moves the label every
 * frame while syncing is on. Each placement projects the anchor into screen space through the main
 * camera, then maps that point onto the name-label canvas.
 */
using UnityEngine;
using Cross;

public class GameObjectLabel : MonoBehaviour
{
    private GameObject ui_actor_name = null;
    private GameObject dummy = null;
    /// <summary>
    /// Looked up on the first SyncPosition from UIManager's Town name-label layer and reused after
    /// that.
    /// </summary>
    protected GameObject mCanvas_NameLabel;

    /// <summary>
    /// On by default, so the label starts following as soon as SetInfo runs. Setting it false
    /// leaves the label where it was last placed.
    /// </summary>
    private bool syncNameLab = true;

    
    void Start() {
    }

    public GameObject NameLabel {
        get {
            return ui_actor_name;
        }
    }

    void Update()
    {
        if(ui_actor_name != null && syncNameLab)
        {
            SyncPosition();
        }
    }

    public bool SyncNameLab
    {
        get
        {
            return syncNameLab;
        }

        set
        {
            syncNameLab = value;
        }
    }
    
    public void SyncPosition()
    {
        if(Camera.main != null && ui_actor_name != null && syncNameLab)
        {   
            Vector3 screenPos = Camera.main.WorldToScreenPoint(dummy.transform.position);

            Vector3 uiPos = Vector3.zero;
            
            if(mCanvas_NameLabel==null)
                mCanvas_NameLabel = UIManager.Instance.GetNameLable(UINameLableManager.NameLableType.Town);
            // Uses the canvas's own camera, so the label lands where the anchor appears on screen.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(mCanvas_NameLabel.transform as RectTransform, screenPos, mCanvas_NameLabel.GetComponent<Canvas>().worldCamera, out uiPos);

            ui_actor_name.transform.position= new Vector3(uiPos.x, uiPos.y, 0);
        }

    }
    
    public GameObjectLabel SetInfo(GameObject dummy, string labName,string prefabNpcName)
    {
        ui_actor_name = SingletonGeneric<ResMan>.Instance.Load_NameLabel(labName);
        ui_actor_name.name = this.name;
        ui_actor_name.GetComponent<Label_NpcName>().SetPlayer(this.GetComponent<Tool_Npc>(),prefabNpcName);
        this.dummy = dummy;
        SyncPosition();
        return this;
    }
}

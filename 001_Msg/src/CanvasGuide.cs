/*
 * Draws a guide overlay from five child panels: LEFT, RIGHT, TOP, BOTTOM and CENTER. Init caches
 * them and must run before any other method, since every other method reads those cached fields.
 * SetMaskPosition lays the four edge panels around a target. The colour setters tint them black at
 * either 125/255 alpha or fully clear. Clean strips every extra child that was added under the
 * canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasGuide : MonoBehaviour
{
    
    private bool isInit = false;

    private RectTransform left;
    private RectTransform right;
    private RectTransform top;
    private RectTransform bottom;
    private RectTransform center;
	private RectTransform m_rtansform;

    public void Init()
    {
        // Repeat calls return here, so the panels are looked up and hidden only once.
        if (isInit)
        {
            return;
        }
        isInit = true;

        left = transform.Find("LEFT").gameObject.GetComponent<RectTransform>();
        right = transform.Find("RIGHT").gameObject.GetComponent<RectTransform>();
        top = transform.Find("TOP").gameObject.GetComponent<RectTransform>();
        bottom = transform.Find("BOTTOM").gameObject.GetComponent<RectTransform>();
        center = transform.Find("CENTER").gameObject.GetComponent<RectTransform>();

        center.gameObject.SetActive(false);
        left.gameObject.SetActive(false);
        right.gameObject.SetActive(false);
        top.gameObject.SetActive(false);
        bottom.gameObject.SetActive(false);


		// The canvas's own RectTransform is kept as the reference rect that SetMaskPosition passes
		// to GuideMaskHelper.
		m_rtansform = GetComponent<RectTransform>();
    }

    public void ReEnableCanvase()
    {
		// Only the four edge panels come back on; CENTER stays hidden until
		// SetGuideCanvasCenterState(true).
		center.gameObject.SetActive(false);
        left.gameObject.SetActive(true);
        right.gameObject.SetActive(true);
        top.gameObject.SetActive(true);
        bottom.gameObject.SetActive(true);
       
    }
 
    public void SetStartMaskColor(GuideInfo info)
    {  
        // A null info leaves alpha at 0, so all five panels become fully transparent. Mask 1 gives
        // 125/255 (about 0.49). Any other value gives 0.
        float a = 0;
        if(info != null)
            a = 1 == info.Mask ? 125f/255f : 0f;
        Color color = new Color(0, 0, 0, a);
            
        center.gameObject.GetComponent<Image>().color = color;
            
        left.gameObject.GetComponent<Image>().color = color;
        right.gameObject.GetComponent<Image>().color = color;
        top.gameObject.GetComponent<Image>().color = color;
        bottom.gameObject.GetComponent<Image>().color = color;
    }

    public void SetEndTaskColor(GuideInfo info)
    {
        // EndMask -1 or lower leaves the center colour untouched. 0 clears it. Any positive value
        // sets 125/255. Only CENTER is changed.
        if(info != null && -1 < info.EndMask)
        {
            float a = 0 >= info.EndMask ? 0f : 125f/255f;
            Color color = new Color(0, 0, 0, a);
            center.GetComponent<Image>().color = color;
        }
    }

    public void SetGuideCanvasCenterState(bool arg)
    {
        center.gameObject.SetActive(arg);
    }


	public void SetMaskPosition(RectTransform target){
		GuideMaskHelper.Left (m_rtansform,left, target);
		GuideMaskHelper.Right (m_rtansform,right, target);
		GuideMaskHelper.Top (m_rtansform,top, target);
		GuideMaskHelper.Bottom (m_rtansform,bottom, target);
	}

	public void Clean(){
		for (int i = transform.childCount - 1; i >= 0; i--) 
		{
			GameObject go = transform.GetChild(i).gameObject;
			if(go.name != left.name &&
			   go.name != right.name &&
			   go.name != top.name &&
			   go.name != bottom.name &&
			   go.name != center.name
			   &&
			   go.name != "UI_Guide")
			{
				// Destroy takes effect at the end of the frame, so until then the child stays in
				// the hierarchy under this name.
				go.name = "OnDestroying";
				GameObject.Destroy(go);
			}
			else
			{
				// The five panels and any child named UI_Guide are kept but hidden.
				go.SetActive(false);
			}
		}
	}
	

}

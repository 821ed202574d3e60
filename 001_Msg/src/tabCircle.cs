/*
 * Page-indicator dots. tabCircle collects its tabCircleIcon children once, and Setbright opens
 * each one with a dark flag so only the icon at the given index is lit. Get returns an icon's
 * GameObject, or logs and returns null past the end.
 */
using UnityEngine;
using UnityEngine.UI;

public class tabCircle : MonoBehaviour
{
	private tabCircleIcon[] tabCircleIcons;
    private bool isInit = false;
    
    private void Init ()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        tabCircleIcons = GetComponentsInChildren<tabCircleIcon>();
    }

    public void Setbright(int index)
    {
        Init();
	    for(int i=0;i < tabCircleIcons.Length;i++)
	    {
		    // The flag is true, meaning dark, for every icon except index.
		    tabCircleIcons[i].OpenWindow( i != index);
	    }	
    }
	
	public GameObject Get(int index)
	{
		Init();
		if(index >= tabCircleIcons.Length){
            Logger.LogError("Arrary Index Out");
			return null;
		}
		return tabCircleIcons[index].gameObject;
	}
}


public class tabCircleIcon : UI_Behaviour
{
    
    private Image[] m_images;
    
    protected override void OnInitWindow()
    {
        base.OnInitWindow();
        m_images = GetComponentsInChildren<Image>(true);
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        // Child Image 0 is shown when lit and Image 1 when dark, so each icon needs at least two
        // images.
        bool isDark = (bool)objects[0];
        m_images[0].enabled = !isDark;
        m_images[1].enabled = isDark;
    }
}

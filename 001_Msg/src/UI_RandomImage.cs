/*
 * Each time the object is enabled, it picks one of ten loading backgrounds at random and shows it.
 * The chosen name is kept in the static bg_image_name for other code to read.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_RandomImage : UI_Behaviour
{


    private Image image__bg;
    public static string bg_image_name = string.Empty;

    protected override void OnInitWindow()
    {
        image__bg = transform.Find("image__loading").GetComponent<Image>();
    }
    protected override void UI_OnEnable()
    {
        base.UI_OnEnable();

        // InitWindow runs before RandomBG because RandomBG needs image__bg.
        InitWindow();
        RandomBG();

    }
    protected override void OnOpenWindow(params object[] objects)
    {
     
    }

    void RandomBG()
    {
        // The integer Range excludes its upper bound, so the name is one of "1" to "10".
        bg_image_name = UnityEngine.Random.Range(1, 11).ToString();
        image__bg.sprite = SingletonGeneric<LoaderManager>.Instance.LoadLoadingBG(bg_image_name);
       
    }






}

/*
 * Keeps a name-to-Canvas map for screens drawn on an effect canvas and shows or hides each screen
 * by turning on or off the Camera on that canvas's child named "UiEffectCamera". A name must be
 * registered before the open, close or get calls can find its canvas. Unknown names log an error
 * in open and close and return null in get.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICanvasManager
{

    private Dictionary<string, Canvas> _uieffectCanvasDictionary = new Dictionary<string, Canvas>();

    public bool HasRegister(string uiname)
    {

        return _uieffectCanvasDictionary.ContainsKey(uiname);
    }
    public void Registeruieffectcanvase(string uiname, Canvas canvase)
    {
        // A duplicate registration is ignored, so the first canvas stays bound to that name.
        if (_uieffectCanvasDictionary.ContainsKey(uiname))
        {
            return;
        }
        _uieffectCanvasDictionary.Add(uiname,canvase);

    }
    public void OpenUiEffectcanvas(string uiname)
    {
        if (!_uieffectCanvasDictionary.ContainsKey(uiname))
        {
        
            Debug.LogError("【 UIManager 】"+uiname+" is  not Exist In Dictionary");
            return;
        }
        var eff_cabvas = _uieffectCanvasDictionary[uiname];
        var cam = eff_cabvas.transform.Find("UiEffectCamera").GetComponent<Camera>();
        cam.enabled = true;
    }

    public void closeUiEffectcanvas(string uiname)
    {

        if (!_uieffectCanvasDictionary.ContainsKey(uiname))
        {
            Debug.LogError("【 UIManager 】" + uiname + " is not Exist In Dictionary");
            return;
        }

        _uieffectCanvasDictionary[uiname].transform.Find("UiEffectCamera").GetComponent<Camera>().enabled = false;
    }
    public void RemoveuieffectCanvas(string ui)
    {
        if (_uieffectCanvasDictionary.ContainsKey(ui))
        {
            // The canvas is renamed back to "Canvas_UiEffect" before the mapping is dropped, which
            // undoes the per-screen name that UIManager gives a pooled canvas.
            _uieffectCanvasDictionary[ui].name = "Canvas_UiEffect";
            _uieffectCanvasDictionary.Remove(ui);
        }

    }
    public Canvas GetUiEffectcanvas(string uiname)
    {
        if (!_uieffectCanvasDictionary.ContainsKey(uiname))
            return null;
    
        return _uieffectCanvasDictionary[uiname];
    }

}

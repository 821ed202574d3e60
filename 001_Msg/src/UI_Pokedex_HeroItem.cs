/*
 * List item for the hero catalogue: on init it finds the open UI_Pokedex, and each toggle change
 * passes its hero info to UpdateToggleSelectHeroInfo.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Pokedex_HeroItem : UI_Common_HeroItem {

    private UI_Pokedex _uiPokedex;

    protected override void OnInit()
    {
        base.OnInit();
        UI_Pokedex ui = UIManager.Instance.GetUi<UI_Pokedex>() as UI_Pokedex;
        if (ui != null)
        {
            _uiPokedex = ui;
 
        }
    } 
 
    protected override void OnToggleValueChanged()
    {
        base.OnToggleValueChanged();
        if (_uiPokedex != null)
        {
            _uiPokedex.UpdateToggleSelectHeroInfo(_InFo);
        }
    }
}

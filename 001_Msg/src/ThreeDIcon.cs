/*
 * Displays a 3D model for an id, looking it up first in the hero table and otherwise in the
 * monster table. SetData ignores a repeated id. updateDisplay destroys the previous model, then
 * loads the fight prefab. For any show type other than Fight, it loads the panel prefab with the
 * fight prefab parented under it. The result is attached under gameObject__HeroModel. Refresh
 * reloads even when the id is unchanged.
 */
using UnityEngine;

public class ThreeDIcon : HMComponent
{
    [SerializeField]
    private GameObject gameObject__HeroModel;

    [SerializeField]
    private ThreeDType showType = ThreeDType.Fight; 

    GameObject mPrefab_player;
    private int mHeroId = 0;
    Tool_RawImage mTool_RawImage;
    public override void SetData(object _data)
    {
        int id = (int)_data;
        // Skipping an unchanged id avoids destroying and reloading the same model.
        if (mHeroId == id)
        {
            return;
        }
        mHeroId = id;
        updateDisplay();
    }

    void updateDisplay()
    {
        // Clearing first keeps at most one model under the holder.
        clear();
        // An id of zero or less leaves the holder empty.
        if (mHeroId > 0)
        {
            HeroCTable table = SingletonGeneric<LoaderManager>.Instance.GetTable<HeroCTable>();
            if (table.Contains(mHeroId))
            {
                HeroCVO vo = table.Get(mHeroId);
                if (showType == ThreeDType.Fight)
                {
                    mPrefab_player = SingletonGeneric<ResMan>.Instance.LoadFigure_Player(vo.HeroFightPrefab);
                }
                else
                {
                    mPrefab_player = SingletonGeneric<ResMan>.Instance.LoadFigure_Player(vo.HeroPanelPrefab);
					GameObject childVO = SingletonGeneric<ResMan>.Instance.LoadFigure_Player(vo.HeroFightPrefab);
					childVO.SetParent(mPrefab_player, false);
                }
                gameObject__HeroModel.AddChild(mPrefab_player, false);
            }
            else
            {
                // Any positive id that is not in the hero table is looked up as a monster.
                MonsterCTable tableMonster = SingletonGeneric<LoaderManager>.Instance.GetTable<MonsterCTable>();
                MonsterCVO voMonster = tableMonster.Get(mHeroId);
                if (showType == ThreeDType.Fight)
                {
                    mPrefab_player = SingletonGeneric<ResMan>.Instance.LoadFigure_Player(voMonster.HeroFightPrefab);
                }
                else
                {
                    mPrefab_player = SingletonGeneric<ResMan>.Instance.LoadFigure_Player(voMonster.HeroPanelPrefab);
					GameObject childVO = SingletonGeneric<ResMan>.Instance.LoadFigure_Player(voMonster.HeroFightPrefab);
					childVO.SetParent(mPrefab_player, false);
                }
                gameObject__HeroModel.AddChild(mPrefab_player, false);
            }
        }
    }

    void clear()
    {
        if (mPrefab_player != null)
        {
            // Destroying the root also removes the fight model parented under it in panel mode.
            Destroy(mPrefab_player);
            mPrefab_player = null;
        }
    }

    //当技能属性发生改变的时候，需要刷新一下UI
    public void Refresh()
    {
        updateDisplay();
    }
}

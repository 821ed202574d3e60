/*
 * Decides whether an owned hero can be risen in star. The HeroRaise function must be open, the
 * item list must not be null, and every required item must be held in at least its required count.
 * The first coin cost, if set, must also be affordable.
 */
using DataBaseSpace;
public class Controller_Hero_Rising : IbaseHeroController
{

    public bool JudgeCanPromote(C_HeroInFo heroInFo)
    {
        if (!JudgeFunctionCanEnable())
            return false;
        if ((null == heroInFo.RisingStarItemList) || !heroInFo.IsOwned)
            return false;

        for (int i = 0; i < heroInFo.RisingStarItemList.Count; i++)
        {
            BagData _bagData = ClientDateBase.Instance().BagData;
            int _int1 = _bagData.CompareItemIDGetItemCount(heroInFo.RisingStarItemList[i].Key);
            int _int2 = heroInFo.RisingStarItemList[i].Value;
            if (_int1 < _int2)
                return false;
        }

        // A key of -1 means no coin cost is checked. Otherwise the key is passed as the currency
        // type, so a value of 500 needs at least 500 of it.
        if (heroInFo.CoinCost[0].Key != -1)
            return ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(heroInFo.CoinCost[0].Key) >= heroInFo.CoinCost[0].Value;

        return true;
    }

    public bool JudgeFunctionCanEnable()
    {
        return FunctionOpenUtil.CheckFunctionCanOpen("HeroRaise", false);
    }
}

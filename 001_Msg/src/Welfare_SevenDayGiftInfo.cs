/*
 * Wraps the seven-day gift row for the current player's camp.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;

public class Welfare_SevenDayGiftInfo
{
    private Welfare_SevenDayGiftCVO sevenDayGiftCvo;

    public void SetInfo(int id)
    {
        // The id argument is used as the day, paired with the player's camp. When no row matches,
        // the field is null and the getters throw.
        sevenDayGiftCvo = LoaderManager.Instance.GetTable<Welfare_SevenDayGiftCTable>().GetInfoByIdAndCamp(ClientDateBase.Instance().PlayerInfoData.Camp, id);
    }

    public int Id
    {
        get { return sevenDayGiftCvo.id; }
    }

    public List<UI_struct.Map> Reward
    {
        get { return sevenDayGiftCvo._reward; }
    }
}

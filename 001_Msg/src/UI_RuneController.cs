/*
 * Tracks rune and gem slot data for the inlay screen, with no display code. _RunePosDic maps each
 * position from 1 to N to a rune id or to the OPENED or CLOSED value. _hasInlayRuneDic holds only
 * the filled positions and feeds the same-type check. Reset must run before anything else, since
 * every position method checks membership and, for unknown positions, logs and does nothing or
 * reports CLOSED.
 */
using System.Collections.Generic;
using zGame.pb;

/// <summary>
/// 只管理符文数据  不管显示
/// </summary>
public class UI_RuneController
{
    //打开是 -1
    public const int OPENED = -1;
    //关闭 -2
    public const int CLOSED = -2;
    //卸载
    public const int UNLOADALL = -100;
    //符文和宝石分隔符 16,17
    public const int GEMCOUNT = 17;

    private Dictionary<int, int> _hasInlayRuneDic = new Dictionary<int, int>();
    private Dictionary<int, int> _RunePosDic = new Dictionary<int, int>();

    public void Reset(int totalPos)
    {
        _hasInlayRuneDic.Clear();
        _RunePosDic.Clear();
        // For totalPos 3, the keys become 1, 2 and 3, all CLOSED.
        for (int i = 1; i <= totalPos; i++)
        {
            _RunePosDic.Add(i, CLOSED);
        }
    }

    public void Open(int pos)
    {
        if (ContainPos(pos)) _RunePosDic[pos] = OPENED;
    }

    public void Inlay(int runeId, int pos)
    {
        if (ContainPos(pos))
        {
            // Add runs only when the position is empty, so it cannot throw on a duplicate key.
            // When the position is already filled, posHasRune logs it instead.
            if (!posHasRune(pos, true)) _hasInlayRuneDic.Add(pos, runeId);
            _RunePosDic[pos] = runeId;
        }
    }

    public void UnLoad(int pos)
    {
        if (ContainPos(pos))
        {
            // OPENED and CLOSED are both negative, so an empty or locked slot only logs and leaves
            // both dictionaries unchanged.
            if (_RunePosDic[pos] < 0)
            {
                Logger.LogError(string.Format("要卸载的符文位置..  {0}  ..未装载符文", pos)); return;
            }
            if (posHasRune(pos, false)) _hasInlayRuneDic.Remove(pos);
            _RunePosDic[pos] = OPENED;
        }
    }

    public bool IsSameTypeRune(int runeid)
    {
        RuneCVO info = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroRuneInfo(runeid);
        // Runes with RuneType 1 are never blocked. Any other rune is blocked if any inlaid rune,
        // gem or rune, shares its type value.
        if (info.RuneType == 1) return false;
        foreach (var item in _hasInlayRuneDic)
        {
            RuneCVO _info = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroRuneInfo(item.Value);
            if (_info.type == info.type) return true;
        }
        return false;
    }

    public int GetNextFreePosition(int currentPos)
    {
        foreach (var item in _RunePosDic)
        {
            // Returns the first OPENED position found on the same side of GEMCOUNT as currentPos.
            // For example, with currentPos 3 and only position 20 open, the result is -1.
            if (item.Value == OPENED && IsGem(item.Key) == IsGem(currentPos))
            {
                return item.Key;
            }
        }
        return -1;
    }

    private bool posHasRune(int pos, bool wrongResult)
    {
        // wrongResult is the outcome that means the data is inconsistent: already filled for an
        // inlay, empty for an unload. Only that outcome is logged.
        bool result = _hasInlayRuneDic.ContainsKey(pos);
        if (result == wrongResult) Logger.LogError(string.Format("【数据异常 】 {0} ....具体位置 {1} ", wrongResult ? "镶嵌的位置 已经有符文了" : "卸载的位置 没有符文信息", pos));
        return result;
    }

    public bool IsGem(int pos)
    {
        return pos < GEMCOUNT;
    }

    public int GetPosInfo(int pos)
    {
        if (ContainPos(pos))
        {
            return _RunePosDic[pos];
        }
        else
        {
            // Unknown positions read as locked, so callers treat them the same as closed slots.
            return CLOSED;
        }
    }

    private bool ContainPos(int pos)
    {
        bool isContain = _RunePosDic.ContainsKey(pos);
        if (!isContain)
            Logger.LogError(string.Format(" 不存在符文位置 {0} ", pos));
        return isContain;
    }
}

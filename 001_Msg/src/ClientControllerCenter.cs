/*
 * Lazily creates one shared instance, which in turn lazily creates and keeps a single
 * ClientController_Hero. Reset drops the instance, so the next Instance() call starts over with a
 * fresh hero controller.
 */
using UnityEngine;

public class ClientControllerCenter
{
    static ClientControllerCenter _instance = null;
    ClientController_Hero clientControllerHero = null;

    public ClientControllerCenter()
    {

    }
    public static ClientControllerCenter Instance()
    {
        if (_instance == null)
        {
            _instance = new ClientControllerCenter();
        }

        return _instance;
    }
    /// <summary>
    /// 重置
    /// </summary>
    public static void Reset()
    {
        // Only the static reference is cleared. An old instance and its hero controller stay alive
        // wherever callers still hold them.
        _instance = null;
    }
    public ClientController_Hero ClientControllerHero
    {
        get
        {
            if (clientControllerHero == null)
            {
                clientControllerHero = new ClientController_Hero();
            }
            return clientControllerHero;
        }
    }
}

/*
 * Integer event ids for property changes, added entries and removed entries, sent by data tables
 * to their listeners.
 */
using ClientDataModel;
using UnityEngine;

public class DataEvent
{
    public const int Event_ProChange = 1;
    public const int Event_AddChild = 2;
    public const int Event_RemoveChild = 3;
}

/*
 * Integer constants 1 to 13 naming battle goal types for self, enemy or all units; the class holds
 * nothing beyond these values.
 */
using UnityEngine;

public class BattleGoalType : MonoBehaviour
{
    public const int goalType_Own = 1;
    public const int goalType_selfAnyOne = 2;
    public const int goalType_selfAll = 3;
    public const int goalType_enemyForwardOne = 4;
    public const int goalType_enemyForwardAll = 5;
    public const int goalType_enemyBackOne = 6;
    public const int goalType_enemyBackAll = 7;
    public const int goalType_enemyColumn = 8;
    public const int goalType_enemyAll = 9;
    public const int goalType_enemyAnyOne = 10;

    public const int goalType_All = 11;

    public const int goalType_enemyRandom = 12;

    public const int goalType_selfOne = 13;

}

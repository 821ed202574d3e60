/*
 * Empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;

public class UI_Battlefield_AllHeroIcon : MonoBehaviour
{

}

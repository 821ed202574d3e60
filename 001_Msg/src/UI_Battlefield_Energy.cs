/*
 * One energy pip: Awake caches child "1", and setEnergy, called by UI_Battlefield.SetEnergy, shows
 * or hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Battlefield_Energy : MonoBehaviour {

    GameObject energy;

    void Awake()
    {
        energy = transform.Find("1").gameObject;
    }

    public void setEnergy(bool value)
    {
        energy.SetActive(value);
    }
}

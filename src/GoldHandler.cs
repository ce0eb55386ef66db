/*
 * Spending reads the int pref gold and writes it back less that item's price: 250 with a hammer at
 * 100 leaves 150.
 */
using UnityEngine;

public class GoldHandler : MonoBehaviour
{
    public int hammerPrice = 100;
    public int switcherPrice = 50;

    public void DecreaseGoldForHammer()
    {
        PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") - hammerPrice);
    }

    public void DecreaseGoldForSwitcher()
    {
        PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") - switcherPrice);
    }
}

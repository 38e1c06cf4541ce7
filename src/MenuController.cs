using UnityEngine;

/// <summary>
/// The car menu; here it unlocks the chosen car when a rewarded video has been watched.
/// </summary>
public class MenuController : MonoBehaviour
{
    //Instancear esta classe
    private static MenuController instance;

    //Instanceando
    public static MenuController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<MenuController>();
            }
            return instance;
        }
    }

    public void LiberarCarroDpsDoAds()
    {
        // The chosen car is the "carro" pref; its unlock is saved under its index.
        PlayerPrefs.SetInt("carroLiberado_" + PlayerPrefs.GetInt("carro", 0), 1);
    }
}

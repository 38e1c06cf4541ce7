using UnityEngine;

/// <summary>
/// The workshop; its wheel material follows the colour chosen in MudarCoresCarro.
/// </summary>
public class Oficina : MonoBehaviour
{
    //Instancear esta classe
    private static Oficina instance;
    public Material corRodaCarros;

    //Instanceando
    public static Oficina Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<Oficina>();
            }
            return instance;
        }
    }
}

/*
 * Shows or hides the first child of `camMobileDrag`, reached through a lazily found singleton.
 * `Ativar` and `Desativar` throw if `camMobileDrag` has no children. `Awake` also caps the frame
 * rate at 60.
 */
using UnityEngine;

public class AtivarCamOrbitalMobile : MonoBehaviour
{
    //Instancear esta classe
    private static AtivarCamOrbitalMobile instance;
    public GameObject camMobileDrag;

    [HideInInspector] public bool carroDanificado;

    //Instanceando
    public static AtivarCamOrbitalMobile Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<AtivarCamOrbitalMobile>();
            }
            return instance;
        }
    }
    private void Awake()
    {
        Application.targetFrameRate = 60;
    }
    public void Ativar()
    {
        camMobileDrag.transform.GetChild(0).gameObject.SetActive(true);
    }

    public void Desativar()
    {
        camMobileDrag.transform.GetChild(0).gameObject.SetActive(false);
    }
}

/*
 * Paints the car body, wheels or glass with one of a set palette of colours and saves the choice
 * under each material's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class MudarCoresCarro : MonoBehaviour
{
    public Color[] cores;
    public GameObject[] bntCores;

    void Start()
    {
        for (int x = 0; x < cores.Length; x++)
        {
            // The button shows the palette colour before its alpha is forced to 1. The car
            // therefore always gets an opaque colour, while the button keeps its original alpha.
            bntCores[x].GetComponent<Image>().color = cores[x];
            cores[x].a = 1;

        }
    }

    public void MudarCorCarro(int numCor)
    {
        Carro.Instance.corCarro.color = cores[numCor];
        RCC_PlayerPrefsX.SetColor(Carro.Instance.corCarro.name, cores[numCor]);
    }

    public void MudarCorRoda(int numCor)
    {
        Carro.Instance.corRoda.color = cores[numCor];
        RCC_PlayerPrefsX.SetColor(Carro.Instance.corRoda.name, cores[numCor]);
        // The workshop's wheel material is also changed, so the wheel colour shows there too. Only
        // the car's own wheel material is saved.
        Oficina.Instance.corRodaCarros.color = cores[numCor];
    }
    public void MudarCorVidro(int numCor)
    {
        Carro.Instance.corVidro.color = cores[numCor];
        // This sets alpha to 1. IntensidadeCorVidros.Update then reapplies the slider's alpha.
        RCC_PlayerPrefsX.SetColor(Carro.Instance.corVidro.name, cores[numCor]);
    }
}

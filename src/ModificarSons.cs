/*
 * Swaps the texture on one speaker material, saving the chosen index, and shows each texture on a
 * matching button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModificarSons : MonoBehaviour
{

    public Material matSom;
    public Texture[] texturas;
    public RawImage[] fundoBotoes;

    public void MudarCorMaterial(int numCor)
    {

        matSom.SetTexture("_MainTex", texturas[numCor]);
        // The key uses the same texturaSom_ prefix that GameController.CarregarTexturaSom reads.
        PlayerPrefs.SetInt("texturaSom_" + matSom.name, numCor);
    }

    void Start()
    {
        // fundoBotoes must have at least as many entries as texturas.
        for (int x = 0; x <= texturas.Length - 1; x++)
        {
            fundoBotoes[x].texture = texturas[x];
        }
    }
}

/*
 * Toggles a set of car-function objects and a music object with one button, swapping the button
 * sprite to match. `funcCarro` being true means the functions are currently off, so the first
 * press turns everything on.
 */
using UnityEngine;
using UnityEngine.UI;

public class FuncaoCarroUI : MonoBehaviour
{
    public Button bntFuncaoCarro;
    public Sprite funcaoCarroOn;
    public Sprite funcaoCarroOff;
    public GameObject[] objsFuncaoCarro;
    public GameObject music;
    bool funcCarro;
    // Start is called before the first frame update
    void Start()
    {
        // Set here rather than at declaration, so every Start returns the toggle to off regardless
        // of the objects' actual active state.
        funcCarro = true;
    }

    public void FuncaoCarro()
    {
        if (funcCarro)
        {
            funcCarro = false;
            // The On sprite is shown while the functions are active, and the Off sprite while they
            // are hidden.
            bntFuncaoCarro.image.sprite = funcaoCarroOn;
            foreach (GameObject objFuncaoCarro in objsFuncaoCarro)
            {
                objFuncaoCarro.SetActive(true);
            }
            music.SetActive(true);
        }
        else
        {
            funcCarro = true;
            bntFuncaoCarro.image.sprite = funcaoCarroOff;
            music.SetActive(false);
            foreach (GameObject objFuncaoCarro in objsFuncaoCarro)
            {
                objFuncaoCarro.SetActive(false);
            }
            music.SetActive(false);
        }
    }
}

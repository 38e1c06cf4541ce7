/*
 * Toggles the trunk of whichever car is showing. It walks the `carros` animators and acts only on
 * the first one active in the hierarchy. It flips that animator's "PortaMalaAberto" bool and tells
 * `Carro.Instance` to change the sound: `AbafarSom` on closing, `DesabafarSom` on opening.
 */
using UnityEngine;

public class AbrirPortaMalas : MonoBehaviour
{
    public Animator[] carros;
    // Start is called before the first frame update
    void Start()
    {
       
    }
    public void PortaMala()
    {
        for (int x = 0; x <= (carros.Length - 1); x++)
        {
            if (carros[x].gameObject.activeInHierarchy)
            {
                Animator anima = carros[x];
                if (anima.GetBool("PortaMalaAberto"))
                {
                    anima.SetBool("PortaMalaAberto", false);
                    Carro.Instance.AbafarSom();
                    // Only the first active car is toggled; any later active entries in the array
                    // are left as they are.
                    break;
                }
                else
                {
                    anima.SetBool("PortaMalaAberto", true);
                    Carro.Instance.DesabafarSom();
                    break;
                }
            }
        }
    }
}

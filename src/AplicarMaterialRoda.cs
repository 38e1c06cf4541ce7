/*
 * On Start, finds this object's renderer material whose runtime name is "1corRoda (Instance)" and
 * copies the wheel colour from `Carro.Instance.corRoda` into it. Reading `renderer.materials`
 * yields per-renderer instances, which is why the name carries the " (Instance)" suffix.
 */
using UnityEngine;

public class AplicarMaterialRoda : MonoBehaviour
{
    Renderer ren;
    public Material corRoda;
    // Start is called before the first frame update
    void Start()
    {
        ren = gameObject.GetComponent<Renderer>();

        for (int x = 0; x <= (ren.materials.Length - 1); x++)
        {
            if (ren.materials[x].name == "1corRoda (Instance)")
            {
                ren.materials[x].color = Carro.Instance.corRoda.color;
                break;
            }
        }

    }
}

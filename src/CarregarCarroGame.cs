/*
 * In `Awake`, deactivates every car and activates the one whose index is saved under the "carro"
 * key, defaulting to 0. An out-of-range index throws.
 */
using UnityEngine;

public class CarregarCarroGame : MonoBehaviour
{
    public GameObject[] carros;
    void Awake()
    {
        for (int x = 0; x <= (carros.Length - 1); x++)
        {
            carros[x].SetActive(false);
        }

        carros[PlayerPrefs.GetInt("carro", 0)].SetActive(true);
    }

    void Start()
    {
        
    }
}

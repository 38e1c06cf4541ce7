/*
 * Lets a slider set the alpha of the car's glass colour and saves the result. Update puts the
 * slider alpha back on whenever another script replaces the glass colour.
 */
using UnityEngine;
using UnityEngine.UI;


public class IntensidadeCorVidros : MonoBehaviour
{
    public Slider slider;    
    public Material matVidro;
    public Color cor;
    public float valor;
    float maxValor;
    

    void Start()
    {
        // Starts the slider at the glass colour's current alpha so the first comparison in Update
        // matches the car.
        slider.value = Carro.Instance.corVidro.color.a; 
    }

    void Update()
    {
        // The check compares all four channels, so after one reapply the colours match and later
        // frames write nothing. Changes made here are not saved; only AtualizarValor saves.
        if (Carro.Instance.corVidro.color != cor)
        {
            valor = slider.value;
            cor = Carro.Instance.corVidro.color;
            cor.a = valor;
            Carro.Instance.corVidro.color = cor;
        }
    }

    public void AtualizarValor()
    {        
        valor = slider.value;
        cor = Carro.Instance.corVidro.color;
        cor.a = valor;
        Carro.Instance.corVidro.color = cor;
        // Saves the full colour, and the alpha again as its own key, both named after the
        // material.
        RCC_PlayerPrefsX.SetColor(Carro.Instance.corVidro.name, cor);
        PlayerPrefs.SetFloat("alfa_" + Carro.Instance.corVidro.name, valor);
    }

}

using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Muffles the car's sound through the low-pass cutoff of the mixer: 500 muffled, 5000 open.
/// </summary>
public class MixerControllerSOM : MonoBehaviour
{
    //Instancear esta classe
    private static MixerControllerSOM instance;
    public AudioMixer mixer;

    //Instanceando
    public static MixerControllerSOM Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<MixerControllerSOM>();
            }
            return instance;
        }
    }

    public void Abafado(float frequencia)
    {
        // The cutoff is the mixer's exposed "Lowpass" parameter, in Hz.
        mixer.SetFloat("Lowpass", frequencia);
    }
}

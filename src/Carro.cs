/*
 * Sets up the active car from saved preferences and exposes its controls. `Start` loads the
 * suspension distances and the body, wheel and glass colours. It also sets the muffle level by
 * whether the car has a trunk and reselects the saved wheel and sound. `EscolherRoda` and
 * `EscolherSom` switch on one child by index and persist the choice per `nomeCarro`. The other
 * methods forward UI actions to this car's animators, mixer, driver model and RCC camera.
 * `Instance` returns the first active `Carro` found, so only one should be active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Carro : MonoBehaviour
{
    //Instancear esta classe
    private static Carro instance;
    public bool carregarStats = true;
    public RCC_CarControllerV3 rccCarScript;
    public Animator carro;
    public GameObject carroRCC;
    public GameObject playerDentroCarro;
    public GameObject volante;
    public Animator animaPlayerCarro;
    public string nomeCarro;
    public bool temPortaMala;
    [HideInInspector] public int qtdGasolinaAtual;
    [HideInInspector] public int qtsRodasCarro;

    public Material corCarro;
    public Material corRoda;
    public Material corVidro;
    Color cor;
    //Sons
    public GameObject sons;
    [HideInInspector] public int qtdSons;

    //Rodas
    public GameObject FL;
    public GameObject FR;
    public GameObject RL;
    public GameObject RR;

    //Instanceando
    public static Carro Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<Carro>();
            }
            return instance;
        }
    }
   void Start()
    {
        // Saved suspension distances are keyed by the RCC car object's name; with nothing saved,
        // the current front-left or rear-left collider distance is reapplied, leaving the car
        // unchanged.
        RCC_Customization.SetFrontSuspensionsDistances(rccCarScript, PlayerPrefs.GetFloat(rccCarScript.transform.name + "_FrontSuspensionsDistance", rccCarScript.FrontLeftWheelCollider.wheelCollider.suspensionDistance));

        RCC_Customization.SetRearSuspensionsDistances(rccCarScript, PlayerPrefs.GetFloat(rccCarScript.transform.name + "_RearSuspensionsDistance", rccCarScript.RearLeftWheelCollider.wheelCollider.suspensionDistance));

        // Starts muffled: `Abafado` gets 500 for a car with a trunk, 5000 without, the same values
        // `AbafarSom` uses.
        if (temPortaMala)
        {
            MixerControllerSOM.Instance.Abafado(500f);
        }
        else
        {
            MixerControllerSOM.Instance.Abafado(5000f);
        }

        // These materials are shared assets, so setting `.color` changes every renderer using
        // them, including the wheel colour that `AplicarMaterialRoda` reads.
        corCarro.color = RCC_PlayerPrefsX.GetColor(corCarro.name, corCarro.color);
        corRoda.color = RCC_PlayerPrefsX.GetColor(corRoda.name, corRoda.color);
        corVidro.color = RCC_PlayerPrefsX.GetColor(corVidro.name, corVidro.color);
        cor = corVidro.color;
        // The glass alpha is stored separately under "alfa_" plus the material name; with no saved
        // value `GetFloat` returns 0, so the glass becomes fully transparent in its colour's
        // alpha.
        cor.a = PlayerPrefs.GetFloat("alfa_" + corVidro.name);
        corVidro.color = cor;

        volante.SetActive(true);

        // The saved index must be below the number of children of FL; the default 0 needs at least
        // one wheel child.
        EscolherRoda(PlayerPrefs.GetInt("roda_" + nomeCarro, 0));

        qtsRodasCarro = FL.transform.childCount;
        qtdSons = sons.transform.childCount;

        EscolherSom(PlayerPrefs.GetInt("som_" + nomeCarro, 0));
    }

   
    /// <summary>
    /// With a trunk the mixer gets 500, otherwise 5000.
    /// </summary>
    public void AbafarSom()
    {
        if(temPortaMala)
        {
            MixerControllerSOM.Instance.Abafado(500f);
        }
        if (!temPortaMala)
        {
            MixerControllerSOM.Instance.Abafado(5000f);
        }
    }

    /// <summary>
    /// Passes 5000 to the mixer in both the trunk and no-trunk cases.
    /// </summary>
    public void DesabafarSom()
    {
        if (temPortaMala)
        {
            MixerControllerSOM.Instance.Abafado(5000f);

        }
        if (!temPortaMala)
        {
            MixerControllerSOM.Instance.Abafado(5000f);
        }
    }
    public void AbrirPortaMala()
    {
        carro.SetTrigger("mala");
    }

    public void AbrirFecharPorta()
    {
        carro.SetTrigger("porta");
    }

    /// <summary>
    /// The steering wheel on the car body is hidden while the driver model is shown, and restored
    /// when the driver model is hidden.
    /// </summary>
    public void AtivarPlayerDentroCarro()
    {
        playerDentroCarro.SetActive(true);
        volante.SetActive(false);
    }

    public void DesativarPlayerDentroCarro()
    {
        playerDentroCarro.SetActive(false);
        volante.SetActive(true);
    }

    public void EsconderCabeca()
    {
        animaPlayerCarro.SetBool("esconderCabeca", true);
    }

    public void MostrarCabeca()
    {
        animaPlayerCarro.SetBool("esconderCabeca", false);
    }

    public void SetTargetCamera()
    {
        FindObjectOfType<RCC_Camera>().SetTarget(carroRCC);
    }
    //Escolher roda
    public void EscolherRoda(int roda)
    {
        // FR, RL and RR are indexed with FL's child count, so each must have at least as many
        // children as FL; e.g. FL with 4 wheels and RR with 3 throws at x = 3.
        for(int x= 0; x <= (FL.transform.childCount - 1); x++)
        {
            FL.transform.GetChild(x).gameObject.SetActive(false);
            FR.transform.GetChild(x).gameObject.SetActive(false);
            RL.transform.GetChild(x).gameObject.SetActive(false);
            RR.transform.GetChild(x).gameObject.SetActive(false);
        }
        FL.transform.GetChild(roda).gameObject.SetActive(true);
        FR.transform.GetChild(roda).gameObject.SetActive(true);
        RL.transform.GetChild(roda).gameObject.SetActive(true);
        RR.transform.GetChild(roda).gameObject.SetActive(true);

        //Salvar que a roda do carro foi escolhida
        PlayerPrefs.SetInt("roda_" + nomeCarro, roda);
    }
    //Escolher som do carro
    public void EscolherSom(int numSom)
    {
        // Deactivates every sound child, then activates only `numSom`, which must be below the
        // child count.
        for (int x = 0; x <= (sons.transform.childCount - 1); x++)
        {
            sons.transform.GetChild(x).gameObject.SetActive(false);
        }
        sons.transform.GetChild(numSom).gameObject.SetActive(true);
        //Salvar que o som foi escolhido
        PlayerPrefs.SetInt("som_" + nomeCarro, numSom);
    }
}

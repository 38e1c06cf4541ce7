/*
 * Runs the driving scene's enter-and-exit flow for the car and the settings buttons around it.
 * EntrarCarro places the player at the outside point, then after 1.5 s Update eases them toward
 * the inside point until DentroCarro hands control to the car. SairCarro reverses this: it snaps
 * the player inside, then after 0.5 s eases them outward until ForaCarro restores the player's
 * physics and camera. The entrando and saindo flags, set by the delayed setentrar and setsair
 * calls, are the only state that tells Update which way to move. The other public methods switch
 * driving behaviour, the mobile control scheme, tree detail and saved speaker textures, and update
 * the matching labels.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameController : MonoBehaviour
{
    /// <summary>
    /// Cached by the Instance getter; it stays null until the first access.
    /// </summary>
    private static GameController instance;

    public GameObject bntModoNormal;
    public GameObject bntModoSlider;
    public Text bntAcelerador1;
    public Text bntAcelerador2;
    public Text bntSimulador;
    public Text bntDrift;
    /// <summary>
    /// Holds the name of the behaviour set in Start, but none of these methods reads or writes it.
    /// </summary>
    private string selectedBehaviorIndex = "Simulator";
    /// <summary>
    /// Fraction per second used by the Lerp calls in Update, so the player covers about vel *
    /// deltaTime of the remaining gap each frame.
    /// </summary>
    private float vel = 1.2f;

    public GameObject arvoresHigh;
    public GameObject arvoresLow;
    public Camera cam;

    public Text setas;
    public Text volante;
    public Text acelerometro;
    public Text Joystick;

    public Texture[] texturas;
    public Material corCaixa;
    public Material corCorneta;
    public Material corTwister;
    public Material corFundoAltoFalante;

    public GameObject canvasPlayer;
    public GameObject canvasCarro;

    public GameObject cameraCarro;
    public GameObject cameraPersonagem;

    public GameObject BotaoSair;

    Animator AnimPlayer;

    [Header("Objetos que não precisa linkar")]
    public GameObject Shadow;
    public GameObject carro;
    public GameObject player;
    public Transform posPlayer;
    public Transform posPlayerDentro;
    /// <summary>
    /// Set by setentrar; while it is true, Update pulls the player toward posPlayerDentro.
    /// </summary>
    private bool entrando;
    /// <summary>
    /// Set by setsair; while it is true, Update pulls the player toward posPlayer.
    /// </summary>
    private bool saindo;
    private bool DentroFora;

    public static GameController Instance
    {
        get
        {
            // The first access searches the scene; later accesses return the stored reference
            // until that object is destroyed.
            if (instance == null)
            {
                instance = FindObjectOfType<GameController>();
            }
            return instance;
        }
    }

    void Start()
    {
        // Set your initial behavior to "Sim"
        RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Simulator;
        // Set initial via color    
        bntSimulador.color = Color.white;
        bntDrift.color = Color.gray;
        
        
        bntAcelerador1.color = Color.white;
        setas.color = Color.white;
        // GetInt returns 0 for an unsaved key, so a new install gets the low trees. Levels 0 to 2
        // use the low set and 3 to 4 the high set. Any other value leaves both objects as they are
        // in the scene.
        switch (PlayerPrefs.GetInt("Qualidade"))
        {
            case 0:
                arvoresHigh.SetActive(false);
                arvoresLow.SetActive(true);
                break;
            case 1:
                arvoresHigh.SetActive(false);
                arvoresLow.SetActive(true);
                break;
            case 2:
                arvoresHigh.SetActive(false);
                arvoresLow.SetActive(true);
                break;
            case 3:
                arvoresHigh.SetActive(true);
                arvoresLow.SetActive(false);
                break;
            case 4:
                arvoresHigh.SetActive(true);
                arvoresLow.SetActive(false);
                break;
        }
        entrando = false;
        saindo = false;
        DentroFora = false;
        // The car UI stays hidden and the car refuses input until the player has finished getting
        // in.
        canvasCarro.SetActive(false);

        // These lookups need objects tagged Car and Player and objects named PosPlayer and
        // PosPlayerDentro. If any is missing, the following dereference throws and the rest of
        // Start does not run.
        carro = GameObject.FindGameObjectWithTag("Car");
        posPlayer = GameObject.Find("PosPlayer").transform;
        posPlayerDentro = GameObject.Find("PosPlayerDentro").transform;
        carro.GetComponent<RCC_CarControllerV3>().canControl = false;

        player = GameObject.FindGameObjectWithTag("Player");
        AnimPlayer = player.GetComponent<Animator>();
    }
    void Update()
    {
        // Checked every frame, so the exit button shows only while the car is almost stopped,
        // below 0.1 in RCC speed units.
        if (carro.GetComponent<RCC_CarControllerV3>().speed < .1f)
        {
            BotaoSair.SetActive(true);
        }
        else
        {
            BotaoSair.SetActive(false);
        } 
        
        if (entrando == true)
        {
            // Lerp with a fixed fraction closes a share of the remaining gap, so the player only
            // approaches the target. For example, at 60 fps it moves 1.2 / 60 = 2% of the gap per
            // frame. Movement stops only when DentroCarro clears entrando.
            player.transform.position = Vector3.Lerp(player.transform.position, posPlayerDentro.position, vel * Time.deltaTime);
            player.transform.rotation = Quaternion.Lerp(player.transform.rotation, posPlayerDentro.rotation, vel * Time.deltaTime);
        }

        if (saindo == true)
        {
            // Eases the player out the same way. ForaCarro clears saindo and snaps the player to
            // the exact point.
            player.transform.position = Vector3.Lerp(player.transform.position, posPlayer.position, vel * Time.deltaTime);
            player.transform.rotation = Quaternion.Lerp(player.transform.rotation, posPlayer.rotation, vel * Time.deltaTime);
        }
    }

    public void EntrarCarro()
    {
        
        // The car and both points are looked up again on every call, so the car currently tagged
        // Car is the one used.
        carro = GameObject.FindGameObjectWithTag("Car");
        posPlayer = GameObject.Find("PosPlayer").transform;
        posPlayerDentro = GameObject.Find("PosPlayerDentro").transform;
        cameraCarro.SetActive(true);
        Shadow = GameObject.Find("CastShadowCharacter");
        Shadow.GetComponent<Projector>().enabled = false;
        FindObjectOfType<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TPS;
        Carro.Instance.MostrarCabeca();
        Carro.Instance.SetTargetCamera();
        canvasCarro.SetActive(true);
        CameraPrint.Instance.DesativarBotoesAoEntrarNoCarro();


        AnimPlayer.SetTrigger("Enter_Exit");
        canvasPlayer.SetActive(false);
        // The player is made kinematic and its collider is switched off so the Lerp in Update can
        // carry it through the car body without physics pushing back.
        player.GetComponent<Rigidbody>().useGravity = false;
        player.GetComponent<Rigidbody>().isKinematic = true;
        player.GetComponent<CapsuleCollider>().enabled = false;
        player.transform.position = posPlayer.position;
        player.transform.rotation = posPlayer.rotation;
        // The string must match the method name exactly, or Unity logs an error and the player
        // never starts moving inside. The 1.5 s delay lets the Enter_Exit animation play before
        // the movement starts.
        Invoke("setentrar", 1.5f);
    }


    public void SairCarro()
    {
        canvasCarro.SetActive(false);
        carro = GameObject.FindGameObjectWithTag("Car");
        // Input is cut first so the car cannot be driven while the player is leaving.
        carro.GetComponent<RCC_CarControllerV3>().canControl = false;
        posPlayer = GameObject.Find("PosPlayer").transform;
        posPlayerDentro = GameObject.Find("PosPlayerDentro").transform;

        // Shows the player's body mesh again. DentroCarro hid it once the player was seated.
        player.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled = true;

        AnimPlayer.SetTrigger("Enter_Exit");
        player.transform.position = posPlayerDentro.position;
        player.transform.rotation = posPlayerDentro.rotation;
        // The 0.5 s delay lets the exit animation start before setsair begins moving the player
        // outward.
        Invoke("setsair", 0.5f);      

        Carro.Instance.DesativarPlayerDentroCarro();
    }

    public void ForaCarro()
    {
        
        cameraCarro.SetActive(false);
        Shadow = GameObject.Find("CastShadowCharacter");
        Shadow.GetComponent<Projector>().enabled = true;
        // Stops the outward Lerp so Update no longer moves the player, now that physics is about
        // to take over.
        saindo = false;
        canvasPlayer.SetActive(true);
        player.transform.position = posPlayer.position;
        player.transform.rotation = posPlayer.rotation;
        player.GetComponent<ThirdPersonInput>().ResetarPHY();

        player.GetComponent<Rigidbody>().useGravity = true;
        player.GetComponent<Rigidbody>().isKinematic = false;
        player.GetComponent<CapsuleCollider>().enabled = true;
        // Keeps the pitch and roll but forces the yaw to 180 degrees, replacing the yaw copied
        // from posPlayer a few lines above.
        player.transform.rotation = Quaternion.Euler(player.transform.eulerAngles.x, 180, player.transform.eulerAngles.z);
    }
    

    /// <summary>
    /// Started by Invoke from EntrarCarro. Clearing saindo keeps the two Lerps from pulling against
    /// each other.
    /// </summary>
    void setentrar()
    {
        entrando = true;
        saindo = false;
    }
    void setsair()
    {
        saindo = true;
        entrando = false;
    }

    public void OpenCloseDoor()
    {
        Carro.Instance.AbrirFecharPorta();        
    }
    public void DentroCarro()
    {
        // Ends the inward Lerp started by setentrar. The player then stays where the easing left
        // them.
        entrando = false;
        CameraPrint.Instance.AtivarBotoesAoEntrar();
        carro.GetComponent<RCC_CarControllerV3>().canControl = true;
        player.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled = false;

        Carro.Instance.AtivarPlayerDentroCarro();
        SuspensaoAr.Instance.ChamarDesligarSomSupensao();
    }

    public void ModoNormal()
    {
        bntModoNormal.SetActive(true);
        bntModoSlider.SetActive(false);
        bntAcelerador1.color = Color.white;
        bntAcelerador2.color = Color.gray;
    }

    public void ModoSlider()
    {
        bntModoNormal.SetActive(false);
        bntModoSlider.SetActive(true);
        bntAcelerador1.color = Color.gray;
        bntAcelerador2.color = Color.white;
    }

    public void BehaviorSimulador()
    {
        // Set your initial behavior to "Sim"
        RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Simulator;
        
        // Set initial via color       
        bntSimulador.color = Color.white;
        bntDrift.color = Color.gray;

    }
    public void BehaviorDrift()
    {
        RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Drift;
        
        bntSimulador.color = Color.gray;
        bntDrift.color = Color.white;
    }

    public void DesabilitarArovres()
    {
        // Uses the same level mapping as Start, so a changed Qualidade setting can be applied
        // without reloading the scene.
        switch (PlayerPrefs.GetInt("Qualidade"))
        {
            case 0:
                arvoresHigh.SetActive(false);
                arvoresLow.SetActive(true);                
                break;
            case 1:
                arvoresHigh.SetActive(false);
                arvoresLow.SetActive(true);
                break;
            case 2:
                arvoresHigh.SetActive(false);
                arvoresLow.SetActive(true);
                break;
            case 3:
                arvoresHigh.SetActive(true);
                arvoresLow.SetActive(false);
                break;
            case 4:
                arvoresHigh.SetActive(true);
                arvoresLow.SetActive(false);
                break;
        }
    }
    public void AbrirPortaMala()
    {
        Carro.Instance.AbrirPortaMala();
    }

    public void SetMobileController(int index)
    {
        // Index 0 is touch arrows, 1 is gyro, 2 is steering wheel and 3 is joystick. The chosen
        // label is shown in white and the rest in grey. Any other index changes nothing.
        switch (index)
        {
            case 0:
                RCC.SetMobileController(RCC_Settings.MobileController.TouchScreen);
                setas.color = Color.white;
                volante.color = Color.gray;
                acelerometro.color = Color.gray;
                Joystick.color = Color.gray;
                break;
            case 1:
                RCC.SetMobileController(RCC_Settings.MobileController.Gyro);
                setas.color = Color.gray;
                volante.color = Color.gray;
                acelerometro.color = Color.white;
                Joystick.color = Color.gray;
                break;
            case 2:
                RCC.SetMobileController(RCC_Settings.MobileController.SteeringWheel);
                setas.color = Color.gray;
                volante.color = Color.white;
                acelerometro.color = Color.gray;
                Joystick.color = Color.gray;
                break;
            case 3:
                RCC.SetMobileController(RCC_Settings.MobileController.Joystick);
                setas.color = Color.gray;
                volante.color = Color.gray;
                acelerometro.color = Color.gray;
                Joystick.color = Color.white;
                break;
        }
    }


    public void CarregarTexturaSom()
    {
        // Each material reads the index that ModificarSons saved under its own name, defaulting to
        // 0. The index is used directly in texturas, so this array must list textures in the same
        // order as the one used when saving.
        corCaixa.SetTexture("_MainTex", texturas[PlayerPrefs.GetInt("texturaSom_" + corCaixa.name)]);
        corCorneta.SetTexture("_MainTex", texturas[PlayerPrefs.GetInt("texturaSom_" + corCorneta.name)]);
        corTwister.SetTexture("_MainTex", texturas[PlayerPrefs.GetInt("texturaSom_" + corTwister.name)]);
        corFundoAltoFalante.SetTexture("_MainTex", texturas[PlayerPrefs.GetInt("texturaSom_" + corFundoAltoFalante.name)]);
    }

    public void DesabafarSomDentroCarro()
    {
        // Calls Abafado only when the RCC camera is in FPS mode. In any other mode the sound is
        // left as it is.
        if (FindObjectOfType<RCC_Camera>().cameraMode == RCC_Camera.CameraMode.FPS)
        {
            MixerControllerSOM.Instance.Abafado(5000);

        }
    }
}

/*
 * Creates a fresh scene and fills it with named GameObjects and components, wiring their public
 * fields to one another so the game scripts find what they look for. Criar builds the two cars
 * first through CriarCarro, then the player, the two canvases and each controller. It reuses the
 * car array, the canvases, and the GameController's textures and Caixa material across several
 * scripts. The helpers Novo, Novo<T> and Desligado create a named object under an optional parent,
 * add a component to it, or deactivate it and hand it back. Som and Suspensao are small builders
 * used by CriarCarro.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Builds the game scene as the Unity scene file does: every object that the scripts look up or
/// are wired to, with only what they use. Textures and sprites are blank placeholders.
/// </summary>
public static class Cena
{
    /// <summary>
    /// Starts with EngineLoop.NewScene before adding anything. The tests call it again after
    /// changing prefs, to rebuild the scene from saved values.
    /// </summary>
    public static void Criar()
    {
        EngineLoop.NewScene();

        // Os carros primeiro, para que o setup salvo esteja carregado quando os outros o lerem.
        GameObject[] carros = { CriarCarro("CarroA", true), CriarCarro("CarroB", false) };
        // Index 0 is CarroA and index 1 is CarroB. The tests set the carro pref to 1 to pick
        // CarroB.
        Novo<CarregarCarroGame>("CarregarCarroGame").carros = carros;
        // Each car's Animator goes in the same order as the car array, so index i in both arrays
        // refers to the same car.
        Novo<AbrirPortaMalas>("AbrirPortaMalas").carros = carros.Select(c => c.GetComponent<Animator>()).ToArray();

        GameObject player = Novo("Player");
        // J9 expects the enter button to appear for this object's collider and not for a wheel
        // collider.
        player.tag = "Player";
        player.AddComponent<Animator>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<CapsuleCollider>();
        player.AddComponent<ThirdPersonInput>();
        // The body renderer is the player's first child, and J10 and J11 reach it as
        // player.transform.GetChild(0). Adding another child before it would break those lookups.
        Novo<SkinnedMeshRenderer>("CorpoPlayer", player);
        // J10 expects this projector disabled inside the car, and J11 expects it enabled again
        // outside.
        Novo<Projector>("CastShadowCharacter");

        GameObject canvasPlayer = Novo("CanvasPlayer");
        GameObject canvasCarro = Novo("CanvasCarro");
        Novo<RCC_UIDashboardDisplay>("Dashboard", canvasCarro);
        // The enter button starts inactive under the player canvas.
        Novo<EntrarSairCarro>("ZonaEntrada").bntEntrar = Desligado(Novo("BotaoEntrar", canvasPlayer));

        FuncaoCarroUI funcao = Novo<FuncaoCarroUI>("FuncaoCarroUI");
        funcao.bntFuncaoCarro = Novo<Button>("FuncaoCarro", canvasCarro);
        // The Image gives the button an image whose sprite FuncaoCarroUI swaps between
        // funcaoCarroOn and funcaoCarroOff.
        funcao.bntFuncaoCarro.gameObject.AddComponent<Image>();
        funcao.funcaoCarroOn = new Sprite { name = "FuncaoCarroOn" };
        funcao.funcaoCarroOff = new Sprite { name = "FuncaoCarroOff" };
        // Neon, lights and music all start inactive. J20 expects FuncaoCarro to switch them on and
        // then off.
        funcao.objsFuncaoCarro = new[] { Desligado(Novo("Neon")), Desligado(Novo("Farois")) };
        funcao.music = Desligado(Novo("Musica"));

        CameraPrint print = Novo<CameraPrint>("CameraPrint");
        print.cameraPrintAtivar = Novo("CameraPrintAtivar", canvasCarro);
        // cameraPrintAtivar starts active and cameraPrintDesativar inactive, which is the state
        // J17 expects outside capture mode.
        print.cameraPrintDesativar = Desligado(Novo("CameraPrintDesativar", canvasCarro));
        print.opcoesAbrir = Novo("OpcoesAbrir", canvasCarro);
        print.MudarCamera = Novo("MudarCamera", canvasCarro);
        print.LightButtons = Novo("LightButtons", canvasCarro);
        // funcaoCarro is the same object as FuncaoCarroUI's button, and fps below is the
        // FPSCounter's Text object, so capture mode hides those very objects.
        print.funcaoCarro = funcao.bntFuncaoCarro.gameObject;
        print.sairCarro = Novo("SairCarro", canvasCarro);
        FPSCounter fps = Novo<FPSCounter>("FPSCounter");
        fps.fps = Novo<Text>("FPS", canvasCarro);
        print.fps = fps.fps.gameObject;

        GameController gc = Novo<GameController>("GameController");
        gc.bntModoNormal = Novo("ModoNormal", canvasCarro);
        gc.bntModoSlider = Novo("ModoSlider", canvasCarro);
        gc.bntAcelerador1 = Novo<Text>("Acelerador1", canvasPlayer);
        gc.bntAcelerador2 = Novo<Text>("Acelerador2", canvasPlayer);
        gc.bntSimulador = Novo<Text>("Simulador", canvasPlayer);
        gc.bntDrift = Novo<Text>("Drift", canvasPlayer);
        gc.setas = Novo<Text>("Setas", canvasPlayer);
        gc.volante = Novo<Text>("Volante", canvasPlayer);
        gc.acelerometro = Novo<Text>("Acelerometro", canvasPlayer);
        gc.Joystick = Novo<Text>("Joystick", canvasPlayer);
        gc.arvoresHigh = Novo("ArvoresHigh");
        gc.arvoresLow = Novo("ArvoresLow");
        gc.cam = Novo<Camera>("CameraPersonagem");
        gc.cameraPersonagem = gc.cam.gameObject;
        // The car camera starts inactive, and J10 expects EntrarCarro to turn it on.
        gc.cameraCarro = Desligado(Novo<RCC_Camera>("CameraCarro").gameObject);
        gc.canvasPlayer = canvasPlayer;
        gc.canvasCarro = canvasCarro;
        // BotaoSair sits under the SairCarro object, so hiding SairCarro also hides it in the
        // hierarchy.
        gc.BotaoSair = Novo("BotaoSair", print.sairCarro);
        // Texture indices 0 to 2 are what the texture prefs store. ModificarSons gets this same
        // array below.
        gc.texturas = new[] { new Texture { name = "Madeira" }, new Texture { name = "Carbono" }, new Texture { name = "Cromo" } };
        gc.corCaixa = new Material { name = "Caixa" };
        gc.corCorneta = new Material { name = "Corneta" };
        gc.corTwister = new Material { name = "Twister" };
        gc.corFundoAltoFalante = new Material { name = "FundoAltoFalante" };

        ModificarSons sons = Novo<ModificarSons>("ModificarSons");
        // ModificarSons edits the same Caixa material the GameController holds, so a texture
        // chosen there shows on corCaixa too.
        sons.matSom = gc.corCaixa;
        sons.texturas = gc.texturas;
        // One RawImage per texture, built in the same order. J7 expects each button's texture to
        // match its index.
        sons.fundoBotoes = gc.texturas.Select(t => Novo<RawImage>("Botao" + t.name, canvasPlayer)).ToArray();

        MudarCoresCarro cores = Novo<MudarCoresCarro>("MudarCoresCarro");
        // Red, blue, and half-transparent black. The index given to MudarCorCarro, MudarCorRoda
        // and MudarCorVidro picks from this array, so MudarCorCarro(1) gives blue in J5.
        cores.cores = new[] { new Color(1, 0, 0), new Color(0, 0, 1), new Color(0, 0, 0, 0.5f) };
        // One Image per colour, named Cor0 to Cor2. J5 expects the third one tinted with cores[2].
        cores.bntCores = cores.cores.Select((c, i) => Novo<Image>("Cor" + i, canvasPlayer).gameObject).ToArray();
        Novo<IntensidadeCorVidros>("IntensidadeCorVidros").slider = Novo<Slider>("SliderVidro", canvasPlayer);

        GameObject camMobileDrag = Novo("CamMobileDrag");
        // CamDrag is the only child of CamMobileDrag and starts inactive. J18 reaches it as
        // GetChild(0).
        Desligado(Novo("CamDrag", camMobileDrag));
        Novo<AtivarCamOrbitalMobile>("AtivarCamOrbitalMobile").camMobileDrag = camMobileDrag;
        // Cam1 and Cam2 each get a Rigidbody, because J19 checks FixShake through its
        // interpolation.
        Novo<Cam1>("Cam1").gameObject.AddComponent<Rigidbody>();
        Novo<Cam2>("Cam2").gameObject.AddComponent<Rigidbody>();

        Novo<AdmobAds>("AdmobAds");
        AnalyticsREB analytics = Novo<AnalyticsREB>("AnalyticsREB");
        analytics.analyticsTracker = analytics.gameObject.AddComponent<AnalyticsTracker>();
        Novo<FacebookEPlayeAppStore>("FacebookEPlayeAppStore");
        // J2, J8, J25 and the last tests read the Lowpass value from this mixer.
        Novo<MixerControllerSOM>("MixerControllerSOM").mixer = new AudioMixer { name = "Mixer" };
        Novo<SuspensaoAr>("SuspensaoAr").somSuspensao = Novo("SomSuspensao");
        // J5 expects MudarCorRoda to tint this workshop material along with the car's wheel
        // material.
        Novo<Oficina>("Oficina").corRodaCarros = new Material { name = "RodaOficina" };
        Novo<MenuController>("MenuController");
    }

    /// <summary>
    /// Builds one car tagged Car. It carries its Carro script, an Animator, the car controller with
    /// two wheel colliders, paint, wheel and glass materials named after the car, the two player
    /// positions, four wheel supports and the sound tree. temPortaMala is true only for CarroA, and
    /// the last test expects CarroB's low-pass at 5000.
    /// </summary>
    static GameObject CriarCarro(string nome, bool temPortaMala)
    {
        GameObject go = Novo(nome);
        go.tag = "Car";
        Carro carro = go.AddComponent<Carro>();
        carro.carro = go.AddComponent<Animator>();
        carro.rccCarScript = go.AddComponent<RCC_CarControllerV3>();
        carro.rccCarScript.FrontLeftWheelCollider = Suspensao("FrontLeftWheel", go);
        carro.rccCarScript.RearLeftWheelCollider = Suspensao("RearLeftWheel", go);
        carro.carroRCC = go;
        // nomeCarro is also the suffix of saved keys such as roda_CarroA and
        // CarroA_FrontSuspensionsDistance.
        carro.nomeCarro = nome;
        carro.temPortaMala = temPortaMala;
        carro.corCarro = new Material { name = "Pintura" + nome };
        carro.corRoda = new Material { name = "Roda" + nome };
        carro.corVidro = new Material { name = "Vidro" + nome };
        // The seated player starts inactive. Its Animator carries the esconderCabeca flag that J25
        // checks.
        carro.playerDentroCarro = Desligado(Novo("PlayerDentroCarro", go));
        carro.animaPlayerCarro = carro.playerDentroCarro.AddComponent<Animator>();
        carro.volante = Novo("Volante", go);
        // With the car at the origin, PosPlayer sits at x = 2 and PosPlayerDentro at x = 0.4. J10
        // and J11 expect the player to move between these two points.
        Novo("PosPlayer", go).transform.position = new Vector3(2, 0, 0);
        Novo("PosPlayerDentro", go).transform.position = new Vector3(0.4f, 0.5f, 0);

        // Cada suporte de roda com as mesmas rodas, na mesma ordem.
        Material[] materiais = { new Material { name = "Pneu" }, new Material { name = "1corRoda" } };
        // The supports are created in the order FL, FR, RL, RR, matching the assignments to
        // carro.FL through carro.RR below.
        GameObject[] suportes = new[] { "FL", "FR", "RL", "RR" }.Select(n => Novo(n, go)).ToArray();
        foreach (GameObject suporte in suportes)
        {
            // Three wheels per support, so wheel indices run from 0 to 2. The last test expects
            // EscolherRoda(3) to throw.
            for (int x = 0; x < 3; x++)
            {
                // All twelve renderers share one material array. J3 reads a renderer's materials
                // and expects the copy named 1corRoda (Instance) to carry the wheel colour.
                Novo<Renderer>("Roda" + x, suporte).sharedMaterials = materiais;
                // The wheel just added is the x-th child, since wheels are added in order, so
                // GetChild(x) reaches it.
                suporte.transform.GetChild(x).gameObject.AddComponent<AplicarMaterialRoda>();
            }
        }
        carro.FL = suportes[0];
        carro.FR = suportes[1];
        carro.RL = suportes[2];
        carro.RR = suportes[3];

        // O alto-falante fica abaixo do seu som e vai para o osso da porta-malas.
        carro.sons = Novo("Sons", go);
        // SEMSOM gets no Animator, unlike the other entries. The children of Sons are SEMSOM, Som1
        // and Som2 in that order, matching sound indices 0 to 2.
        Novo<ComponenteSom>("SEMSOM", carro.sons);
        Som("Som1", carro.sons);
        // AltoFalante is created under Som2. J4 expects it moved under BonePortaMala once sound 2
        // is chosen.
        ComponenteSom altoFalante = Som("AltoFalante", Som("Som2", carro.sons).gameObject);
        altoFalante.setParentBonePortaMala = true;
        altoFalante.bonePortaMala = Novo("BonePortaMala", go);
        return go;
    }

    /// <summary>
    /// Adds the Animator before the ComponenteSom and returns the component, so its gameObject can
    /// parent further entries.
    /// </summary>
    static ComponenteSom Som(string nome, GameObject pai)
    {
        GameObject go = Novo(nome, pai);
        go.AddComponent<Animator>();
        return go.AddComponent<ComponenteSom>();
    }

    /// <summary>
    /// Puts a WheelCollider with suspension distance 0.2 on the same object. J2 expects saved
    /// distances to replace that value.
    /// </summary>
    static RCC_WheelCollider Suspensao(string nome, GameObject carro)
    {
        RCC_WheelCollider roda = Novo<RCC_WheelCollider>(nome, carro);
        roda.gameObject.AddComponent<WheelCollider>().suspensionDistance = 0.2f;
        return roda;
    }

    /// <summary>
    /// With no parent, pai?.transform is null, so the object stays at the scene root.
    /// </summary>
    static GameObject Novo(string nome, GameObject pai = null)
    {
        GameObject go = new GameObject(nome);
        go.transform.parent = pai?.transform;
        return go;
    }

    static T Novo<T>(string nome, GameObject pai = null) where T : Component, new()
    {
        return Novo(nome, pai).AddComponent<T>();
    }

    /// <summary>
    /// Returns the object it deactivates, so the call can wrap Novo inline.
    /// </summary>
    static GameObject Desligado(GameObject go)
    {
        go.SetActive(false);
        return go;
    }
}

/*
 * Drives the game scripts through the scene Cena builds, with one test per player job followed by
 * a few edge cases. NovaCena clears PlayerPrefs, lets a test seed prefs before the scene exists,
 * builds the scene and runs one frame. Achar finds a component by type, Jogo is the GameController
 * singleton, Corte reads the mixer's Lowpass value, Mensagem calls a private message by
 * reflection, and Saida captures console output. Each test then calls script methods directly and
 * advances time with EngineLoop.Frame or EngineLoop.Run before asserting.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static scene: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each job of shared/JOBS.md (J1 to J25), then the rules the jobs rest on. Each
/// builds the example's scene with cleared prefs and runs its first frame.
/// </summary>
public class JogoTestes
{
    /// <summary>
    /// The order matters. Prefs are cleared first and seeded next, both before Cena.Criar and the
    /// first frame, so scripts reading prefs at startup see the seeded values.
    /// </summary>
    static void NovaCena(Action prefs = null)
    {
        PlayerPrefs.DeleteAll();
        prefs?.Invoke();
        Cena.Criar();
        EngineLoop.Frame();
    }

    /// <summary>
    /// Cena creates one instance of each type the tests look up, so the first one found is the one
    /// wanted.
    /// </summary>
    static T Achar<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    static GameController Jogo => GameController.Instance;

    /// <summary>
    /// The tests expect 500 or 5000 here, depending on trunk and camera state.
    /// </summary>
    static float Corte()
    {
        MixerControllerSOM.Instance.mixer.GetFloat("Lowpass", out float frequencia);
        return frequencia;
    }

    // Unity's messages are private; the engine calls them by name.
    static void Mensagem(object alvo, string metodo, params object[] args)
    {
        // GetMethod with Instance and NonPublic finds only non-public instance methods. A public
        // or missing method yields null, and Invoke then throws.
        alvo.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(alvo, args);
    }

    /// <summary>
    /// Console.Out is restored in finally even when acao throws, so later tests still print to the
    /// real console.
    /// </summary>
    static string Saida(Action acao)
    {
        TextWriter console = Console.Out;
        StringWriter saida = new StringWriter();
        Console.SetOut(saida);
        try
        {
            acao();
        }
        finally
        {
            Console.SetOut(console);
        }
        return saida.ToString();
    }

    [Fact]
    public void J1_MostraSoOCarroEscolhido()
    {
        // With carro set to 1, the test expects only the second car active and Carro.Instance to
        // be CarroB.
        NovaCena(() => PlayerPrefs.SetInt("carro", 1));
        GameObject[] carros = Achar<CarregarCarroGame>().carros;
        Assert.False(carros[0].activeSelf);
        Assert.True(carros[1].activeSelf);
        Assert.Equal("CarroB", Carro.Instance.nomeCarro);
    }

    [Fact]
    public void J2_RestauraOSetupSalvo()
    {
        // Choices are made on CarroA in a first scene and three prefs are written directly. The
        // scene is then rebuilt, so everything checked below must come back from prefs.
        NovaCena();
        Carro.Instance.EscolherRoda(1);
        Carro.Instance.EscolherSom(2);
        Achar<MudarCoresCarro>().MudarCorCarro(1);
        Achar<MudarCoresCarro>().MudarCorRoda(0);
        Achar<MudarCoresCarro>().MudarCorVidro(1);
        PlayerPrefs.SetFloat("alfa_VidroCarroA", 0.4f);
        PlayerPrefs.SetFloat("CarroA_FrontSuspensionsDistance", 0.35f);
        PlayerPrefs.SetFloat("CarroA_RearSuspensionsDistance", 0.1f);

        // NovaCena is not used here because it would delete the prefs just saved.
        Cena.Criar();
        EngineLoop.Frame();
        Carro carro = Carro.Instance;
        // 0.35 and 0.1 replace the 0.2 set by Suspensao, which shows the distances were loaded.
        Assert.Equal(0.35f, carro.rccCarScript.FrontLeftWheelCollider.wheelCollider.suspensionDistance);
        Assert.Equal(0.1f, carro.rccCarScript.RearLeftWheelCollider.wheelCollider.suspensionDistance);
        Assert.Equal(new Color(0, 0, 1), carro.corCarro.color);
        Assert.Equal(new Color(1, 0, 0), carro.corRoda.color);
        // The glass combines MudarCorVidro(1), which is blue, with the saved alpha of 0.4.
        Assert.Equal(new Color(0, 0, 1, 0.4f), carro.corVidro.color);
        // EscolherRoda(1) leaves wheel 1 active and wheel 0 inactive.
        Assert.True(carro.FL.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(carro.FL.transform.GetChild(0).gameObject.activeSelf);
        // Child 2 of Sons is Som2, from EscolherSom(2).
        Assert.True(carro.sons.transform.GetChild(2).gameObject.activeSelf);
        Assert.Equal(500f, Corte());
    }

    [Fact]
    public void J3_EscolherRodaAtivaAMesmaRodaNosQuatroSuportes()
    {
        NovaCena();
        // The wheel colour is set first, so the check below can see that the newly chosen wheel
        // carries it.
        Achar<MudarCoresCarro>().MudarCorRoda(0);
        Carro carro = Carro.Instance;
        carro.EscolherRoda(2);
        EngineLoop.Frame();
        foreach (GameObject suporte in new[] { carro.FL, carro.FR, carro.RL, carro.RR })
        {
            // Each of the four supports must show only wheel 2.
            Assert.Equal(new[] { false, false, true }, Enumerable.Range(0, 3).Select(x => suporte.transform.GetChild(x).gameObject.activeSelf));
        }
        Assert.Equal(2, PlayerPrefs.GetInt("roda_CarroA"));
        Material[] materiais = carro.FL.transform.GetChild(2).GetComponent<Renderer>().materials;
        // Renderer.materials returns the renderer's own copies, which Unity names with an
        // (Instance) suffix.
        Assert.Equal(new Color(1, 0, 0), materiais.Single(m => m.name == "1corRoda (Instance)").color);
    }

    [Fact]
    public void J4_EscolherSomTocaOsAltoFalantes()
    {
        // The first frame already started "SEMSOM", which has no Animator to trigger.
        NovaCena();
        Carro carro = Carro.Instance;
        // Choosing 2 is expected to activate Som2, set tocar on both Som2's and AltoFalante's
        // Animators, and save the index.
        carro.EscolherSom(2);
        EngineLoop.Frame();
        Assert.Equal(new[] { false, false, true }, Enumerable.Range(0, 3).Select(x => carro.sons.transform.GetChild(x).gameObject.activeSelf));
        Assert.Equal(2, PlayerPrefs.GetInt("som_CarroA"));
        Assert.True(GameObject.Find("Som2").GetComponent<Animator>().GetBool("tocar"));
        GameObject altoFalante = GameObject.Find("AltoFalante");
        Assert.True(altoFalante.GetComponent<Animator>().GetBool("tocar"));
        // CriarCarro set setParentBonePortaMala and bonePortaMala on this component.
        Assert.Equal("BonePortaMala", altoFalante.transform.parent.name);
    }

    [Fact]
    public void J5_PintaCarroRodasEVidros()
    {
        NovaCena();
        MudarCoresCarro cores = Achar<MudarCoresCarro>();
        // The colour buttons are tinted at startup, so the third one already shows cores[2].
        Assert.Equal(new Color(0, 0, 0, 0.5f), cores.bntCores[2].GetComponent<Image>().color);
        cores.MudarCorCarro(1);
        // cores[2] is (0, 0, 0, 0.5), yet the wheel colour is expected as opaque black, on both
        // the car's and the workshop's material.
        cores.MudarCorRoda(2);
        cores.MudarCorVidro(0);
        Carro carro = Carro.Instance;
        Assert.Equal(new Color(0, 0, 1), carro.corCarro.color);
        Assert.Equal(new Color(0, 0, 0), carro.corRoda.color);
        Assert.Equal(new Color(0, 0, 0), Oficina.Instance.corRodaCarros.color);
        Assert.Equal(new Color(1, 0, 0), carro.corVidro.color);
        // The glass colour is also saved as a colour pref under VidroCarroA.
        Assert.Equal(new Color(1, 0, 0), RCC_PlayerPrefsX.GetColor("VidroCarroA", Color.white));
    }

    [Fact]
    public void J6_SliderDaIntensidadeDosVidros()
    {
        // A seeded alpha of 0.3 must reach the slider at startup.
        NovaCena(() => PlayerPrefs.SetFloat("alfa_VidroCarroA", 0.3f));
        IntensidadeCorVidros intensidade = Achar<IntensidadeCorVidros>();
        Assert.Equal(0.3f, intensidade.slider.value);
        intensidade.slider.value = 0.7f;
        // AtualizarValor is called explicitly after the slider value changes.
        intensidade.AtualizarValor();
        Assert.Equal(0.7f, Carro.Instance.corVidro.color.a);
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("alfa_VidroCarroA"));
        // A later colour change keeps the alpha of 0.7, giving blue with a = 0.7 after the next
        // frame.
        Achar<MudarCoresCarro>().MudarCorVidro(1);
        EngineLoop.Frame();
        Assert.Equal(new Color(0, 0, 1, 0.7f), Carro.Instance.corVidro.color);
    }

    [Fact]
    public void J7_TexturasDosAltoFalantes()
    {
        // Corneta's texture index is seeded as 1 before startup.
        NovaCena(() => PlayerPrefs.SetInt("texturaSom_Corneta", 1));
        ModificarSons sons = Achar<ModificarSons>();
        Assert.Equal(sons.texturas, sons.fundoBotoes.Select(b => b.texture));
        sons.MudarCorMaterial(2);
        Assert.Equal(sons.texturas[2], sons.matSom.mainTexture);
        Assert.Equal(2, PlayerPrefs.GetInt("texturaSom_Caixa"));
        // Clearing the texture and calling CarregarTexturaSom shows that loading reads prefs.
        // Caixa gets 2, Corneta gets 1, and Twister and FundoAltoFalante fall back to 0 because no
        // pref is set for them.
        sons.matSom.mainTexture = null;
        Jogo.CarregarTexturaSom();
        Assert.Equal(new[] { 2, 1, 0, 0 }.Select(x => Jogo.texturas[x]),
            new[] { Jogo.corCaixa, Jogo.corCorneta, Jogo.corTwister, Jogo.corFundoAltoFalante }.Select(m => m.mainTexture));
    }

    [Fact]
    public void J8_PortaMalasEPorta()
    {
        NovaCena();
        Animator animator = Carro.Instance.carro;
        // Each PortaMala call toggles PortaMalaAberto on CarroA's Animator. The low-pass moves to
        // 5000 while it is set and back to 500 when cleared.
        Achar<AbrirPortaMalas>().PortaMala();
        Assert.True(animator.GetBool("PortaMalaAberto"));
        Assert.Equal(5000f, Corte());
        Achar<AbrirPortaMalas>().PortaMala();
        Assert.False(animator.GetBool("PortaMalaAberto"));
        Assert.Equal(500f, Corte());
        // AbrirPortaMala and OpenCloseDoor set the separate mala and porta flags on the same
        // Animator.
        Jogo.AbrirPortaMala();
        Jogo.OpenCloseDoor();
        Assert.True(animator.GetBool("mala"));
        Assert.True(animator.GetBool("porta"));
    }

    [Fact]
    public void J9_OfereceEntrarSoAoPlayer()
    {
        NovaCena();
        EntrarSairCarro zona = Achar<EntrarSairCarro>();
        // A wheel collider is passed first, and it must neither show nor hide the button. Only the
        // player's collider changes it.
        Mensagem(zona, "OnTriggerStay", Carro.Instance.rccCarScript.FrontLeftWheelCollider.wheelCollider);
        Assert.False(zona.bntEntrar.activeSelf);
        Mensagem(zona, "OnTriggerStay", Jogo.player.GetComponent<Collider>());
        Assert.True(zona.bntEntrar.activeSelf);
        Mensagem(zona, "OnTriggerExit", Carro.Instance.rccCarScript.FrontLeftWheelCollider.wheelCollider);
        Assert.True(zona.bntEntrar.activeSelf);
        Mensagem(zona, "OnTriggerExit", Jogo.player.GetComponent<Collider>());
        Assert.False(zona.bntEntrar.activeSelf);
    }

    [Fact]
    public void J10_EntrarNoCarro()
    {
        NovaCena();
        GameObject player = Jogo.player;
        // Entering is expected to give a TPS car camera aimed at the car, hide the player canvas
        // and projector, and make the player kinematic with no gravity or collider.
        Jogo.EntrarCarro();
        Assert.True(Jogo.cameraCarro.activeSelf);
        Assert.Equal(RCC_Camera.CameraMode.TPS, Achar<RCC_Camera>().cameraMode);
        Assert.Same(Carro.Instance.gameObject, Achar<RCC_Camera>().target);
        Assert.False(Achar<Projector>().enabled);
        Assert.False(Jogo.canvasPlayer.activeSelf);
        Assert.True(Jogo.canvasCarro.activeSelf);
        Assert.False(Achar<CameraPrint>().opcoesAbrir.activeSelf);
        Assert.True(player.GetComponent<Rigidbody>().isKinematic);
        Assert.False(player.GetComponent<Rigidbody>().useGravity);
        Assert.False(player.GetComponent<CapsuleCollider>().enabled);
        Vector3 fora = GameObject.Find("PosPlayer").transform.position;
        // After 1.4 s the player is still exactly at PosPlayer (x = 2). After another 0.2 s it has
        // started toward PosPlayerDentro, so x lies between 0.4 and 1.99.
        EngineLoop.Run(1.4f);
        Assert.Equal(fora, player.transform.position);
        EngineLoop.Run(0.2f);
        Assert.InRange(player.transform.position.x, 0.4f, fora.x - 0.01f);

        // DentroCarro completes the entry: car control on, body hidden, seated player shown,
        // steering-wheel object and suspension sound hidden, options shown.
        Jogo.DentroCarro();
        Assert.True(Carro.Instance.rccCarScript.canControl);
        Assert.False(player.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.True(Carro.Instance.playerDentroCarro.activeSelf);
        Assert.False(Carro.Instance.volante.activeSelf);
        Assert.False(SuspensaoAr.Instance.somSuspensao.activeSelf);
        Assert.True(Achar<CameraPrint>().opcoesAbrir.activeSelf);
    }

    [Fact]
    public void J11_SairDoCarro()
    {
        NovaCena();
        GameObject player = Jogo.player;
        Jogo.EntrarCarro();
        Jogo.DentroCarro();
        // The velocity is set here so the check after ForaCarro can show that x velocity is back
        // to 0.
        player.GetComponent<Rigidbody>().velocity = new Vector3(3, 0, 0);
        Jogo.SairCarro();
        Assert.False(Carro.Instance.rccCarScript.canControl);
        Assert.True(player.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.False(Carro.Instance.playerDentroCarro.activeSelf);
        Assert.False(Jogo.canvasCarro.activeSelf);
        Vector3 dentro = GameObject.Find("PosPlayerDentro").transform.position;
        // For 0.4 s the player stays at PosPlayerDentro (x = 0.4). By 0.6 s its x has grown past
        // that point.
        EngineLoop.Run(0.4f);
        Assert.Equal(dentro, player.transform.position);
        EngineLoop.Run(0.2f);
        Assert.True(player.transform.position.x > dentro.x);

        // After ForaCarro and 0.5 s, the player is expected at PosPlayer with gravity and collider
        // back and the player UI shown.
        Jogo.ForaCarro();
        EngineLoop.Run(0.5f);
        Assert.Equal(GameObject.Find("PosPlayer").transform.position, player.transform.position);
        Assert.Equal(0, player.GetComponent<Rigidbody>().velocity.x);
        Assert.True(player.GetComponent<Rigidbody>().useGravity);
        Assert.False(player.GetComponent<Rigidbody>().isKinematic);
        Assert.True(player.GetComponent<CapsuleCollider>().enabled);
        Assert.False(Jogo.cameraCarro.activeSelf);
        Assert.True(Achar<Projector>().enabled);
        Assert.True(Jogo.canvasPlayer.activeSelf);
    }

    [Fact]
    public void J12_BotaoSairSoComOCarroParado()
    {
        NovaCena();
        // Speed 5 hides the exit button after a frame and speed 0.05 shows it, so the cut-off lies
        // above 0.05 and at or below 5.
        Carro.Instance.rccCarScript.speed = 5;
        EngineLoop.Frame();
        Assert.False(Jogo.BotaoSair.activeSelf);
        Carro.Instance.rccCarScript.speed = 0.05f;
        EngineLoop.Frame();
        Assert.True(Jogo.BotaoSair.activeSelf);
    }

    [Fact]
    public void J13_ModoDeDirecao()
    {
        NovaCena();
        // The chosen mode's label turns white and the other gray, and the mode is written to
        // RCC_Settings.Instance.
        Jogo.BehaviorDrift();
        Assert.Equal(RCC_Settings.BehaviorType.Drift, RCC_Settings.Instance.behaviorType);
        Assert.Equal((Color.gray, Color.white), (Jogo.bntSimulador.color, Jogo.bntDrift.color));
        Jogo.BehaviorSimulador();
        Assert.Equal(RCC_Settings.BehaviorType.Simulator, RCC_Settings.Instance.behaviorType);
        Assert.Equal((Color.white, Color.gray), (Jogo.bntSimulador.color, Jogo.bntDrift.color));
    }

    [Fact]
    public void J14_ModoDoAcelerador()
    {
        NovaCena();
        // ModoSlider shows only the slider button and highlights Acelerador2. ModoNormal reverses
        // both.
        Jogo.ModoSlider();
        Assert.Equal((false, true), (Jogo.bntModoNormal.activeSelf, Jogo.bntModoSlider.activeSelf));
        Assert.Equal((Color.gray, Color.white), (Jogo.bntAcelerador1.color, Jogo.bntAcelerador2.color));
        Jogo.ModoNormal();
        Assert.Equal((true, false), (Jogo.bntModoNormal.activeSelf, Jogo.bntModoSlider.activeSelf));
        Assert.Equal((Color.white, Color.gray), (Jogo.bntAcelerador1.color, Jogo.bntAcelerador2.color));
    }

    [Fact]
    public void J15_ControleDeToqueSoDe0a3()
    {
        NovaCena();
        Text[] rotulos = { Jogo.setas, Jogo.acelerometro, Jogo.volante, Jogo.Joystick };
        // Index 2 maps to SteeringWheel and highlights the third label, in the order setas,
        // acelerometro, volante, Joystick.
        Jogo.SetMobileController(2);
        Assert.Equal(RCC_Settings.MobileController.SteeringWheel, RCC_Settings.Instance.mobileController);
        Assert.Equal(new[] { Color.gray, Color.gray, Color.white, Color.gray }, rotulos.Select(r => r.color));
        // 4 and -1 fall outside 0 to 3, and must leave both the setting and the colours as they
        // were.
        Jogo.SetMobileController(4);
        Jogo.SetMobileController(-1);
        Assert.Equal(RCC_Settings.MobileController.SteeringWheel, RCC_Settings.Instance.mobileController);
        Assert.Equal(new[] { Color.gray, Color.gray, Color.white, Color.gray }, rotulos.Select(r => r.color));
    }

    [Fact]
    public void J16_DetalheDasArvores()
    {
        // Quality 3 at startup shows the high trees. After DesabilitarArovres, both 2 and 5 give
        // the low trees.
        NovaCena(() => PlayerPrefs.SetInt("Qualidade", 3));
        Assert.Equal((true, false), (Jogo.arvoresHigh.activeSelf, Jogo.arvoresLow.activeSelf));
        PlayerPrefs.SetInt("Qualidade", 2);
        Jogo.DesabilitarArovres();
        Assert.Equal((false, true), (Jogo.arvoresHigh.activeSelf, Jogo.arvoresLow.activeSelf));
        PlayerPrefs.SetInt("Qualidade", 5);
        Jogo.DesabilitarArovres();
        Assert.Equal((false, true), (Jogo.arvoresHigh.activeSelf, Jogo.arvoresLow.activeSelf));
    }

    [Fact]
    public void J17_ModoDeCaptura()
    {
        NovaCena();
        Jogo.EntrarCarro();
        CameraPrint print = Achar<CameraPrint>();
        GameObject[] controles = { print.opcoesAbrir, print.fps, print.MudarCamera, print.LightButtons, print.funcaoCarro, print.sairCarro };
        RCC_UIDashboardDisplay painel = Achar<RCC_UIDashboardDisplay>();
        // Capture mode is expected to log a hidden banner, set the dashboard to Off and hide every
        // control. Leaving it logs a shown banner and restores them with the Padrao display.
        Assert.Contains("banner hidden", Saida(print.AtivarCameraPrint));
        Assert.Equal(RCC_UIDashboardDisplay.DisplayType.Off, painel.displayType);
        Assert.Equal((false, true), (print.cameraPrintAtivar.activeSelf, print.cameraPrintDesativar.activeSelf));
        Assert.All(controles, c => Assert.False(c.activeSelf));
        Assert.Contains("banner shown", Saida(print.DesativarCameraPrint));
        Assert.Equal(RCC_UIDashboardDisplay.DisplayType.Padrao, painel.displayType);
        Assert.Equal((true, false), (print.cameraPrintAtivar.activeSelf, print.cameraPrintDesativar.activeSelf));
        Assert.All(controles, c => Assert.True(c.activeSelf));

        // Leaving the car also hides the capture button. AtivarBotoesAoEntrar shows everything
        // again and resets the dashboard to Padrao.
        print.DesativarBotoesAoEntrarNoCarro();
        Assert.All(controles.Append(print.cameraPrintAtivar), c => Assert.False(c.activeSelf));
        print.AtivarBotoesAoEntrar();
        Assert.Equal(RCC_UIDashboardDisplay.DisplayType.Padrao, painel.displayType);
        Assert.All(controles.Append(print.cameraPrintAtivar), c => Assert.True(c.activeSelf));
    }

    [Fact]
    public void J18_CameraOrbital()
    {
        NovaCena();
        // The drag object is the first child of camMobileDrag and is inactive at start.
        GameObject drag = AtivarCamOrbitalMobile.Instance.camMobileDrag.transform.GetChild(0).gameObject;
        AtivarCamOrbitalMobile.Instance.Ativar();
        Assert.True(drag.activeSelf);
        AtivarCamOrbitalMobile.Instance.Desativar();
        Assert.False(drag.activeSelf);
    }

    [Fact]
    public void J19_CorrecaoDoTremorDaCamera()
    {
        NovaCena();
        Rigidbody[] corpos = { Achar<Cam1>().GetComponent<Rigidbody>(), Achar<Cam2>().GetComponent<Rigidbody>() };
        // Interpolate is set first so that the change made by FixShake is visible.
        Array.ForEach(corpos, c => c.interpolation = RigidbodyInterpolation.Interpolate);
        Achar<Cam1>().FixShake();
        Achar<Cam2>().FixShake();
        // Interpolation is None one frame after FixShake and back to Interpolate one frame later.
        EngineLoop.Frame();
        Assert.All(corpos, c => Assert.Equal(RigidbodyInterpolation.None, c.interpolation));
        EngineLoop.Frame();
        Assert.All(corpos, c => Assert.Equal(RigidbodyInterpolation.Interpolate, c.interpolation));

        // Without a Rigidbody it does nothing.
        new GameObject("SemCorpo").AddComponent<Cam1>().FixShake();
        // Frames for 0.1 s follow, and the test fails if any of them throws.
        EngineLoop.Run(0.1f);
    }

    [Fact]
    public void J20_FuncoesEMusicaDoCarro()
    {
        NovaCena();
        FuncaoCarroUI funcao = Achar<FuncaoCarroUI>();
        // Each call toggles the state: first the On sprite with neon, lights and music active,
        // then the Off sprite with all of them inactive.
        funcao.FuncaoCarro();
        Assert.Same(funcao.funcaoCarroOn, funcao.bntFuncaoCarro.image.sprite);
        Assert.All(funcao.objsFuncaoCarro.Append(funcao.music), o => Assert.True(o.activeSelf));
        funcao.FuncaoCarro();
        Assert.Same(funcao.funcaoCarroOff, funcao.bntFuncaoCarro.image.sprite);
        Assert.All(funcao.objsFuncaoCarro.Append(funcao.music), o => Assert.False(o.activeSelf));
    }

    [Fact]
    public void J21_ContadorDeQuadros()
    {
        NovaCena();
        // The test expects the counter to read 60 fps after one simulated second.
        EngineLoop.Run(1);
        Assert.Equal("60 fps", Achar<FPSCounter>().fps.text);
    }

    [Fact]
    public void J22_Anuncios()
    {
        NovaCena(() => PlayerPrefs.SetInt("carro", 1));
        AdmobAds ads = AdmobAds.Instance;
        // The regex checks that shown, hidden and destroyed are logged in that order.
        Assert.Matches(@"banner shown\s+.*banner hidden\s+.*banner destroyed", Saida(() => { ads.ShowBanner(); ads.HideBanner(); ads.DestroyBanner(); }));
        // Interstitials alternate. The first shows and sets ads to 1, the second prints nothing
        // and resets ads to 0, and the third shows again.
        Assert.Contains("interstitial shown", Saida(ads.ShowInterestitial));
        Assert.Equal(1, PlayerPrefs.GetInt("ads"));
        Assert.Equal("", Saida(ads.ShowInterestitial));
        Assert.Equal(0, PlayerPrefs.GetInt("ads"));
        Assert.Contains("interstitial shown", Saida(ads.ShowInterestitial));
        Assert.Contains("rewarded video shown", Saida(ads.ShowVideoRewarded));
        // The carro pref was seeded as 1, and after the rewarded video the test expects
        // carroLiberado_1 to be 1.
        Assert.Equal(1, PlayerPrefs.GetInt("carroLiberado_1"));
    }

    [Fact]
    public void J23_EventosDeAnalytics()
    {
        NovaCena();
        AnalyticsREB analytics = Achar<AnalyticsREB>();
        // Each method prints one Analytics line carrying its event name.
        Assert.Equal("Analytics: Foguinho", Saida(analytics.Foguinho).Trim());
        Assert.Equal("Analytics: Priradex Games", Saida(analytics.PriradexGames).Trim());
    }

    [Fact]
    public void J24_LinksESair()
    {
        NovaCena();
        FacebookEPlayeAppStore links = Achar<FacebookEPlayeAppStore>();
        // Each link method prints an OpenURL line with its address.
        Assert.Equal("OpenURL: https://community.example/groups/players", Saida(links.AbrirFacebook).Trim());
        // The package list is static, so it is filled just before AbrirYoutube and cleared right
        // after to keep it empty for later tests.
        AndroidJavaObject.installedPackages.Add("com.google.android.youtube");
        Assert.Equal("OpenURL: https://videos.example/channel/studio", Saida(links.AbrirYoutube).Trim());
        AndroidJavaObject.installedPackages.Clear();
        Assert.Equal("OpenURL: https://apps.example/details?id=com.example.parkinggame", Saida(links.AbrirDraw).Trim());
        Assert.Equal("OpenURL: https://videos.example/watch", Saida(() => links.AbrirTY("https://videos.example/watch")).Trim());
        // Sair is expected to set Application.quitCalled, the flag that also ends the example
        // host's input loop.
        links.Sair();
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void J25_SomDentroDoCarroECabeca()
    {
        NovaCena();
        Jogo.EntrarCarro();
        // With the car camera in its TPS mode the inside sound is 500, and in FPS mode it is 5000.
        Jogo.DesabafarSomDentroCarro();
        Assert.Equal(500f, Corte());
        Achar<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.FPS;
        Jogo.DesabafarSomDentroCarro();
        Assert.Equal(5000f, Corte());
        // The head flag lives on the seated player's Animator, not on the car's.
        Carro.Instance.EsconderCabeca();
        Assert.True(Carro.Instance.animaPlayerCarro.GetBool("esconderCabeca"));
        Carro.Instance.MostrarCabeca();
        Assert.False(Carro.Instance.animaPlayerCarro.GetBool("esconderCabeca"));
        // target is cleared first so that SetTargetCamera can be seen setting it back to carroRCC.
        Achar<RCC_Camera>().target = null;
        Carro.Instance.SetTargetCamera();
        Assert.Same(Carro.Instance.carroRCC, Achar<RCC_Camera>().target);
    }

    [Fact]
    public void CarroSemPortaMalaAbafaEm5000EPortaMalaSoMexeNoCarroAtivo()
    {
        // CarroB has no trunk. Its startup low-pass is 5000, PortaMala flags only the second
        // Animator, and toggling back leaves 5000.
        NovaCena(() => PlayerPrefs.SetInt("carro", 1));
        Assert.Equal(5000f, Corte());
        AbrirPortaMalas portaMalas = Achar<AbrirPortaMalas>();
        portaMalas.PortaMala();
        Assert.Equal((false, true), (portaMalas.carros[0].GetBool("PortaMalaAberto"), portaMalas.carros[1].GetBool("PortaMalaAberto")));
        portaMalas.PortaMala();
        Assert.Equal(5000f, Corte());
    }

    [Fact]
    public void EscolherRodaForaDoIntervaloFalhaSemSalvar()
    {
        NovaCena();
        Carro.Instance.EscolherRoda(1);
        // Index 3 has no wheel. The throw must come before anything is saved, so roda_CarroA keeps
        // 1.
        Assert.Throws<ArgumentOutOfRangeException>(() => Carro.Instance.EscolherRoda(3));
        Assert.Equal(1, PlayerPrefs.GetInt("roda_CarroA"));
    }
}

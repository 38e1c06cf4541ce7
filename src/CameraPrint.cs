/*
 * Switches the in-game HUD between a normal layout and a cleared screen. `AtivarCameraPrint` and
 * `DesativarCameraPrint` form one pair: they hide or restore every listed button, set the RCC
 * dashboard to Off or Padrao, and hide or show the Admob banner. `DesativarBotoesAoEntrarNoCarro`
 * and `AtivarBotoesAoEntrar` form a second pair that does the same to the HUD. That pair leaves
 * the banner and `cameraPrintDesativar` untouched. Callers should pair methods from the same set,
 * or those two items are left in mismatched states.
 */
using UnityEngine;

public class CameraPrint : MonoBehaviour
{
    //Instancear esta classe
    private static CameraPrint instance;
    public GameObject cameraPrintAtivar;
    public GameObject cameraPrintDesativar;
    public GameObject opcoesAbrir;
    public GameObject fps;
    public GameObject MudarCamera;
    public GameObject LightButtons;
    public GameObject funcaoCarro;
    public GameObject sairCarro;

    //Instanceando
    public static CameraPrint Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<CameraPrint>();
            }
            return instance;
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    //Print
    public void AtivarCameraPrint()
    {
        // The dashboard is looked up on every call; if no active `RCC_UIDashboardDisplay` exists,
        // `FindObjectOfType` returns null and this line throws before any button changes.
        FindObjectOfType<RCC_UIDashboardDisplay>().SetDisplayType(RCC_UIDashboardDisplay.DisplayType.Off);
        AdmobAds.Instance.HideBanner();
        cameraPrintAtivar.SetActive(false);
        // Only the print pair shows `cameraPrintDesativar`; it is the way back out of the cleared
        // screen.
        cameraPrintDesativar.SetActive(true);
        opcoesAbrir.SetActive(false);
        fps.SetActive(false);
        MudarCamera.SetActive(false);
        LightButtons.SetActive(false);
        funcaoCarro.SetActive(false);
        sairCarro.SetActive(false);
    }

    public void DesativarCameraPrint()
    {
        FindObjectOfType<RCC_UIDashboardDisplay>().SetDisplayType(RCC_UIDashboardDisplay.DisplayType.Padrao);
        // Relies on `AdmobAds` having already requested its banner, otherwise `ShowBanner` throws.
        AdmobAds.Instance.ShowBanner();
        cameraPrintAtivar.SetActive(true);
        cameraPrintDesativar.SetActive(false);
        opcoesAbrir.SetActive(true);
        fps.SetActive(true);
        MudarCamera.SetActive(true);
        LightButtons.SetActive(true);
        funcaoCarro.SetActive(true);
        sairCarro.SetActive(true);
    }

    public void DesativarBotoesAoEntrarNoCarro()
    {
        FindObjectOfType<RCC_UIDashboardDisplay>().SetDisplayType(RCC_UIDashboardDisplay.DisplayType.Off);
        cameraPrintAtivar.SetActive(false);
        opcoesAbrir.SetActive(false);
        fps.SetActive(false);
        MudarCamera.SetActive(false);
        LightButtons.SetActive(false);
        funcaoCarro.SetActive(false);
        sairCarro.SetActive(false);
    }

    public void AtivarBotoesAoEntrar()
    {
        FindObjectOfType<RCC_UIDashboardDisplay>().SetDisplayType(RCC_UIDashboardDisplay.DisplayType.Padrao);
        cameraPrintAtivar.SetActive(true);
        opcoesAbrir.SetActive(true);
        fps.SetActive(true);
        MudarCamera.SetActive(true);
        LightButtons.SetActive(true);
        funcaoCarro.SetActive(true);
        sairCarro.SetActive(true);
    }
}

using UnityEngine;

public class FacebookEPlayeAppStore : MonoBehaviour
{
    public void AbrirFacebook()
    {
        #if UNITY_ANDROID
                if (checkPackageAppIsPresent("com.facebook.katana"))
                {
                    Application.OpenURL("https://community.example/groups/players");
                }
                else
                    Application.OpenURL("https://community.example/groups/players");
        #endif
        #if UNITY_IOS
                Application.OpenURL("https://community.example/groups/players");
        #endif
    }

    public void AbrirYoutube()
    {
        #if UNITY_ANDROID
                if (checkPackageAppIsPresent("com.google.android.youtube"))
                {
                    Application.OpenURL("https://videos.example/channel/studio");
                }
                else
                    Application.OpenURL("https://videos.example/channel/studio");
        #endif
        #if UNITY_IOS
                Application.OpenURL("https://videos.example/channel/studio");
        #endif
    }


    public void AbrirDraw()
    {
        #if UNITY_IOS
                            Application.OpenURL("https://apps.example/details?id=com.example.parkinggame");
        #endif

        #if UNITY_ANDROID
                    Application.OpenURL("https://apps.example/details?id=com.example.parkinggame");


        #endif

    }



    public void AbrirTY(string link)
    {
#if UNITY_ANDROID
        if (checkPackageAppIsPresent("com.google.android.youtube"))
        {
            Application.OpenURL(link);
        }
        else
            Application.OpenURL(link);
#endif
#if UNITY_IOS
                    Application.OpenURL(link);
#endif
    }

    public void Sair()
    {
        Application.Quit();
    }

    private bool checkPackageAppIsPresent(string package)
    {
        using AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
       
        using AndroidJavaObject pm = ca.Call<AndroidJavaObject>("getPackageManager");
        using AndroidJavaObject listOfPackages = pm.Call<AndroidJavaObject>("getInstalledPackages", 0);
        int size = listOfPackages.Call<int> ("size");
        for (int x = 0; x < size; x++)
        {
            using AndroidJavaObject obj = listOfPackages.Call<AndroidJavaObject>("get", x);
            string p = obj.Get<string>("packageName");
            if (p.CompareTo(package) == 0)
            {
                return true;
            }
        }
        return false;
    }
}

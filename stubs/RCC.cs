// Stand-in for the car-physics asset (Realistic Car Controller, the RCC_* types): a plain
// replacement with only the members the game's scripts call. It keeps the settings and values it
// is given; there is no car physics.
using UnityEngine;

public static class RCC
{
    public static void SetMobileController(RCC_Settings.MobileController mobileController)
    {
        RCC_Settings.Instance.mobileController = mobileController;
    }
}

public class RCC_Settings
{
    static RCC_Settings instance;
    public static RCC_Settings Instance => instance ??= new RCC_Settings();

    public enum BehaviorType { Simulator, Drift }
    public enum MobileController { TouchScreen, Gyro, SteeringWheel, Joystick }

    public BehaviorType behaviorType;
    public MobileController mobileController;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
    public float speed;
    public RCC_WheelCollider FrontLeftWheelCollider;
    public RCC_WheelCollider RearLeftWheelCollider;
}

public class RCC_WheelCollider : MonoBehaviour
{
    public WheelCollider wheelCollider => GetComponent<WheelCollider>();
}

public static class RCC_Customization
{
    public static void SetFrontSuspensionsDistances(RCC_CarControllerV3 car, float distance)
    {
        // Only the front-left wheel's suspension distance changes in this stub, unlike the real
        // asset, which sets both front wheels.
        car.FrontLeftWheelCollider.wheelCollider.suspensionDistance = distance;
    }

    public static void SetRearSuspensionsDistances(RCC_CarControllerV3 car, float distance)
    {
        // Only the rear-left wheel's suspension distance changes in this stub, unlike the real
        // asset, which sets both rear wheels.
        car.RearLeftWheelCollider.wheelCollider.suspensionDistance = distance;
    }
}

/// <summary>Keeps a colour in PlayerPrefs as its four channels.</summary>
public static class RCC_PlayerPrefsX
{
    public static void SetColor(string key, Color color)
    {
        PlayerPrefs.SetFloat(key + "_r", color.r);
        PlayerPrefs.SetFloat(key + "_g", color.g);
        PlayerPrefs.SetFloat(key + "_b", color.b);
        PlayerPrefs.SetFloat(key + "_a", color.a);
    }

    public static Color GetColor(string key, Color defaultValue)
    {
        return new Color(PlayerPrefs.GetFloat(key + "_r", defaultValue.r), PlayerPrefs.GetFloat(key + "_g", defaultValue.g),
            PlayerPrefs.GetFloat(key + "_b", defaultValue.b), PlayerPrefs.GetFloat(key + "_a", defaultValue.a));
    }
}

public class RCC_Camera : MonoBehaviour
{
    public enum CameraMode { TPS, FPS }

    public CameraMode cameraMode;
    public GameObject target;

    public void SetTarget(GameObject player) => target = player;
}

public class RCC_UIDashboardDisplay : MonoBehaviour
{
    public enum DisplayType { Padrao, Off }

    public DisplayType displayType;

    public void SetDisplayType(DisplayType type) => displayType = type;
}

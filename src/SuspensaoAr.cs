using UnityEngine;

/// <summary>
/// The air suspension; its sound stops once the player is inside the car.
/// </summary>
public class SuspensaoAr : MonoBehaviour
{
    //Instancear esta classe
    private static SuspensaoAr instance;
    public GameObject somSuspensao;

    //Instanceando
    public static SuspensaoAr Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<SuspensaoAr>();
            }
            return instance;
        }
    }

    public void ChamarDesligarSomSupensao()
    {
        somSuspensao.SetActive(false);
    }
}

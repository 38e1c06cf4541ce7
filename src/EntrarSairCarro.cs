/*
 * Shows `bntEntrar` while a collider tagged "Player" is inside this trigger and hides it when that
 * collider leaves. `OnTriggerStay` fires every physics step, so the button is re-enabled
 * continuously while the player stays inside.
 */
using UnityEngine;

public class EntrarSairCarro : MonoBehaviour
{
    public GameObject bntEntrar;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerStay(Collider other)
    {
        if(other.tag == "Player")
        {
            bntEntrar.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            bntEntrar.SetActive(false);
        }
    }

}

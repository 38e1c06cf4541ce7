/*
 * Lets callers steady a camera's Rigidbody after it is re-parented: `FixShake` starts a coroutine
 * that does nothing without a Rigidbody. Otherwise it waits one physics step, turns interpolation
 * off, waits another step and turns it back on, so interpolation restarts from the new parent.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/Camera/RCC LadoEsquerdo Camera")]
public class Cam2 : MonoBehaviour
{


    // Fix Shake Camera.
    public void FixShake()
    {
        StartCoroutine(FixShakeDelayed());
    }

    // Enabling interpolation to prevent camera shake while parenting to player.
    IEnumerator FixShakeDelayed()
    {
        if (!GetComponent<Rigidbody>())
            yield break;

        yield return new WaitForFixedUpdate();
        // The Rigidbody is fetched again after each wait, since it could have been removed while
        // the coroutine was suspended.
        GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.None;

        yield return new WaitForFixedUpdate();
        GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
    }

}

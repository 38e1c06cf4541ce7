using UnityEngine;

/// <summary>
/// The player's third-person controls.
/// </summary>
public class ThirdPersonInput : MonoBehaviour
{
    /// <summary>
    /// Stops the player's body, so that no speed from the ride carries over when physics is back.
    /// </summary>
    public void ResetarPHY()
    {
        Rigidbody rb = GetComponent<Rigidbody>();
        rb.velocity = Vector3.zero;
        rb.angularVelocity = Vector3.zero;
    }
}

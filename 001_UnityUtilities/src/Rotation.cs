using UnityEngine;

/// <summary>
/// Turns the object continuously by RotationSpeed degrees per second.
/// </summary>
public class Rotation : MonoBehaviour
{
    public Vector3 RotationSpeed;

    void Update()
    {
        transform.localEulerAngles += RotationSpeed * Time.deltaTime;
    }
}

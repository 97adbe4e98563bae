/*
 * Spins its object every frame at Speed degrees per second around each local axis whose RotateOn
 * flag is set.
 */
using UnityEngine;

public class AutoRotate : MonoBehaviour
{
    public float Speed = 5f;
    public bool RotateOnX = true;
    public bool RotateOnY = true;
    public bool RotateOnZ = true;

    void Update()
    {
        Vector3 degreesPerSecond = Vector3.one * Speed;
        if (!RotateOnX)
        {
            degreesPerSecond.x = 0;
        }

        if (!RotateOnY)
        {
            degreesPerSecond.y = 0;
        }
        if (!RotateOnZ)
        {
            degreesPerSecond.z = 0;
        }

        // Scaling by deltaTime keeps the turn rate independent of frame rate.
        transform.Rotate(degreesPerSecond * Time.deltaTime);
    }
}

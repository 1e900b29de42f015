using UnityEngine;

/// <summary>
/// Spins its object around the vertical axis at rotspeed degrees per second.
/// </summary>
public class Rotatescript : MonoBehaviour
{
    public float rotspeed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, deltaTime is the fixed step, so the speed holds.
        transform.Rotate(Vector3.up * rotspeed * Time.deltaTime);
    }
}

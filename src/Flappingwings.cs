using UnityEngine;

/// <summary>
/// Swings the wing back and forth around the local Y axis like a flap.
/// </summary>
public class Flappingwings : MonoBehaviour
{
    float time;
    public float period;
    public float angle;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        time = time + Time.deltaTime;
        // One full flap takes 2π * period seconds; a period of 0.1 gives about 0.63 seconds.
        float circle = Mathf.Sin(time / period);
        transform.localRotation = Quaternion.Euler(new Vector3(0, circle * angle, 0));
    }
}

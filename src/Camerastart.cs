/*
 * Runs an intro camera that eases toward a target transform while player control is off. On the
 * first key press it removes the logo, re-enables the player and hands the camera to CameraScript
 * on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Camerastart : MonoBehaviour
{
    public Transform targetcamera;
    public Vector3 offset;
    public Text Logo;
    public float smoothspeed = 10f;

    // Start is called before the first frame update
    void Start()
    {
        // Player control starts off so the bird cannot move during the intro.
        FindObjectOfType<PlayerScript>().enabled = false;
    }

    private void FixedUpdate()
    {
        Vector3 idealPosition = targetcamera.position + offset;
        Vector3 smoothPosition = Vector3.Lerp(transform.position, idealPosition, smoothspeed * Time.deltaTime);
        transform.position = smoothPosition;

        Quaternion smoothRotation = Quaternion.Lerp(transform.rotation, targetcamera.rotation, smoothspeed * Time.deltaTime);
        transform.rotation = smoothRotation;
    }

    private void Update()
    {
        if (Input.anyKeyDown )
        {
            Destroy(Logo);
            FindObjectOfType<PlayerScript>().enabled = true;
            GetComponent<CameraScript>().enabled = true;
            // Disabling this component stops its FixedUpdate from fighting CameraScript over the
            // camera transform.
            this.enabled = false;

        }
        

    }

}

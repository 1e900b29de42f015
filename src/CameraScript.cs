/*
 * Eases the camera toward the player on each physics step, and when it starts it switches on
 * player control and shows the game and stick HUD objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraScript : MonoBehaviour
{
    public GameObject PlayerPos;
    public Vector3 offset;
    public GameObject gameUI, SticksUI;

    public float smoothspeed = 10f;
    

    // Start is called before the first frame update
    void Start()
    {
        PlayerPos.GetComponent<PlayerScript>().enabled = true;
        gameUI.SetActive(true);
        SticksUI.SetActive(true);
    }

    private void FixedUpdate()
    {
        Vector3 idealPosition = PlayerPos.transform.position + offset;
        // Lerp closes smoothspeed * deltaTime of the remaining gap on each step. At 10 with a 0.02
        // s step that is 20%, so the camera trails the player instead of snapping to it.
        Vector3 smoothPosition = Vector3.Lerp(transform.position, idealPosition, smoothspeed * Time.deltaTime);
        transform.position = smoothPosition;

        Quaternion smoothRotation = Quaternion.Lerp(transform.rotation, PlayerPos.transform.rotation, smoothspeed * Time.deltaTime);
        transform.rotation = smoothRotation;
    }
}

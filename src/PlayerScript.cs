/*
 * Moves the bird from input while the manager still has energy. The mouse buttons push it up and
 * down, W and S push it along its facing, and A and D turn it. Once energy drops below zero, input
 * is ignored and the manager's outOfEnergy flag is set, which ManagerScript turns into the loss
 * screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour
{
    private Rigidbody birb;
    public float RotSpeed, Speedmultiplier, RegularSpeed;
    private float currentSpeed;
    public GameObject bird;
    public ParticleSystem upgrade, energyUp, leaves;
    bool textActive;
    public Text anyText;
    public AudioSource birdAudioSource;
    public GameObject camerapivotpoint;

    // Start is called before the first frame update
    void Start()
    {
        currentSpeed = RegularSpeed;
        birb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        GameObject theManager = GameObject.Find("Manager");
        ManagerScript manager = theManager.GetComponent<ManagerScript>();

        // Zero still counts as having energy; only a negative value ends control.
        if (manager.currentEnergy >= 0)
        {
            if (Input.GetKey(KeyCode.LeftShift))
            {
                // Holding Left Shift uses Speedmultiplier as the force itself, not as a factor
                // applied to RegularSpeed.
                currentSpeed = Speedmultiplier;
            }
            else
            {
                currentSpeed = RegularSpeed;
            }
            
            if (Input.GetKey(KeyCode.Mouse0))
            {
                // Scaling the impulse by deltaTime keeps the total push per second roughly the
                // same at any frame rate.
                birb.AddForce(transform.up * currentSpeed * Time.deltaTime, ForceMode.Impulse);
            }
            if (Input.GetKey(KeyCode.Mouse1))
            {
                birb.AddForce(-transform.up * currentSpeed * Time.deltaTime, ForceMode.Impulse);
            }
            if (Input.GetKey(KeyCode.W))
            {
                birb.AddForce(transform.forward * currentSpeed * Time.deltaTime, ForceMode.Impulse);
            }
            if (Input.GetKey(KeyCode.S))
            {
                birb.AddForce(-transform.forward * currentSpeed * Time.deltaTime, ForceMode.Impulse);
            }

            if (Input.GetKey(KeyCode.A))
            {
                transform.Rotate(-Vector3.up * RotSpeed * Time.deltaTime);
            }
            if (Input.GetKey(KeyCode.D))
            {
                transform.Rotate(Vector3.up * RotSpeed * Time.deltaTime);
            }

        }
        else
        {

            manager.outOfEnergy = true;
            
        }
    }
}

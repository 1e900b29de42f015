/*
 * Makes a twig a pickup. When the player touches it while not carrying the maximum, it adds one to
 * the manager's sticksHeld, plays leaves and a snap sound, and destroys itself.
 */
using UnityEngine;

public class TwigTriggerScript : MonoBehaviour
{
    public ParticleSystem leaves;
    public AudioClip twigSnap;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {

        GameObject theManager = GameObject.Find("Manager");
        ManagerScript manager = theManager.GetComponent<ManagerScript>();

        GameObject bird = GameObject.Find("Birdwinged");
        PlayerScript player = bird.GetComponent<PlayerScript>();

        // ManagerScript sets maxSticksHeld once it sees two held, so further twigs stay in place
        // until the sticks are delivered at the nest.
        if (other.gameObject.tag == "Player" && manager.maxSticksHeld == false)
        {
            Debug.Log("Bird has picked up " + other.gameObject.name);
            manager.sticksHeld++;
            leaves.Play();
            player.birdAudioSource.PlayOneShot(twigSnap, 0.7f);
            Destroy(gameObject);
            
        }
    }
}

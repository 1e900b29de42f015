/*
 * Shows the nest growing with delivery progress and takes in the sticks the player carries. Each
 * frame it activates the one nest stage object matching the manager's sticksCollected, or none at
 * zero. When the player touches it while carrying sticks, it adds them to sticksCollected, empties
 * the carried count and clears the full flag so more twigs can be picked up. It also plays a
 * particle and sound cue. ManagerScript then reads the new total to decide the win.
 */
using UnityEngine;


public class NestScript : MonoBehaviour
{
    public ParticleSystem upgrade, energyUp;
    public AudioClip upgradeChime;
    /// <summary>
    /// Stage objects in order: nestN is the one shown when N sticks have been delivered.
    /// </summary>
    public GameObject nest1, nest2, nest3, nest4, nest5, nest6, nest7;
    private GameObject theManager;
    private ManagerScript managerScript;
    // Start is called before the first frame update
    void Start()
    {
        // Caches the manager by name for Update. OnTriggerEnter looks it up again on each contact.
        theManager = GameObject.Find("Manager");
        managerScript = theManager.GetComponent<ManagerScript>();

    }

    // Update is called once per frame
    void Update()
    {
        // Values above 7 match no branch, so the last stage shown stays active. Since two sticks
        // can be delivered at once, the count can go from 6 to 8, and ManagerScript ends the run
        // at 7 or more.
        if (managerScript.sticksCollected == 0)
        {
            nest1.SetActive(false);
            nest2.SetActive(false);
            nest3.SetActive(false);
            nest4.SetActive(false);
            nest5.SetActive(false);
            nest6.SetActive(false);
            nest7.SetActive(false);
        }
        else if (managerScript.sticksCollected == 1)
        {
            nest1.SetActive(true);
            nest2.SetActive(false);
            nest3.SetActive(false);
            nest4.SetActive(false);
            nest5.SetActive(false);
            nest6.SetActive(false);
            nest7.SetActive(false);
        }
        else if (managerScript.sticksCollected == 2)
        {
            nest1.SetActive(false);
            nest2.SetActive(true);
            nest3.SetActive(false);
            nest4.SetActive(false);
            nest5.SetActive(false);
            nest6.SetActive(false);
            nest7.SetActive(false);
        }
        else if (managerScript.sticksCollected == 3)
        {
            nest1.SetActive(false);
            nest2.SetActive(false);
            nest3.SetActive(true);
            nest4.SetActive(false);
            nest5.SetActive(false);
            nest6.SetActive(false);
            nest7.SetActive(false);
        }
        else if (managerScript.sticksCollected == 4)
        {
            nest1.SetActive(false);
            nest2.SetActive(false);
            nest3.SetActive(false);
            nest4.SetActive(true);
            nest5.SetActive(false);
            nest6.SetActive(false);
            nest7.SetActive(false);
        }
        else if (managerScript.sticksCollected == 5)
        {
            nest1.SetActive(false);
            nest2.SetActive(false);
            nest3.SetActive(false);
            nest4.SetActive(false);
            nest5.SetActive(true);
            nest6.SetActive(false);
            nest7.SetActive(false);
        }
        else if (managerScript.sticksCollected == 6)
        {
            nest1.SetActive(false);
            nest2.SetActive(false);
            nest3.SetActive(false);
            nest4.SetActive(false);
            nest5.SetActive(false);
            nest6.SetActive(true);
            nest7.SetActive(false);
        }
        else if (managerScript.sticksCollected == 7)
        {
            nest1.SetActive(false);
            nest2.SetActive(false);
            nest3.SetActive(false);
            nest4.SetActive(false);
            nest5.SetActive(false);
            nest6.SetActive(false);
            nest7.SetActive(true);
        }
    }

    void OnTriggerEnter(Collider other)
    {

        GameObject theManager = GameObject.Find("Manager");
        ManagerScript manager = theManager.GetComponent<ManagerScript>();

        GameObject bird = GameObject.Find("Birdwinged");
        PlayerScript player = bird.GetComponent<PlayerScript>();

        // The sticksHeld check keeps an empty-handed visit from playing the effects or touching
        // the counts.
        if (other.tag == "Player" && manager.sticksHeld > 0)
        {
            // Delivers everything carried at once; for example, 3 collected plus 2 held gives 5.
            manager.sticksCollected = manager.sticksCollected + manager.sticksHeld;
            upgrade.Play();
            player.birdAudioSource.PlayOneShot(upgradeChime, 0.7f);
            manager.sticksHeld = 0;
            manager.maxSticksHeld = false;

        }
    }
    
}

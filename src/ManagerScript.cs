/*
 * Holds the run's shared state (energy, sticks carried, sticks delivered), which the pickup, nest
 * and player scripts change. Each frame it turns that state into HUD visibility and possibly a
 * scene change. Energy drains only after the first key press. Seven delivered sticks record a win,
 * and outOfEnergy, set by PlayerScript, records a loss. Either way it writes endState on the
 * persistent endGameData object before loading the end scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ManagerScript : MonoBehaviour
{
    public Image Energy, Stick, SticksFull;
    public Text stickFull;
    public float totalEnergy = 1000, currentEnergy;
    public int sticksHeld;
    public bool maxSticksHeld;
    public int sticksCollected;
    public bool outOfEnergy;
    public bool anyKeyPressed;
    


    // Start is called before the first frame update
    void Start()
    {
        GameObject endGameData = GameObject.Find("endGameData");
        EndGameDataScript endStateScript = endGameData.GetComponent<EndGameDataScript>();
        // endGameData survives scene loads, so endState is reset here to keep a replayed run from
        // inheriting the last result.
        endStateScript.endState = 0;

        Energy.fillAmount = 1;

        stickFull.enabled = false;

        currentEnergy = totalEnergy;
        sticksHeld = 0;
        maxSticksHeld = false;
        sticksCollected = 0;
        outOfEnergy = false;
        anyKeyPressed = false;


    }

    // Update is called once per frame
    void Update()
    {
        if (Input.anyKeyDown && !anyKeyPressed)
        {
            anyKeyPressed = true;
        }
        GameObject endGameData = GameObject.Find("endGameData");
        EndGameDataScript endStateScript = endGameData.GetComponent<EndGameDataScript>();
        if (anyKeyPressed)
        {
            // Drains 30 per second, so the default 1000 lasts about 33 seconds without flowers.
            // currentEnergy itself is not clamped at zero.
            currentEnergy -= 30 * Time.deltaTime;
            Energy.fillAmount = currentEnergy / totalEnergy;
        }
        if (sticksHeld == 1)
        {
            Stick.enabled = true;
            SticksFull.enabled = false;
            stickFull.enabled = false;
        }
        else if (sticksHeld == 2)
        {
            Debug.Log("Stick Capacity Reached");
            Stick.enabled = false;
            SticksFull.enabled = true;
            stickFull.enabled = true;
            // Only NestScript clears maxSticksHeld, on delivery. That flag is what stops
            // TwigTriggerScript pickups at two sticks.
            maxSticksHeld = true;
        }
        else
        {
            Stick.enabled = false;
            SticksFull.enabled = false;
            stickFull.enabled = false;

            
        }

        if (sticksCollected >= 7)
        {
            Debug.Log("Nest Complete");
            endStateScript.endState = 2;
            OpenEndScene();
            
        }

        if (outOfEnergy)
        {
            endStateScript.endState = 1;
            Debug.Log("Energy Gone");
            OpenEndScene();
        }

    }

    public void OpenEndScene()
    {
        SceneManager.LoadScene("EndScene");
    }
}

/*
 * Sets up the end screen from the endState left on the persistent endGameData object, and offers
 * buttons that reload the game scene or quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndSceneScript : MonoBehaviour
{
    public Text victoryMessage, energyDefeatMessage;
    public Button playAgainButton, exitGameButton;
    public RawImage loseBackground, winBackground;

    // Start is called before the first frame update
    void Start()
    {
        // All four visuals start hidden so that only the pair matching the result is shown. An
        // endState other than 1 or 2 leaves the screen showing none of them.
        victoryMessage.enabled = false;
        energyDefeatMessage.enabled = false;
        loseBackground.enabled = false;
        winBackground.enabled = false;
        // Relies on an object named endGameData being present, carried over from the game scene by
        // DontDestroyOnLoad.
        GameObject endGameData = GameObject.Find("endGameData");
        EndGameDataScript endStateScript = endGameData.GetComponent<EndGameDataScript>();
        // ManagerScript writes 1 when energy runs out and 2 when the nest is complete.
        if (endStateScript.endState == 1)
        {
            loseBackground.enabled = true;
            energyDefeatMessage.enabled = true;
        }
        else if (endStateScript.endState == 2)
        {
            winBackground.enabled = true;
            victoryMessage.enabled = true;
        }
    }

    

    public void PlayAgain()
    {
        SceneManager.LoadScene("Test scene");
    }

    public void ExitGame()
    {
        Application.Quit();
    }

}

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Main menu; each public method is wired to one of its buttons.
/// </summary>
public class MainMenuScript : MonoBehaviour
{
    public Button playGame, howToPlay, quitGame;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Play()
    {
        // Starts the game scene, which needs the endGameData object already present.
        SceneManager.LoadScene("Test scene");
    }

    public void HowToPlay()
    {
        SceneManager.LoadScene("HowToPlay");
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}

using UnityEngine;

/// <summary>
/// Carries the game result across scene loads; 0 is playing, 1 is out of energy, 2 is nest
/// complete.
/// </summary>
public class EndGameDataScript : MonoBehaviour
{
    public int endState;
    // Start is called before the first frame update
    void Start()
    {
        // Keeps this object alive so EndSceneScript can read endState after the scene change.
        DontDestroyOnLoad(this);
    }
    
}

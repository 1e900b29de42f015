using UnityEngine;

/// <summary>
/// Scrolls the material texture horizontally to fake flowing water.
/// </summary>
public class FlowingWater : MonoBehaviour
{
    public float scrollSpeed;
    private Renderer rend;
    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();
        
    }

    // Update is called once per frame
    void Update()
    {
        // Grows without bound; at scrollSpeed 0.5, ten seconds gives an offset of 5, which the
        // wrapping texture repeats.
        float offset = Time.time * scrollSpeed;
        rend.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
    }
}

/*
 * Pulses a UI text's alpha between 0.1 and 1.1 in the chosen colour until any key is held, then
 * destroys the Text component and stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextFade : MonoBehaviour
{
	public Text anyText;
	public Color color;
    bool textActive;
    bool m_fading;

	void Start()
	{
		anyText = GetComponent<Text>();
        textActive = true;
	}

	void Update()
	{
        if (Input.anyKey)
        {
            Destroy(anyText);
            textActive = false;
            
        }
        if (textActive)
        {
            
            anyText.color = new Color(color.r, color.g, color.b, 0.1f + Mathf.PingPong(Time.time * 1.3f, 1));
            
        }
	}
}

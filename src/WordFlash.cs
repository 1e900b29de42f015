/*
 * Blinks a UI text in an endless coroutine started once at Start. It begins blank for 0.75
 * seconds, then shows the prompt for 0.75 seconds, and repeats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class WordFlash : MonoBehaviour
{
    private Text flashingText;

    void Start()
    {
        flashingText = GetComponent<Text>();



        StartCoroutine(BlinkText());
    }

    public IEnumerator BlinkText()
    {
        while (true)
        {
            flashingText.text = string.Empty;
            yield return new WaitForSeconds(0.75f);
            flashingText.text = "Press Any Key";
            yield return new WaitForSeconds(0.75f);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}

/*
 * Makes a flower a reusable energy pickup. When the player touches it in bloom, it shrinks to
 * almost nothing, adds energyboost to the manager's energy and plays effects. After bloomdelay
 * unscaled seconds it regrows and can then be picked again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GrowTestScript : MonoBehaviour
{
    public bool inBloom;
    public float growSpeed;
    public float maxDimension, minDimension;
    public float bloomdelay;
    public int energyboost;
    public GameObject Manager;
    public ParticleSystem flowerPartciles;
    public AudioClip energySound;
    // Start is called before the first frame update
    void Start()
    {
        inBloom = true; 
    }

    void OnTriggerEnter(Collider other)
    {
        GameObject bird = GameObject.Find("Birdwinged");
        PlayerScript player = bird.GetComponent<PlayerScript>();
        if (other.gameObject.tag == "Player" && inBloom == true)
        {
            // Clearing inBloom first stops repeated triggers during the regrowth from granting
            // energy again.
            inBloom = false;

            transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);

            Manager.GetComponent<ManagerScript>().currentEnergy = Manager.GetComponent<ManagerScript>().currentEnergy + energyboost;
            flowerPartciles.Play();
            player.birdAudioSource.PlayOneShot(energySound, 0.7f);
            StartCoroutine(WaitBloom(bloomdelay));
        }
    }

    IEnumerator WaitBloom(float seconds)
    {
        yield return new WaitForSecondsRealtime(seconds);
        // Grows each axis by 0.1 * growSpeed per second until x passes 0.25. With growSpeed 1 the
        // climb from 0.01 takes about 2.4 seconds, and the final scale may slightly overshoot
        // 0.25.
        while (transform.localScale.x <= 0.25)
        {


            transform.localScale += new Vector3(0.1f, 0.1f, 0.1f) * growSpeed * Time.deltaTime;
            yield return null;

        }

        inBloom = true;

    }

}

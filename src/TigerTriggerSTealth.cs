/*
 * Stealth tiger entry: when the player enters, it plays the tiger's first clip, activates the
 * tiger at a spawn point and starts the player's TigerEntry coroutine. The tiger is held for a
 * one-second pause before the chase begins. The player field has to be set on the component, since
 * nothing here looks it up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TigerTriggerSTealth : MonoBehaviour {
    public GameObject tiger;
    public PlayerController player;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            GameController.instance.timeForTiger = false;
            // Stop then Play restarts the clip from its beginning even if it was already playing.
            tiger.GetComponent<TigerScript>().audioSource.clip = tiger.GetComponent<TigerScript>().audios[0];
            tiger.GetComponent<TigerScript>().audioSource.Stop();
            tiger.GetComponent<TigerScript>().audioSource.Play();
            tiger.SetActive(true);
            // The tiger spawns at the second child of the parent GroundScript's object.
            tiger.transform.position = GetComponentInParent<GroundScript>().transform.GetChild(1).position;
            StartCoroutine(Chase());
            StartCoroutine(col.GetComponent<PlayerController>().TigerEntry());
        }

    }


    IEnumerator Chase()
    {
        // With chase false, TigerScript.Update sets walkSpeed to 0, so the tiger waits out the
        // pause.
        tiger.GetComponent<TigerScript>().chase = false;
        player.hor = 0;
        player.WonderImage.SetActive(true);
        yield return new WaitForSeconds(1f);
        player.WonderImage.SetActive(false);
        tiger.GetComponent<TigerScript>().StopChase = false;
        tiger.GetComponent<TigerScript>().chase = true;
    }
}

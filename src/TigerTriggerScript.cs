/*
 * Tiger entry: when the player enters, it plays the tiger's first clip, gives the tiger the
 * player, activates it at a spawn point and sets TigerExist. The chase starts at once while
 * WonderImage shows for two seconds, after which StopChase is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TigerTriggerScript : MonoBehaviour {
    public GameObject tiger;
    public PlayerController player;

    // Use this for initialization
    void Start () {
        // The player is looked up in the scene here; Chase and the tiger handoff use this
        // reference, not the collider.
        player = FindObjectOfType<PlayerController>();
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            GameController.instance.timeForTiger = false;
            tiger.GetComponent<TigerScript>().audioSource.clip = tiger.GetComponent<TigerScript>().audios[0];
            tiger.GetComponent<TigerScript>().audioSource.Stop();
            tiger.GetComponent<TigerScript>().audioSource.Play();
            // With the player assigned, TigerScript.Update begins chasing, timing and escape
            // checks without waiting for TigerSightScript.
            tiger.GetComponent<TigerScript>().player = player;
            tiger.SetActive(true);
            tiger.transform.position = GetComponentInParent<GroundScript>().transform.GetChild(1).position;
            StartCoroutine(Chase());
            StartCoroutine(col.GetComponent<PlayerController>().TigerEntry());
            // TigerExist makes TigerScript.TigerPlay start counting down its chase timer.
            GameController.instance.TigerExist = true;
        }

    }

    IEnumerator Chase()
    {
        tiger.GetComponent<TigerScript>().chase = true;
        player.WonderImage.SetActive(true);
        yield return new WaitForSeconds(2);
        player.WonderImage.SetActive(false);
        // Until this runs, a StopChase left set by an earlier chase keeps the tiger at the fixed
        // speed of 8.
        tiger.GetComponent<TigerScript>().StopChase = false;
    }
}

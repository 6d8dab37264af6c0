/*
 * Handles trigger hits from a sword collider. An enemy sword damages a player who is neither hurt
 * nor blocking, or plays block feedback if the player is blocking. A player sword knocks back and
 * damages an unhurt, living enemy. Splash shows an effect object briefly.
 */
using UnityEngine;
using System.Collections;
public class KnifeScript : MonoBehaviour {
	/// <summary>
	/// Damage passed to TakeDamage on whichever side is hit.
	/// </summary>
	public float ReduceAmount;

	void OnTriggerEnter2D(Collider2D col)
	{
		
		if (col.tag == "Player" && transform.tag == "EnemySword") {
			PlayerController Player = col.gameObject.GetComponent<PlayerController> ();
			if (Player.IsHurt == false && Player.block==false) {
				StartCoroutine (Player.TakeDamage (ReduceAmount));
				StartCoroutine (Splash (Player.AttackSplash));
				// Records on the player the enemy that owns this sword.
				Player.enemy = gameObject.GetComponentInParent<EnemyScript> ();
			}
			else if(Player.IsHurt==false && Player.block==true)
			{
				// Stopping before playing restarts the block sound on every blocked hit.
				Player.BlockSound.Stop ();
				Player.BlockSound.Play ();
				StartCoroutine (Splash (Player.BlockSplash));
			}
		}
		if (col.tag == "Enemy" && transform.tag == "PlayerSword") {
			EnemyScript Enemy = col.gameObject.GetComponent<EnemyScript>();
			if(Enemy.Ishurt==false && Enemy.IsDead==false)
			{
				// The push is 250 along the player's facingDir and 200 upward; for example, a
				// facingDir of -1 gives (-250, 200).
				col.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (250f*transform.GetComponentInParent<PlayerController>().facingDir, 200f));
				StartCoroutine (Enemy.TakeDamage (ReduceAmount));
			}
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{

		if (col.tag == "Player" && transform.tag == "EnemySword") {
			PlayerController Player = col.gameObject.GetComponent<PlayerController>();
			StopCoroutine (Player.TakeDamage (ReduceAmount));
		}
	}

	IEnumerator Splash(GameObject splash)
	{
		splash.SetActive (true);
		// The effect stays visible for half a second.
		yield return new WaitForSeconds (0.5f);
		splash.SetActive (false);
	}
}

/*
 * Fruit pickup. On Player contact it plays its sound and hides its sprite. It then increments the
 * counter chosen by index (1 mango, 2 banana) in both CurrentCollections and Scores. It shows a
 * floating message and deactivates itself a second later.
 */
using UnityEngine;

public class Collectable : MonoBehaviour
{
    private GameController controller;
	public int index;
    private AudioSource audio;
    private SpriteRenderer mesh;
	[SerializeField]
	private string Message;
	[SerializeField]
	private Color color;

	void Start()
	{
		controller = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        audio = gameObject.GetComponent<AudioSource>();
        mesh = gameObject.GetComponent<SpriteRenderer>();
	}

	
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Player")
		{
            audio.Stop();
            audio.Play();
            mesh.enabled = false;
			// Any other index changes no counters and leaves Message as serialized.
			ScoreCounter(index);
			CombatTextManager.Instance.CreateText(col.transform.position, Message, color);
            // The delay lets the pickup sound play before deactivation.
            Invoke("MakeInactive", 1.0f);
		}
	}

	void ScoreCounter(int index)
	{
		switch(index)
		{
			case 1:
			CurrentCollections.Instance.Mango++;
			Scores.Instance.collectables.Mango++;
			Message = "Mango 1+";
			break;
			case 2:
			CurrentCollections.Instance.Banana++;
			Scores.Instance.collectables.Banana++;
			Message = "Banana 1+";
			break;
		}
	}

    void MakeInactive()
    {
        gameObject.SetActive(false);
    }

}

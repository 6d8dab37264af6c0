/*
 * Health pickup. On Player contact it plays its sound, hides its sprite, adds health capped at 20,
 * shows a floating message, and deactivates itself a second later.
 */
using UnityEngine;

public class AidScript : MonoBehaviour
{
    public int index;
    private AudioSource audio;
    private SpriteRenderer mesh;
    [SerializeField]
    private string Message;
    [SerializeField]
    private Color color;
    /// <summary>
    /// Not serialized, so it stays 0 until ScoreCounter sets it; an index other than 1 or 2 adds
    /// nothing.
    /// </summary>
    private float increaseAmount;

    void Start()
    {
        audio = gameObject.GetComponent<AudioSource>();
        mesh = gameObject.GetComponent<SpriteRenderer>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            audio.Stop();
            audio.Play();
            mesh.enabled = false;
            // Must run first, since it sets increaseAmount and Message, which the next lines read.
            ScoreCounter(index);
            col.GetComponent<PlayerController>().health = col.GetComponent<PlayerController>().health + increaseAmount;
            // Example: health 18 plus 5 gives 23, which is reset to 20.
            if (col.GetComponent<PlayerController>().health > 20)
            {
                col.GetComponent<PlayerController>().health = 20f;
            }
            CombatTextManager.Instance.CreateText(col.transform.position, Message, color);
            // Only the sprite is hidden meanwhile, so the object stays active while the sound
            // plays.
            Invoke("MakeInactive", 1.0f);
        }
    }

    void ScoreCounter(int index)
    {
        switch(index)
        {
            case 1:
                increaseAmount = 5;
                Message = "Health Increased";
                break;
            case 2:
                increaseAmount = 5;
                Message = "Health Increased";
                break;
        }
    }

    void MakeInactive()
    {
        gameObject.SetActive(false);
    }
}

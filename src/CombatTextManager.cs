/*
 * Spawns combat text under a canvas at the player's screen position and hands each piece the
 * manager's shared speed, direction and fade time.
 */
using UnityEngine;

public class CombatTextManager : MonoBehaviour {
    private static CombatTextManager instance;
    public GameObject TextPrefab;
    public RectTransform canvasTransform;
    public float speed;
    public Vector3 direction;
    public float FadeTime;

    public static CombatTextManager Instance
    {
        get
        {
            // Finds the scene's manager on first access and caches it; stays null if the scene has
            // none.
            if(instance == null)
            {
                instance = GameObject.FindObjectOfType<CombatTextManager>();
            }
            return instance;
        }
    }

    public void CreateText(Vector3 position, string Message, Color color)
    {
        GameObject temp = Instantiate(TextPrefab, position, canvasTransform.rotation);

        temp.transform.SetParent(canvasTransform);

        // The position argument only sets the spawn point; the text is then moved to the player's
        // screen point, so every message appears over the player.
        Vector2 ScreenLocation = Camera.main.WorldToScreenPoint(GameObject.FindGameObjectWithTag("Player").transform.position);

        temp.transform.position = ScreenLocation;

        temp.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        temp.GetComponent<CombatText>().Initialize(speed, direction, FadeTime);

        temp.GetComponent<UnityEngine.UI.Text>().text = Message;

        temp.GetComponent<UnityEngine.UI.Text>().color = color;
    }
}

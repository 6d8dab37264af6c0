using UnityEngine;

/// <summary>
/// On the main camera: follows the player along x. During a battle it stays between xMin and xMax, which
/// GroundScript sets from the arena's walls widened by thresHold.
/// </summary>
public class CameraScript : MonoBehaviour
{
    public bool BattleCam;
    public float xMin;
    public float xMax;
    public float thresHold;

    private Transform player;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void LateUpdate()
    {
        float x = player.position.x;
        if (BattleCam)
        {
            x = Mathf.Clamp(x, xMin, xMax);
        }
        transform.position = new Vector3(x, transform.position.y, transform.position.z);
    }
}

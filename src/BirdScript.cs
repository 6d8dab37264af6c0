/*
 * Moves the object along its negative local x at FlySpeed units per second.
 */
using UnityEngine;

public class BirdScript : MonoBehaviour
{
    [SerializeField]
    private float FlySpeed;

    void Start()
    {

    }

    void Update()
    {
        transform.Translate(-FlySpeed * Time.deltaTime, 0f, 0f);
    }
}

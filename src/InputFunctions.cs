/*
 * An empty component: Start has no body and there are no other members.
 */
using UnityEngine;

public class InputFunctions : MonoBehaviour
{
    void Start()
    {
    }

   
}

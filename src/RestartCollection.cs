/*
 * Component with no behaviour: its only member, Start, is empty.
 */
using UnityEngine;

public class RestartCollection : MonoBehaviour
{
    void Start()
    {
    }
}

using UnityEngine;

/// <summary>
/// Start is empty, so attaching this component changes no behaviour.
/// </summary>
public class TreeDisableScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
}

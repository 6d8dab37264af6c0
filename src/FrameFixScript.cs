/*
 * Turns vsync off so Application.targetFrameRate takes effect, then reapplies the inspector value
 * each frame if anything else changes it.
 */
using UnityEngine;

public class FrameFixScript : MonoBehaviour {

    public int targetFrameRate;
    // Use this for initialization
    void Start () {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = targetFrameRate;
	}
	
void Update()
    {
        if(targetFrameRate != Application.targetFrameRate)
        {
            Application.targetFrameRate = targetFrameRate;
        }
    }
}

/*
 * Splash screen: the first CanvasGroup found starts opaque and fades out over the first second,
 * then fades back in after the three-second minimum and loads MenuScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Preloader : MonoBehaviour {
	
	CanvasGroup fadeGroup;
	float loadTime;
	float minimumLogoTime =3f;
	// Use this for initialization
	void Start () {
		fadeGroup = FindObjectOfType<CanvasGroup>();
		fadeGroup.alpha = 1;


		if(Time.time < minimumLogoTime){
			loadTime=minimumLogoTime;
		}else{
			loadTime=Time.time;
		}

	}
	
	// Update is called once per frame
	void Update () {

		if(Time.time < minimumLogoTime){
			fadeGroup.alpha=1-Time.time;
		}
		if(Time.time > minimumLogoTime&&loadTime!=0){
			// For example, at Time.time 3.5 alpha is 0.5, and at 4.0 it reaches 1 and the menu
			// loads.
			fadeGroup.alpha = Time.time-minimumLogoTime;
			if(fadeGroup.alpha>=1){
				SceneManager.LoadScene("MenuScene");
			}
		}

		
	}
}

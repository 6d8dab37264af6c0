/*
 * Floating text that moves each frame along a set direction and fades its alpha to zero over
 * FadeTime seconds, then destroys itself; Initialize must be called to set motion and start the
 * fade.
 */
using UnityEngine;
using System.Collections;

public class CombatText : MonoBehaviour {
    private float speed;
    private Vector3 direction;
    private float FadeTime;

    // Update is called once per frame
    void Update () {
        float translation = speed * Time.deltaTime;
        transform.Translate(direction * translation);
    }

    public void Initialize(float speed, Vector3 direction, float FadeTime)
    {
        this.speed = speed;
        this.FadeTime = FadeTime;
        this.direction = direction;
        StartCoroutine(Fadeout());
    }

    private IEnumerator Fadeout()
    {
        float StartAlpha = GetComponent<UnityEngine.UI.Text>().color.a;

        // E.g. FadeTime 2 gives rate 0.5, so progress reaches 1 after about 2 seconds of frames;
        // FadeTime 0 makes rate infinite and ends the fade after the first frame.
        float rate = 1.0f / FadeTime;

        float progress = 0;

        while (progress < 1) {
            Color tmpcolor = GetComponent<UnityEngine.UI.Text>().color;

            GetComponent<UnityEngine.UI.Text>().color = new Color(tmpcolor.r, tmpcolor.g, tmpcolor.b, Mathf.Lerp(StartAlpha, 0, progress)); progress += rate * Time.deltaTime;

            yield return null;
        }

        Destroy(gameObject);
    }
}

/*
 * Fades a black Image overlay over about one second when the scene starts. The alpha comes from
 * the curve at the time that remains.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SceneFader : MonoBehaviour {

    public Image img;
    public AnimationCurve curve;

    void Start() {
        StartCoroutine(FadeIn());
    }

    IEnumerator FadeIn()
    {
        // t runs from 1 down to 0 by frame time, so the curve's value at 1 is the first alpha
        // shown and its value near 0 is the last.
        float t = 1f;

        while (t > 0f)
        {
            t -= Time.deltaTime;
            float a = curve.Evaluate(t);
            img.color = new Color(0f, 0f, 0f, a);
            yield return 0;
        }
    }


}

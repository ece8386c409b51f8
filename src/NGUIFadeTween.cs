/*
 * Waits for the delay, then steps the object's UIWidget alpha in a straight line, once a frame,
 * from its value at that moment to the target, ending exactly on it. A zero duration jumps
 * straight to the target.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Fades the widget on this object to an alpha.
/// </summary>
public class NGUIFadeTween : MonoBehaviour {
	public void FadeToTween(float alpha, float duration, float delay) {
		StartCoroutine(Fade(alpha, duration, delay));
	}

	private IEnumerator Fade(float alpha, float duration, float delay) {
		yield return new WaitForSeconds(delay);
		UIWidget widget = GetComponent<UIWidget>();
		float from = widget.alpha;
		for(float t = 0f; t < duration; t += Time.deltaTime) {
			widget.alpha = from + (alpha - from) * (t / duration);
			yield return null;
		}
		widget.alpha = alpha;
	}
}

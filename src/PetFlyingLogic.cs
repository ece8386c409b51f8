using UnityEngine;
using System.Collections;

/// <summary>
/// A pet that flies from where it is, bending towards a turn point, to its target, and is gone
/// when it arrives.
/// </summary>
public class PetFlyingLogic : MonoBehaviour {
	private const float FLY_TIME = 0.8f;

	public void MoveToPosition(Vector3 target, Vector3 turnPoint) {
		StartCoroutine(Fly(transform.position, turnPoint, target));
	}

	private IEnumerator Fly(Vector3 start, Vector3 turnPoint, Vector3 target) {
		for(float t = 0f; t < 1f; t += Time.deltaTime / FLY_TIME) {
			transform.position = start * ((1 - t) * (1 - t)) + turnPoint * (2 * (1 - t) * t) + target * (t * t);
			yield return null;
		}
		transform.position = target;
		gameObject.SetActive(false);
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Shakes this object around where it stands with Noise, then puts it back. ShakeCamera starts
/// ShakeWait by name; a shake started during another keeps the place from before the first.
/// </summary>
public class CameraShaker : MonoBehaviour
{
	public float ShakeTime = 0.5f;
	public float Amount = 0.3f;
	public float Speed = 20f;
	int shakes;
	Vector3 startPosition;

	IEnumerator ShakeWait()
	{
		if (shakes++ == 0) startPosition = transform.position;
		Noise x = new Noise (Speed);
		Noise y = new Noise (Speed);
		Noise z = new Noise (Speed);
		for (float t = 0; t < ShakeTime; t += Time.deltaTime) {
			transform.position = startPosition + new Vector3 (x.Update (), y.Update (), z.Update ()) * Amount;
			yield return null;
		}
		if (--shakes == 0) transform.position = startPosition;
	}
}

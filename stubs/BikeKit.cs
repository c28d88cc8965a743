// Stands in for the bike kit's scripts (BikeControl, BikeCamera, CameraShake): the members that
// Player calls. The bike's physics and the camera's follow are not rebuilt.
using UnityEngine;

public class BikeControl : MonoBehaviour
{
	public float speed;
	public float accelFwd;
}

public class BikeCamera : MonoBehaviour
{
}

/// <summary>
/// While enabled, moves its object by up to amount at random for duration seconds, then puts it back.
/// </summary>
public class CameraShake : MonoBehaviour
{
	Vector3 origin;
	float amount, remaining;

	public void ShakeCamera (float amount, float duration)
	{
		if (remaining <= 0) {
			origin = transform.position;
		}
		this.amount = amount;
		remaining = duration;
	}

	void Update ()
	{
		if (remaining > 0) {
			remaining -= Time.deltaTime;
			transform.position = remaining > 0 ? origin + new Vector3 (Random.Range (-amount, amount), Random.Range (-amount, amount), 0) : origin;
		}
	}
}

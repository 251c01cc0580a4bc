// Stand-in for the iTween tweening plug-in: MoveTo moves an object to a point in a straight line
// over the given seconds of game time.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from;
	Vector3 to;
	float duration;
	float elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.elapsed = 0f;
		tween.from = target.transform.position;
		tween.to = position;
		tween.duration = time;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.position = Vector3.Lerp(from, to, duration > 0f ? elapsed / duration : 1f);
		if (elapsed >= duration)
			Destroy(this);
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Moves its transform leg by leg along the children of source, time seconds a leg, starting with
/// child i after delay seconds. Fields are read from Start on, as they are set after AddComponent.
/// </summary>
public class RandomMovement : MonoBehaviour {

	public GameObject source;
	public float delay;
	public float time = 1f;
	public int i;
	public bool loop = true;
	public bool startFromFirstPoint;

	IEnumerator Start()
	{
		// Waits at least a frame, so a source set by another Start is in place.
		yield return new WaitForSeconds(delay);
		Transform path = source.transform;
		i %= path.childCount;
		if(startFromFirstPoint)
			transform.position = path.GetChild(0).position;
		while(true)
		{
			Vector3 from = transform.position;
			Vector3 to = path.GetChild(i).position;
			for(float t = 0f; t < time; )
			{
				t += Time.deltaTime;
				transform.position = Vector3.Lerp(from, to, t / time);
				yield return null;
			}
			if(++i >= path.childCount)
			{
				if(!loop)
					yield break;
				i = 0;
			}
		}
	}
}

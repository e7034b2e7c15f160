using UnityEngine;

/// <summary> The thrown decoy: it lives liveTime seconds, then goes; bHasEgg is true meanwhile. </summary>
[RequireComponent(typeof(Rigidbody))]
public class Egg : MonoBehaviour
{
	public static bool bHasEgg;
	public static float liveTime = 10f;

	void Start()
	{
		bHasEgg = true;
		Invoke("Die", liveTime);
	}

	void Die()
	{
		Destroy(gameObject);
	}

	void OnDestroy()
	{
		bHasEgg = false;
	}
}

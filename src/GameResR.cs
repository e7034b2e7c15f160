using UnityEngine;

/// <summary>
/// Holder of the game's prefabs (on the GamePlay root): hands the maps to the map manager and the
/// decoy to its prop when it wakes.
/// </summary>
public class GameResR : MonoBehaviour
{
	public GameObject[] maps;
	public GameObject decoy;

	void Awake()
	{
		GameR.mapManager.setMapsRref(maps);
		GameR.propManager.getDecoy().pref = decoy;
	}
}

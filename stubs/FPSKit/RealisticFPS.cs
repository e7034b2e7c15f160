// Stand-in for the Realistic FPS kit (outside code): the camera kick, weapon switching, weapon state and mouse look the play scene touches.
using System.Collections;
using UnityEngine;

public class CameraKick : MonoBehaviour
{
	public GameObject weaponObj;
}

public class PlayerWeapons : MonoBehaviour
{
	// Slot i+1 holds the game's weapon i; slot 0 is not a gun.
	public GameObject[] weaponOrder;

	public IEnumerator SelectWeapon(int index)
	{
		for (int i = 0; i < weaponOrder.Length; i++) weaponOrder[i].SetActive(i == index);
		yield break;
	}
}

public class WeaponBehavior : MonoBehaviour
{
	public int weaponNumber;	// the game's weapon index (GameR.weaponManager.GetWeapon)
	public int ammo;			// spare clips
	public int bulletsLeft;
	public GameObject weaponMesh;
	public float zoomFOV = 60f;

	void Start()
	{
		bulletsLeft = GameR.weaponManager.GetWeapon(weaponNumber).getBullets();
		SetAmmo();
	}

	public void SetAmmo()
	{
		ammo = GameR.weaponManager.GetWeapon(weaponNumber).getClips();
	}
}

public class SmoothMouseLook : MonoBehaviour
{
	public static SmoothMouseLook smoothMouseLook;
	void Awake() { smoothMouseLook = this; }
}

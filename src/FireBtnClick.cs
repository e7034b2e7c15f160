using UnityEngine;

/// <summary> The fire button: bPressedFireBtn is true while it is held. </summary>
public class FireBtnClick : MonoBehaviour
{
	public static bool bPressedFireBtn;

	void OnPress(bool isPressed)
	{
		bPressedFireBtn = isPressed;
	}
}

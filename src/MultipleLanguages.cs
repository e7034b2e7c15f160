using UnityEngine;

/// <summary> A label (tagged "SetLanguage") that shows its English or Chinese text. </summary>
public class MultipleLanguages : MonoBehaviour
{
	public string english;
	public string chinese;

	public void setlanguage(bool chinese)
	{
		GetComponent<UILabel>().text = chinese ? this.chinese : english;
	}
}

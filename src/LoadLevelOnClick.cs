/*
 * An NGUI click loads the scene named in levelName, skipping a null or empty name.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Load Level On Click")]
public class LoadLevelOnClick : MonoBehaviour
{
    public string levelName;

    void OnClick()
    {
        if (!string.IsNullOrEmpty(levelName)) Application.LoadLevel(levelName);
    }
}

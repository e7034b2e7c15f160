/*
 * Holds a scene name set in the inspector; no logic.
 */
using UnityEngine;

public class MenuNode : MonoBehaviour
{
    public string sceneName;
}

/*
 * Keeps the first instance's GameObject alive across scene loads; any later copy destroys its own
 * GameObject in Awake.
 */
using UnityEngine;

public class LoadLevelUnDestroy : MonoBehaviour
{

    public static GameObject Instance;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = gameObject;
            DontDestroyOnLoad(this.transform.gameObject);
        }
        else
        {
            Destroy(this.transform.gameObject);
        }
    }
}

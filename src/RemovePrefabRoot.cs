/*
 * Detaches each listed child to the scene root, then destroys its own object after the last one is
 * detached.
 */
using UnityEngine;

public class RemovePrefabRoot : MonoBehaviour
{
    public GameObject[] children;

    private void Awake()
    {
        for (int i = 0; i < children.Length; i++)
        {
            children[i].transform.parent = null;
            if (i >= (children.Length - 1))
            {
                Destroy(gameObject);
            }
        }
    }
}

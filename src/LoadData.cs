/*
 * Shows and hides a loading overlay through the static Instance, which Start sets while hiding the
 * overlay.
 */
using UnityEngine;

public class LoadData : MonoBehaviour
{

    public GameObject loadDataObj;
    public static LoadData Instance;
    void Start()
    {
        Instance = this;
        loadDataObj.SetActive(false);
    }
    public void ShowLoadData()
    {
        loadDataObj.SetActive(true);
    }
    public void HideLoadData()
    {
        loadDataObj.SetActive(false);
    }
}

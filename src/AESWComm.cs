using UnityEngine;

/// <summary>
/// The zombie mode's equipment frame: one page per prop kind (PropsClassify order) and one per
/// gun slot (QWPType order). It is the zombie scene's first screen: the frame shows at start.
/// </summary>
public class AESWComm : MonoBehaviour
{
    public static AESWComm aeswComm;
    public GameObject aeswObj;
    public GameObject[] equips = new GameObject[5];
    public GameObject[] weapons = new GameObject[2];

    void Awake()
    {
        aeswComm = this;
        ShowAESWComm(true);
    }

    /// <summary> Shows or hides the frame, its pages hidden. </summary>
    public void ShowAESWComm(bool bShow)
    {
        foreach (GameObject go in equips) go.SetActive(false);
        foreach (GameObject go in weapons) go.SetActive(false);
        aeswObj.SetActive(bShow);
    }

    public void ShowEquip(PropsClassify type)
    {
        ShowPage(equips[(int)type]);
    }

    public void ShowWeapon(QWPType type)
    {
        ShowPage(weapons[(int)type]);
    }

    private void ShowPage(GameObject page)
    {
        ShowAESWComm(true);
        page.SetActive(true);
    }
}

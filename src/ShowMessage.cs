using UnityEngine;

/// <summary>
/// A short message line. It hides 2 s after it was shown, counted in real time so a message shown
/// in pause (timeScale 0) goes too.
/// </summary>
public class ShowMessage : MonoBehaviour
{
    public static ShowMessage msg;
    public UILabel label;
    private float hideTime;

    void Awake()
    {
        msg = this;
        label.gameObject.SetActive(false);
    }

    void Update()
    {
        if (label.gameObject.activeSelf && (hideTime -= RealTime.deltaTime) <= 0)
        {
            label.gameObject.SetActive(false);
        }
    }

    public void showMsg(string str)
    {
        label.text = str;
        label.gameObject.SetActive(true);
        hideTime = 2f;
    }
}

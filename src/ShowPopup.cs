/*
 * Shows a queue of reward pictures one at a time. Callers fill the static popups list,
 * showPopupList opens the panel at its first entry, and each hidep call steps to the next entry
 * until none remain and the panel closes. Awake stores this instance in the static Showpopup field
 * so other scripts can reach it.
 */
using UnityEngine;
using System.Collections;

public class ShowPopup : MonoBehaviour {
    public static int showcount = 0;
    public static ArrayList popups = new ArrayList();

    public static ShowPopup Showpopup;
    public GameObject PopupPanel;
    public GameObject[] PictureName;
    public static int showid_1 = 0;
    public static int shownum_1 = 0;
    public static int showid_2 = 0;
    public static int shownum_2 = 0;
    public static int showid_3 = 0;
    public static int shownum_3 = 0;

    void Awake()
    {
        Showpopup = this;
        PopupPanel.SetActive(false);
    }

    public void showp(int count, int id_1, int num_1, int id_2, int num_2, int id_3, int num_3)
    {
    }

    public void showPopupList()
    {
        if(popups.Count <= 0)
            return;
        GameSoundResR.gameSoundRes.Playshowpopup();
        // showcount holds how many entries remain, counting the one now on screen.
        showcount = popups.Count;
        PopupPanel.SetActive(true);
        show(((Popups)popups[0]).popup_id, ((Popups)popups[0]).popup_num);
    }

    public void hidep()
    {
        if (showcount > 1)
        {
            showcount--;
            GameSoundResR.gameSoundRes.Playshowpopup();
            // With 3 entries, showcount falls from 3 to 2 and then to 1, so Count minus showcount
            // picks indexes 1 and then 2. The next call closes the panel.
            show(((Popups)popups[popups.Count - showcount]).popup_id, ((Popups)popups[popups.Count - showcount]).popup_num);
        }
        else
        {
            PopupPanel.SetActive(false);
        }
    }

    
    public void show(int id,int num)
    {
        if (id < 0 || id > 8) return;
        for (int count = 0; count < PictureName.Length; count ++)
        {
            PictureName[count].SetActive(false);
        }
        
        PictureName[id].SetActive(true);
        // Ids 2 to 7 hide the count label. Ids 0, 1 and 8 show it as x followed by num, for
        // example x1000.
        if (id > 1 && id < 8)
        {
            PictureName[id].transform.FindChild("num").gameObject.SetActive(false);
        }
        else
        {
            PictureName[id].transform.FindChild("num").gameObject.GetComponent<UILabel>().text = "x" + num;
        }
    }

}

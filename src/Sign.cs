/*
 * Runs a seven-day sign-in panel. Init rebuilds each day button from the saved signedDayIndex and
 * from the day gap returned by DifferDays. ClickSignBtn accepts only the next allowed day, grants
 * that day's rewards and queues their popups, saves today's date and closes the panel.
 * ClickCloseBtn copies the countdown day into the static next field and updates the store's sign
 * controls. While a locked next day is shown, Update refreshes its countdown to the end of the
 * day.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

public class Sign : MonoBehaviour {

    /// <summary>
    /// Countdown labels, one per day. Init shows only the one on the day after the last signed day.
    /// </summary>
    public UILabel[] time = new UILabel[7];
    /// <summary>
    /// Markers shown on the day that can be signed right now.
    /// </summary>
    public GameObject[] Cansign = new GameObject[7];
    /// <summary>
    /// Each button needs children named signed, canSign, notSign and lableday. Its name must be
    /// DayN with N counted from 1, because ClickSignBtn parses the day from the name, so DayBtns[i]
    /// is Day(i+1).
    /// </summary>
    public List<GameObject> DayBtns;
    /// <summary>
    /// Index of the day whose countdown label Update refreshes, or -1 when no countdown is shown.
    /// </summary>
    private static int nowindex = 0;
    /// <summary>
    /// Receives nowindex when the panel closes, so other code can read the countdown day after
    /// nowindex is cleared.
    /// </summary>
    public static int next;

    public void Show()
    {
        gameObject.SetActive(true);
        Init();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
        // Clears every day's countdown and marker first so that nothing from an earlier Show
        // remains. The fixed count of 7 requires that time, Cansign and DayBtns each hold at least
        // seven entries.
        for (int i = 0; i < 7; i++)
        {
            time[i].gameObject.SetActive(false);
            Cansign[i].SetActive(false);
            DayBtns[i].transform.FindChild("lableday").gameObject.SetActive(true);
        }

        // Whole days between now and the saved FirstGameTime. This is 0 when nothing is saved or
        // when the saved date is today.
        int FirstDay = DifferDays();                           //第一次进签到是不是在同一天
        // Number of days already signed, from 0 to 7. The button at this index is the next one to
        // sign.
        int signedDayIndex = PreviewLabs.PlayerPrefs.GetInt("signedDayIndex", 0);

        for (int i = 0, n = DayBtns.Count; i < n; i++)
        {
            GameObject signedBtn = DayBtns[i].transform.FindChild("signed").gameObject;
            GameObject canSignBtn = DayBtns[i].transform.FindChild("canSign").gameObject;
            GameObject noSignBtn = DayBtns[i].transform.FindChild("notSign").gameObject;
            signedBtn.SetActive(false);
            canSignBtn.SetActive(false);
            noSignBtn.SetActive(false);
            // On the same date as the last sign-in, only the very first sign (index 0) is offered.
            // Any later day stays locked until the date changes.
            if (FirstDay == 0)
            {
                if (i < signedDayIndex)
                    signedBtn.SetActive(true);
                else if (i == signedDayIndex)
                {
                    if (signedDayIndex == 0)
                    {
                        canSignBtn.SetActive(true);
                        Cansign[i].SetActive(true);
                        DayBtns[i].transform.FindChild("lableday").gameObject.SetActive(false);
                    }
                    else
                       noSignBtn.SetActive(true);
                }
                else
                {
                    noSignBtn.SetActive(true);
                }
            }
            else
            {
                // On a later date the day at signedDayIndex unlocks, whatever the size of the gap.
                // For example, signedDayIndex 2 marks buttons 0 and 1 signed, offers button 2 and
                // locks buttons 3 to 6.
                if (i < signedDayIndex)
                    signedBtn.SetActive(true);
                else if (i == signedDayIndex)
                {
                    canSignBtn.SetActive(true);
                    Cansign[i].SetActive(true);
                    DayBtns[i].transform.FindChild("lableday").gameObject.SetActive(false);
                }
                else
                {
                    noSignBtn.SetActive(true);
                }
            }
        }

        // Looks for a signed day followed by a locked one, which happens only on the same date as
        // the last sign-in. That next day shows a countdown instead of its day label.
        // activeInHierarchy gives the right answer here because Show activates the panel before it
        // calls Init.
        nowindex = -1;
        for (int i = 0; i < 6; i++)
        {
            if (DayBtns[i].transform.FindChild("signed").gameObject.activeInHierarchy && DayBtns[i + 1].transform.FindChild("notSign").gameObject.activeInHierarchy)
            {
                time[i+1].gameObject.SetActive(true);
                DayBtns[i + 1].transform.FindChild("lableday").gameObject.SetActive(false);
                nowindex = i + 1;
                break;
            }
        }

    }



    public void ClickCloseBtn()
    {
        // Hands the countdown index to next, then clears it so that Update stops refreshing the
        // label.
        next = nowindex;
        nowindex = -1;
        gameObject.SetActive(false);
        // Re-arms the scale tween from its start for the next time the panel opens.
        GetComponent<TweenScale>().enabled = true;
        GetComponent<TweenScale>().ResetToBeginning();
        // Below seven signed days the store refreshes its sign controls. After the seventh, the
        // store's countdown, marker, sign button and next-award display are all hidden.
        if (PreviewLabs.PlayerPrefs.GetInt("signedDayIndex", 0) < 7)
        {
            Recommended.instance.store.SetSign();
        }
        else
        {
            Recommended.instance.store.RemainTime.gameObject.SetActive(false);
            Recommended.instance.store.CanSign.SetActive(false);
            Recommended.instance.store.signBtn.SetActive(false);
            Recommended.instance.store.NextAward.gameObject.SetActive(false);
        }
    }

    public void ClickSignBtn()
    {
        string btnName = UIButton.current.gameObject.name;
        // Removes Day from the button name and parses the rest, so Day3 gives 3. A name that
        // leaves anything other than a number makes int.Parse throw.
        int curClickDayIndex = int.Parse(btnName.Replace("Day", string.Empty));
        int signedDayIndex = PreviewLabs.PlayerPrefs.GetInt("signedDayIndex", 0);
        int FirstDay = DifferDays();   //第一次进签到是不是在同一天
    
        // On the same date as the last sign-in, only Day1 on a fresh start is accepted. On a later
        // date, only the day right after the signed count is accepted, so signedDayIndex 2 accepts
        // Day3 and nothing else.
        if (FirstDay == 0)
        {
            if (signedDayIndex == 0)   //游戏第一天
            {
                if (curClickDayIndex != 1)
                    return;
            }
            else                       //不是第一天
            {
                return;
            }
        }
        else 
        {
            if (curClickDayIndex != signedDayIndex + 1 )
               return;
        }
        
        // Each case first stores the new signed count, then adds coins, then rebuilds the popup
        // queue in display order and opens it.
        switch (curClickDayIndex)   
          {            
              case 1:
                  PreviewLabs.PlayerPrefs.SetInt("signedDayIndex", 1);
                  PlayerRManager.player.setCoins(PlayerRManager.player.coins + 1000);
                  ShowPopup.popups.Clear();
                  Popups popup_0_1 = new Popups(0, 1000);//显示一个金币
                  ShowPopup.popups.Add(popup_0_1);
                  ShowPopup.Showpopup.showPopupList();
                  break;

                  
              case 2:
                  PreviewLabs.PlayerPrefs.SetInt("signedDayIndex", 2);
                  // Day 2 also unlocks weapon index 1, and its picture 6 is queued ahead of the
                  // grenades and coins.
                  WeaponR awp = GameR.weaponManager.GetWeapon(1);
                  awp.setActive(true);
                  PlayerRManager.player.setCoins(PlayerRManager.player.coins + 1000);
                  ShowPopup.popups.Clear();
                  Popups popup_1_2 = new Popups(6,0);
                  ShowPopup.popups.Add(popup_1_2);
                  Popups popup_2_2 = new Popups(1,2);//显示两颗手雷
                  ShowPopup.popups.Add(popup_2_2);
                  Popups popup_3_2 = new Popups(0, 1000);
                  ShowPopup.popups.Add(popup_3_2);
                  ShowPopup.Showpopup.showPopupList();

                  // Adds two to the selected grenade prop's count. The grenade weapon's rounds are
                  // raised by two just below.
                  PropR grenade2 = GameR.propManager.getCurSelectedGrenades();
                  grenade2.setCount(grenade2.getCount() + 2);

                  // Total grenade rounds are the loose bullets plus clips times bullets per clip,
                  // plus the two granted, and the total is then split into clips of six. For
                  // example, 4 + 2 * 6 + 2 = 18 gives 3 clips and 0 loose bullets.
                  int curBullets2 = (GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBullets() + 
                                    GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getClips() * 
                                    GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBulletsPerClip()+ 2);

                  WeaponR sp = GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES);
                  sp.setClips(curBullets2 / 6 );
                  sp.setBullets(curBullets2 % 6 );
                  break;

              case 3:
                  PreviewLabs.PlayerPrefs.SetInt("signedDayIndex", 3);
                  PlayerRManager.player.setCoins(PlayerRManager.player.coins + 1500);
                  ShowPopup.popups.Clear();
                  Popups popup_1_3 = new Popups(1, 2);
                  ShowPopup.popups.Add(popup_1_3);
                  Popups popup_2_3 = new Popups(0, 1500);
                  ShowPopup.popups.Add(popup_2_3);
                  ShowPopup.Showpopup.showPopupList();

                  PropR grenade3 = GameR.propManager.getCurSelectedGrenades();
                  grenade3.setCount(grenade3.getCount() + 2);

                  int curBullets3 = (GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBullets() +
                                    GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getClips() *
                                    GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBulletsPerClip() + 2);

                  WeaponR sp3 = GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES);
                  sp3.setClips(curBullets3 / 6);
                  sp3.setBullets(curBullets3 % 6);
                  break;

              case 4:
                  PreviewLabs.PlayerPrefs.SetInt("signedDayIndex", 4);
                  PlayerRManager.player.setCoins(PlayerRManager.player.coins + 3000);
                  ShowPopup.popups.Clear();
                  Popups popup_1_4 = new Popups(8, 2);
                  ShowPopup.popups.Add(popup_1_4);
                  Popups popup_2_4 = new Popups(0, 3000);
                  ShowPopup.popups.Add(popup_2_4);
                  ShowPopup.Showpopup.showPopupList();

                  // Days 4 and 5 add two medical items, shown as picture 8, instead of grenades.
                  PropR medical4 = GameR.propManager.getMedical();
                  medical4.setCount(medical4.getCount() + 2);
                  break;

              case 5:
                  PreviewLabs.PlayerPrefs.SetInt("signedDayIndex", 5);
                  PlayerRManager.player.setCoins(PlayerRManager.player.coins + 3500);
                  ShowPopup.popups.Clear();
                  Popups popup_1_5 = new Popups(8, 2);
                  ShowPopup.popups.Add(popup_1_5);
                  Popups popup_2_5 = new Popups(0, 3500);
                  ShowPopup.popups.Add(popup_2_5);
                  ShowPopup.Showpopup.showPopupList();

                  PropR medical5 = GameR.propManager.getMedical();
                  medical5.setCount(medical5.getCount() + 2);
                  break;

              case 6:
                  PreviewLabs.PlayerPrefs.SetInt("signedDayIndex", 6);
                  PlayerRManager.player.setCoins(PlayerRManager.player.coins + 4000);
                  ShowPopup.popups.Clear();
                  Popups popup_1_6 = new Popups(1, 2);
                  ShowPopup.popups.Add(popup_1_6);
                  Popups popup_2_6 = new Popups(0, 4000);
                  ShowPopup.popups.Add(popup_2_6);
                  ShowPopup.Showpopup.showPopupList();

                  PropR grenade6= GameR.propManager.getCurSelectedGrenades();
                  grenade6.setCount(grenade6.getCount() + 2);

                  int curBullets66 = (GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBullets() +
                                    GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getClips() *
                                    GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBulletsPerClip() + 2);

                  WeaponR sp6 = GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES);
                  sp6.setClips(curBullets66 / 6);
                  sp6.setBullets(curBullets66 % 6);
                  break;

              case 7:
                  PreviewLabs.PlayerPrefs.SetInt("signedDayIndex", 7);
                  // Day 7 unlocks weapon index 6, and its picture 7 is queued ahead of the grenade
                  // and coin pictures.
                  WeaponR wa2000 = GameR.weaponManager.GetWeapon(6);
                  wa2000.setActive(true);
                  PlayerRManager.player.setCoins(PlayerRManager.player.coins + 3000);
                  ShowPopup.popups.Clear();
                  Popups popup_0_7 = new Popups(7,0);
                  ShowPopup.popups.Add(popup_0_7);
                  Popups popup_1_7 = new Popups(1,2);//显示两颗手雷
                  ShowPopup.popups.Add(popup_1_7);
                  Popups popup_2_7 = new Popups(0, 3000);
                  ShowPopup.popups.Add(popup_2_7);
                  ShowPopup.Showpopup.showPopupList();

                  PropR grenade7 = GameR.propManager.getCurSelectedGrenades();
                  grenade7.setCount(grenade7.getCount() + 2);

                  int curBullets = (GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBullets() +
                                    GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getClips() *
                                    GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBulletsPerClip() + 2);
                  
                  WeaponR sp7 = GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES);
                  sp7.setClips(curBullets / 6 );
                  sp7.setBullets(curBullets % 6 );
                  break;
          
          }

      // Saving today's short date brings the DifferDays gap back to 0, which locks further signing
      // until the date changes.
      Store.storeScript.UpdateStore();
      PreviewLabs.PlayerPrefs.SetString("FirstGameTime", DateTime.Now.ToShortDateString());
      ClickCloseBtn();
    }

    /// <summary>
    /// 游戏第一次签到
    /// </summary>
    /// <returns></returns>
    public static int DifferDays()
    {
        // Subtracts the saved date, parsed as midnight of that day, from the current time. Days
        // truncates, so any time on the same date gives 0 and any time on the next date gives 1.
        // The date is written and parsed in the current culture's short date format.
        DateTime d1 = DateTime.Now;
        DateTime d2 = Convert.ToDateTime(PreviewLabs.PlayerPrefs.GetString("FirstGameTime", d1.ToShortDateString()));
        TimeSpan d3 = d1.Subtract(d2);
        return d3.Days;
    }

    /// <summary>
    /// 当天剩余时间
    /// </summary>
    /// <returns></returns>
    public static string GetRemainDayTime()
    {
        // Builds today at 23:59:59 and subtracts the current time. At 22:30:00 the span is
        // 01:29:59, and that text is parsed again as a time of day so it can be formatted as
        // HH:mm:ss.
        DateTime d1 = DateTime.Parse(DateTime.Now.ToShortDateString() + " 23:59:59");
        DateTime d2 = DateTime.Now;
        TimeSpan d3 = d1 - d2;
        string time = DateTime.Parse(d3.Duration().ToString()).ToString("HH:mm:ss");
        // Update calls this every frame while a countdown is shown, so a date change is noticed
        // here and passed on to the store.
        if (DifferDays() > 0)
            Recommended.instance.store.SetSign();
        return time;
    }


    void Update()
    {
        // Index 0 never gets a countdown because Init assigns only i + 1, and -1 means no
        // countdown is shown.
        if (nowindex > 0)
        {
            time[nowindex].text = GetRemainDayTime();
        }
    }



}

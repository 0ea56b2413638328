/*
 * Runs the level-complete panel. Each time it is enabled, it grades the run as one to three stars
 * from the remaining time, unlocks the next level, adds the score to cash and reports to the ads
 * and leaderboard handlers. It then decides whether the next button should first offer a rate or
 * share prompt. Progress is stored in PlayerPrefs under keys named by Menupage. Nextbtnclicked
 * moves through rate, then share, then home, one step per click.
 */
using UnityEngine;
using UnityEngine.UI;

public class Levelcomplete : MonoBehaviour
{
    public Text _Assigntime;
    public Text _Assingscore;
    public Text _Ratetext;
    public Text _fbsharetext;
    public GameObject[] _TotalStars;
    public GameObject _Levelcompleteset, _Rateset, _Shareset;
    public UIcontrol _UIcontrol;
    public int starcount = 1;
    public string Fbtext = string.Empty;
    public bool Showratenow, Showsharenow;

    private void OnEnable()
    {
        // Stars depend on time left against the limit. For example, with a limit of 120, finishing
        // at 50 leaves 70, which is over 60, so three stars; finishing at 75 leaves 45, which is
        // over 40, so two stars; anything less gets one.
        if ((UIcontrol._Timervalue - UIcontrol._Finishedtime) > UIcontrol._Timervalue / 2)
        {
            Debug.Log("3" + UIcontrol._Finishedtime);
            starcount = 3;
        }
        else if ((UIcontrol._Timervalue - UIcontrol._Finishedtime) > UIcontrol._Timervalue / 3)
        {
            Debug.Log("2");
            starcount = 2;
        }
        else
        {
            Debug.Log("1");
            starcount = 1;
        }

        Levelcompleteup();
        _Rateset.SetActive(false);
        _Shareset.SetActive(false);
        Showratenow = false;
        Showsharenow = false;

        // The rate prompt is offered only while the stored flag is the string "false" and this
        // level number is in the ads manager's rate list; the share check below works the same
        // way.
        if (AdsManager.Instance && PlayerPrefs.GetString(Menupage.Israted) == "false")
        {
            for (int i = 0; i < AdsManager.Instance.rateLevels.Count; i++)
            {
                if (AdsManager.Instance.rateLevels[i] == _UIcontrol.Levelnumber)
                    Showratenow = true;
            }
        }

        if (AdsManager.Instance && PlayerPrefs.GetString(Menupage.Isshared) == "false")
        {
            for (int i = 0; i < AdsManager.Instance.shareLevels.Count; i++)
            {
                if (AdsManager.Instance.shareLevels[i] == _UIcontrol.Levelnumber)
                    Showsharenow = true;
            }
        }
    }

    private void Levelcompleteup()
    {
        // Unlocking advances only when the finished level is at or past the stored count, so
        // replaying an earlier level unlocks nothing. For example, selected 3 with 3 unlocked
        // becomes 4.
        if (Menupage.Levelselected >= PlayerPrefs.GetInt(Menupage.Totallevelsunlocked))
        {
            PlayerPrefs.SetInt(Menupage.Totallevelsunlocked, (PlayerPrefs.GetInt(Menupage.Totallevelsunlocked) + 1));
        }

        // Seconds are shown as minutes and seconds; for example, 125 becomes "02:05".
        _Assigntime.text = string.Format("{0:00}:{1:00}", Mathf.FloorToInt(UIcontrol._Finishedtime / 60), Mathf.FloorToInt(UIcontrol._Finishedtime % 60));
        _Assingscore.text = "" + UIcontrol._Scoretoassign;
        for (int i = 0; i < _TotalStars.Length; i++)
        {
            _TotalStars[i].SetActive(false);
            // Stars at indices below starcount are lit, and every star, lit or not, gets the spin
            // tween.
            if (i <= starcount - 1)
                _TotalStars[i].SetActive(true);
            iTween.RotateAdd(_TotalStars[i], iTween.Hash("z", -360, "time", 0.25f, "delay", 0.15, "easetype", "Linear"));
        }

        // The score is added to the cash total on every completion, replays included.
        PlayerPrefs.SetInt(Menupage.Totalcashavailable, PlayerPrefs.GetInt(Menupage.Totalcashavailable) + UIcontrol._Scoretoassign);

        Showad();
    }

    private void Showad()
    {
        print("level completed");
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay, 0);
        }
        if (PlayGameServicesHandler.Instance)
        {
            // The leaderboard receives the total cash, not this level's score.
            PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(PlayerPrefs.GetInt(Menupage.Totalcashavailable), null);
            CheckAch_Unlock();
        }
    }

    private void Showratepopup()
    {
        _Rateset.SetActive(true);
        if (AdsManager.Instance)
        {
            _Ratetext.text = AdsManager.Instance.rateMessage.ToString();
        }
    }

    /// <summary>
    /// Each click uses up one pending prompt: rate first, then share. Only when neither is pending
    /// does it go home.
    /// </summary>
    public void Nextbtnclicked()
    {
        Menupage.Islevelcomplete = true;
        if (Showratenow)
        {
            Showratepopup();
            Showratenow = false;
        }
        else if (Showsharenow)
        {
            Checkfbsharenow();
            Showsharenow = false;
        }
        else
        {
            _UIcontrol.Gotohome();
            Showratenow = false;
        }
    }

    public void Ratenow()
    {
        // Opens this app's store page, marks the app as rated so the prompt isn't offered again,
        // adds any rate bonus and goes home.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
        PlayerPrefs.SetString(Menupage.Israted,"true");
        if (AdsManager.Instance.rateBonus != 0)
        {
            PlayerPrefs.SetInt(Menupage.Totalcashavailable, (PlayerPrefs.GetInt(Menupage.Totalcashavailable) + AdsManager.Instance.rateBonus));
        }
        _UIcontrol.Gotohome();
        Menupage.Islevelcomplete = true;
    }

    public void Fbsharenow()
    {
        if (FacebookHandler.Instance)
            FacebookHandler.Instance.Share();
        // Home is reached two seconds after the share request, while the shared flag and bonus are
        // set straight away whatever the share's result.
        Invoke("Gohomenowfunc", 2f);

        PlayerPrefs.SetString(Menupage.Isshared, "true");
        if (AdsManager.Instance.shareBonus != 0)
        {
            Storepage.Addcash(AdsManager.Instance.shareBonus);
        }
    }

    public void Fbsharebuttonfunc()
    {
        FacebookHandler.Instance.Share();
    }

    private void Checkfbsharenow()
    {
        _fbsharetext.gameObject.SetActive(true);
        Fbtext = AdsManager.Instance.shareMessage.ToString();
        _fbsharetext.text = Fbtext;
        _Shareset.SetActive(true);
    }

    private void Gohomenowfunc()
    {
        _UIcontrol.Gotohome();
    }

    private void CheckAch_Unlock()
    {
        // Each position in the stored upgrade string that holds '1' unlocks one achievement, along
        // with thresholds on the unlocked level count. Every call sends again all achievements
        // whose conditions still hold.
        char[] Unlockedcharsupgrades = PlayerPrefs.GetString(Menupage.Totalupgradeunlocked).ToCharArray();

        if (PlayerPrefs.GetInt(Menupage.Totallevelsunlocked) >= 2)
            PlayGameServicesHandler.Instance.UnlockAchievement(0);
        if (Unlockedcharsupgrades[1] == '1')
            PlayGameServicesHandler.Instance.UnlockAchievement(1);
        if (PlayerPrefs.GetInt(Menupage.Totallevelsunlocked) >= 5)
            PlayGameServicesHandler.Instance.UnlockAchievement(3);
        if (PlayerPrefs.GetInt(Menupage.Totallevelsunlocked) >= 7)
            PlayGameServicesHandler.Instance.UnlockAchievement(2);
        if (PlayerPrefs.GetInt(Menupage.Totallevelsunlocked) >= 9)
            PlayGameServicesHandler.Instance.UnlockAchievement(4);
        if (PlayerPrefs.GetInt(Menupage.Totallevelsunlocked) >= 10)
            PlayGameServicesHandler.Instance.UnlockAchievement(5);
        if (Unlockedcharsupgrades[2] == '1')
            PlayGameServicesHandler.Instance.UnlockAchievement(6);
        if (PlayerPrefs.GetInt(Menupage.Totallevelsunlocked) >= 8)
            PlayGameServicesHandler.Instance.UnlockAchievement(7);
        if (Unlockedcharsupgrades[3] == '1')
            PlayGameServicesHandler.Instance.UnlockAchievement(8);
        if (Unlockedcharsupgrades[4] == '1')
            PlayGameServicesHandler.Instance.UnlockAchievement(9);
    }

    public void GetCash_FreeVideo()
    {
        Debug.Log("got coins");
        AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
    }
}

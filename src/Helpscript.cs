/*
 * Runs the tutorial popups for levels 1 and 2 and exposes itself through the static obj, so other
 * scripts such as Checkcrash can advance it. Level 1 locks the joystick and boost, then chains
 * timed Invoke steps. Each step shows a popup, sometimes with Time.timeScale set to 0, and waits
 * for Showlevel1help to be called with the next count. Level 2 shows a stunt hint after seven
 * seconds and pauses on the first stunt pickup. Showsetpopups and Hideall act only on the popup
 * array that matches Levelnumber.
 */
using UnityEngine;
using UnityEngine.UI;

public class Helpscript : MonoBehaviour
{
    public static Helpscript obj;
    public int Helpcount;
    public int Levelnumber = 1;
    public Image _Virtualjoystickimg;
    public Button _boostimg;
    public Button _stuntbtn;
    public Button Pausebtn;
    public GameObject Level1set;
    public GameObject Level2set;
    public GameObject[] Level1popups;
    public GameObject[] Level2popups;

    private void Awake()
    {
        // The last instance to wake becomes the shared one; Checkcrash checks that it exists
        // before using it.
        obj = this;
    }

    private void Start()
    {
        if (Levelnumber == 1)
        {
            Level1set.SetActive(true);
            Hideall();
            Showlevel1help(0);
            // Eight seconds in, the joystick is enabled and time freezes on popup 0 until an
            // outside call resumes it.
            Invoke("Enablejoystick", 8f);
        }
        else
        {
            Debug.Log("Exists... 222");
            Level2set.SetActive(true);
            Hideall();
            Showlevel2help(0);
        }
        Pausebtn.enabled = false;
    }

    private void Enablejoystick()
    {
        if (_Virtualjoystickimg.GetComponent<Virtualjoystick>())
            _Virtualjoystickimg.GetComponent<Virtualjoystick>().enabled = true;
        Showsetpopups(0);
        // With timeScale at 0, scaled Invoke timers also stop, so the chain can only move on once
        // Showlevel1help restores time.
        Time.timeScale = 0;
    }

    private void Enableboostnow()
    {
        Time.timeScale = 0;
        _boostimg.interactable = true;
        Showsetpopups(1);
    }

    /// <summary>
    /// Popup 2 shows for two seconds, then popup 3 appears at three seconds and is hidden at five.
    /// </summary>
    private void Enablecheckpointnow()
    {
        Showsetpopups(2);
        Invoke("Hideall", 2f);
        Invoke("Enableroute", 3f);
    }

    private void Enableroute()
    {
        Showsetpopups(3);
        Invoke("Hideall", 2f);
    }

    //---------------------------------------------Level1 help---------------------------------
    public void Showlevel1help(int count)
    {
        // Count 0 locks the joystick and boost at start; 1 resumes time and schedules the boost
        // popup four seconds later; 2 schedules the checkpoint popups two seconds later. Any other
        // value does nothing.
        if (count == 0)
        {
            if (_Virtualjoystickimg.GetComponent<Virtualjoystick>())
                _Virtualjoystickimg.GetComponent<Virtualjoystick>().enabled = false;
            _boostimg.interactable = false;
        }
        if (count == 1)
        {
            Hideall();
            Time.timeScale = 1;
            _boostimg.interactable = false;
            // Boost stays locked until Enableboostnow pauses time and makes it interactable.
            Invoke("Enableboostnow", 4f);
        }
        if (count == 2)
        {
            Hideall();
            Invoke("Enablecheckpointnow", 2f);
        }
    }

    //---------------------------------------------Level2 help---------------------------------
    public void Showlevel2help(int count)
    {
        // Count 0 comes from Start and locks the stunt button, with the hint shown seven seconds
        // later. Count 1 comes from the first stunt pickup and freezes time with the button live.
        // Count 2 resumes time.
        if (count == 0)
        {
            _stuntbtn.interactable = false;
            Hideall();
            Invoke("Showstunttext", 7f);
        }
        if (count == 1)
        {
            Time.timeScale = 0;
            _stuntbtn.interactable = true;
            Hideall();
            Showsetpopups(1);
        }
        if (count == 2)
        {
            Time.timeScale = 1;
            Hideall();
        }
    }

    private void Showstunttext()
    {
        Showsetpopups(0);
        Invoke("Disablestunttext", 4f);
    }

    private void Disablestunttext()
    {
        Hideall();
    }

    //-------------------------------------------------------------------------------
    public void Showsetpopups(int index)
    {
        // Every popup is switched off and only the one at index is turned back on; an index
        // outside the array leaves all of them hidden.
        if (Levelnumber == 1)
        {
            for (int i = 0; i < Level1popups.Length; i++)
            {
                Level1popups[i].SetActive(false);
                if (i == index)
                    Level1popups[i].SetActive(true);
            }
        }
        if (Levelnumber == 2)
        {
            for (int i = 0; i < Level2popups.Length; i++)
            {
                Level2popups[i].SetActive(false);
                if (i == index)
                    Level2popups[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// A Levelnumber other than 1 or 2 leaves every popup as it is.
    /// </summary>
    public void Hideall()
    {
        if (Levelnumber == 1)
        {
            for (int i = 0; i < Level1popups.Length; i++)
            {
                Level1popups[i].SetActive(false);
            }
        }
        if (Levelnumber == 2)
        {
            for (int i = 0; i < Level2popups.Length; i++)
            {
                Level2popups[i].SetActive(false);
            }
        }
    }
}

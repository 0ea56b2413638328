/*
 * Plays in-game audio through a fixed map of AudioSource slots to clip indices. Slot 0 is the
 * helicopter loop, 1 ambience, 2 a rotating music track and 5 the looping player sound; slots 3, 4
 * and 6 to 9 play one-shot effects. Start applies the shared mute flag from Soundmanager, starts
 * the loops and queues the player sound after five seconds. Other scripts reach it through the
 * static obj or a direct reference. The Stop methods silence sources by setting volume to zero,
 * without stopping playback.
 */
using UnityEngine;

public class Ingamesoundmanger : MonoBehaviour
{
    public AudioClip[] _clips;
    public AudioSource[] _thissource;
    public static int _Trackclipnumber;
    public int _Playersoundindex, _Prevsoundindex;
    public static Ingamesoundmanger obj = null;

    private void Awake()
    {
        obj = this;
        // Unparenting moves it to the scene root, so it no longer follows its former parent's
        // transform or gets destroyed along with it.
        transform.parent = null;
    }

    // Start is called before the first frame update
    private void Start()
    {
        if (AdsManager.Instance)
            AdsManager.Instance.SetStatus(ReachedPage.InGame, 0);

        // Source 0 is placed at the spawn point that Instaneplayer stores in its Awake.
        _thissource[0].transform.position = Instaneplayer._Playerpos;
        if (Soundmanager.Ismute)
        {
            for (int i = 0; i < _thissource.Length; i++)
            {
                _thissource[i].mute = Soundmanager.Ismute;
            }
        }
        Helicoptersound();
        Playambiencesound();
        Checktracksound();
        Invoke("Playplayersoundnow", 5f);
    }

    private void Playplayersoundnow()
    {
        Playersound(0);
    }

    private void Helicoptersound()
    {
        if (_thissource[0])
        {
            _thissource[0].clip = _clips[0];
            _thissource[0].loop = true;
            _thissource[0].Play();
        }
    }

    private void Playambiencesound()
    {
        if (_thissource[1])
        {
            _thissource[1].clip = _clips[1];
            _thissource[1].loop = true;
            _thissource[1].Play();
        }
    }

    public void Checktracksound()
    {
        // The static counter cycles 1, 2, 3, 0, so the track clips used are indices 2 to 5. For
        // example, from 3 it wraps to 0 and plays _clips[2]. Because the counter is static, it
        // keeps its value between level starts.
        if (_Trackclipnumber < 3)
            _Trackclipnumber += 1;
        else
            _Trackclipnumber = 0;

        if (_thissource[2])
        {
            _thissource[2].clip = _clips[_Trackclipnumber + 2];
            _thissource[2].loop = true;
            _thissource[2].Play();
        }
        // Cancelling first leaves only one pending call even when this is called from outside; the
        // next track begins once the current clip's length has passed.
        CancelInvoke("Checktracksound");
        Invoke("Checktracksound", _clips[_Trackclipnumber + 2].length);
    }

    public void Checkpointsound()
    {
        if (_thissource[3])
        {
            _thissource[3].clip = _clips[9];
            _thissource[3].loop = false;
            _thissource[3].Play();
        }
    }

    public void Stuntsound()
    {
        if (_thissource[4])
        {
            _thissource[4].clip = _clips[10];
            _thissource[4].loop = false;
            _thissource[4].Play();
        }
    }

    public void Playersound(int Number)
    {
        if (_thissource[5])
        {
            // A fade happens only when Number differs from the last one played: volume drops to 0
            // over 0.5 s, then rises back to 1 after a 0.5 s delay.
            _Prevsoundindex = Number;
            if (_Playersoundindex != _Prevsoundindex)
            {
                _Playersoundindex = _Prevsoundindex;
                // Stopping existing tweens on the source keeps an earlier fade from running
                // against the new one.
                iTween.Stop(_thissource[5].gameObject);
                iTween.AudioTo(_thissource[5].gameObject, iTween.Hash("volume", 0, "time", 0.5f));
                iTween.AudioTo(_thissource[5].gameObject, iTween.Hash("volume", 1, "time", 0.5f, "delay", 0.5f));
            }
            // Player clips start at index 6, so Number 0 plays _clips[6]; the clip restarts even
            // when Number is unchanged.
            _thissource[5].clip = _clips[Number + 6];
            _thissource[5].loop = true;
            _thissource[5].Play();
        }
    }

    public void Completesound()
    {
        if (_thissource[6])
        {
            _thissource[6].clip = _clips[11];
            _thissource[6].loop = false;
            _thissource[6].Play();
        }
    }

    public void Failsound()
    {
        if (_thissource[7])
        {
            _thissource[7].clip = _clips[12];
            _thissource[7].loop = false;
            _thissource[7].Play();
        }
    }

    public void Playerhitsound()
    {
        if (_thissource[8])
        {
            _thissource[8].clip = _clips[13];
            _thissource[8].loop = false;
            _thissource[8].Play();
        }

        // A hit silences the music and player loops and schedules the fail effect for two seconds
        // later.
        Stopbgsound();
        Stopplayersound();
        Invoke("Failsound", 2f);
    }

    public void Stopplayersound()
    {
        if (_thissource[5])
            _thissource[5].volume = 0;
    }

    public void Stopbgsound()
    {
        if (_thissource[1])
            _thissource[1].volume = 0;
        if (_thissource[2])
            _thissource[2].volume = 0;
    }

    public void Playerstuntsound()
    {
        if (_thissource[9])
        {
            _thissource[9].clip = _clips[14];
            _thissource[9].loop = false;
            _thissource[9].Play();
        }
    }
}

/*
 * Plays menu audio: source 0 loops background music, source 1 plays click effects and source 2
 * loops Clips[3]. The static Ismute flag is the shared mute setting, which Ingamesoundmanger also
 * reads at level start. Checksoundsnow and Mutesounds apply a mute value to every source.
 */
using UnityEngine;

public class Soundmanager : MonoBehaviour
{
    public AudioClip[] Clips;
    public AudioSource[] _thissource;
    public static bool Ismute;

    public static Soundmanager Obj = null;

    private void Awake()
    {
        Obj = this;
    }

    // Start is called before the first frame update
    private void Start()
    {
        if (Ismute)
            Mutesounds(true);
        Playbg();
        Playersounds();
    }

    /// <summary>
    /// Sets the music source to half volume at once, with no gradual change; Fadeoutsound sets it
    /// back to full.
    /// </summary>
    public void Fadeinsound()
    {
        _thissource[0].volume = 0.5f;
    }

    public void Fadeoutsound()
    {
        _thissource[0].volume = 1f;
    }

    public void Playbg()
    {
        if (Clips[0])
        {
            _thissource[0].clip = Clips[0];
            _thissource[0].loop = true;
            _thissource[0].Play();
        }
    }

    public void Clicksound()
    {
        if (Clips[1])
        {
            _thissource[1].clip = Clips[1];
            _thissource[1].loop = false;
            _thissource[1].Play();
        }
    }

    /// <summary>
    /// Shares source 1 with Clicksound, so a level click cuts off any click still playing.
    /// </summary>
    public void LevelClicksound()
    {
        if (Clips[2])
        {
            _thissource[1].clip = Clips[2];
            _thissource[1].loop = false;
            _thissource[1].Play();
        }
    }

    /// <summary>
    /// Both branches assign Mutenow, so each source's mute simply takes the argument.
    /// </summary>
    public void Mutesounds(bool Mutenow)
    {
        for (int i = 0; i < _thissource.Length; i++)
        {
            if (Mutenow)
            {
                _thissource[i].mute = Mutenow;
            }
            else
            {
                _thissource[i].mute = Mutenow;
            }
        }
    }

    public void Playersounds()
    {
        if (_thissource[2])
        {
            _thissource[2].clip = Clips[3];
            _thissource[2].loop = true;
            _thissource[2].Play();
        }
    }

    /// <summary>
    /// Copies the current static flag onto every source, for use after Ismute has been changed
    /// elsewhere.
    /// </summary>
    public void Checksoundsnow()
    {
        if (Ismute)
        {
            for (int i = 0; i < _thissource.Length; i++)
            {
                _thissource[i].mute = Ismute;
            }
        }
        else
        {
            for (int i = 0; i < _thissource.Length; i++)
            {
                _thissource[i].mute = Ismute;
            }
        }
    }
}

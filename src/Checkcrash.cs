/*
 * Handles trigger contacts on the player's craft, reached through _wingref, and chooses what to do
 * from the other collider's tag. The finish point ends the flight and shows the complete or fail
 * panel two seconds later, depending on whether both the circle and stunt targets in UIcontrol
 * were met. Checkpoints are counted and hidden, and save points copy the player and camera pose
 * into UIcontrol statics. Stunt pickups refill the stunt meter, and any other trigger crashes the
 * craft. The panel methods run through Invoke by name, so renaming them breaks those delayed calls
 * without any compile error.
 */
using UnityEngine;

public class Checkcrash : MonoBehaviour
{
    public wing _wingref;

    // Start is called before the first frame update
    private void Start()
    {
        // Layer 8 objects pass through each other while layer 8 still collides with layer 9; these
        // are global physics settings, so they hold for the whole scene.
        Physics.IgnoreLayerCollision(8, 8, true);// ingore layers collision
        Physics.IgnoreLayerCollision(8, 9, false);// collide layers collision
    }

    private void OnTriggerEnter(Collider col)
    {
        // Once the wing reports Isstop, every later trigger is ignored, so a crash or finish can't
        // be followed by more pickups or a second panel.
        if (_wingref.Isstop)
            return;
        // win
        if (col.transform.tag == "Finishpoint" && !_wingref.Isstop)
        {
            Showfinishanim();
            // Both targets must be met; for example, 5 of 5 circles but 1 of 2 stunts still takes
            // the fail branch.
            if (UIcontrol.Collectedcirclecount >= UIcontrol.Targetcirclecount && UIcontrol.Collectedstuntcount >= UIcontrol.Targetstutncount)
            {
                // The two-second delay lets the parachute and camera changes started by
                // Showfinishanim play before the panel covers them.
                Invoke("Showlevelcomplete", 2f);
                _wingref._Ingamsoundmanger.Stopbgsound();
                _wingref._Ingamsoundmanger.Stopplayersound();
                _wingref._Ingamsoundmanger.Completesound();
            }
            else
            {
                Invoke("Showlevelfail", 2f);
            }
        }
        else if (col.transform.tag == "Checkpoint")
        {
            UIcontrol.Collectedcirclecount++;
            _wingref._UIcontrolobj.Showtagettext();
            // Hiding the checkpoint keeps it from being counted again on a later pass.
            col.gameObject.SetActive(false);
            _wingref._Ingamsoundmanger.Checkpointsound();
        }
        else if (col.transform.tag == "Savepoint")
        {
            // Every save point touched overwrites the previous pose, so only the most recent one
            // is kept.
            UIcontrol.Savepos = _wingref.transform.position;
            UIcontrol.Saverot = _wingref.transform.eulerAngles;
            UIcontrol.Savecampos = _wingref._camfollow.transform.position;
            UIcontrol.Savecamrot = _wingref._camfollow.transform.eulerAngles;
        }
        else if (col.transform.tag == "Stunts")
        {
            col.gameObject.SetActive(false);
            _wingref._UIcontrolobj.Stuntfillset.gameObject.SetActive(true);
            // Resetting the timer to zero and the fill to 1 shows a full stunt meter for the new
            // pickup.
            _wingref.Stunticontime = 0;
            _wingref._UIcontrolobj.Stuntfillimg.fillAmount = 1;

            if (Helpscript.obj)
            {
                // The level 2 stunt hint fires only on the first stunt pickup, because Helpcount
                // moves from 0 to 1 and later pickups skip this block.
                if (Helpscript.obj.Helpcount == 0)
                {
                    if (Helpscript.obj.Levelnumber == 2)
                    {
                        Helpscript.obj.Helpcount = 1;
                        Helpscript.obj.Showlevel2help(Helpscript.obj.Helpcount);
                    }
                }
            }
        }
        else
        {
            // Velocities are cleared only when the rigidbody reference exists; Crashnow and the
            // delayed fail panel run in either case.
            if (_wingref.thisobj)
            {
                _wingref.thisobj.velocity = Vector3.zero;
                _wingref.thisobj.angularVelocity = Vector3.zero;
            }
            _wingref.Crashnow();
            Invoke("Showlevelfail", 2f);
        }
    }

    public void Showfinishanim()
    {
        _wingref.Enableparachutenow();
        _wingref.Disablecrashobjs();
        _wingref._UIcontrolobj.Disablecontrols();
        _wingref._camfollow.Camviewvalue = 1;
        _wingref._camfollow.transform.parent = null;
        _wingref._UIcontrolobj.Goggleset.SetActive(false);
        _wingref._camfollow.Showaireffect(true, 1);
        _wingref._UIcontrolobj.Stoptimer = true;
    }

    public void Showlevelcomplete()
    {
        UIcontrol.Islevelcomplete = true;
        _wingref._UIcontrolobj.Levelcompleteset.SetActive(true);
        // Making the body kinematic stops physics from moving the craft while the panel is shown.
        _wingref.thisobj.isKinematic = true;
    }

    public void Showlevelfail()
    {
        UIcontrol.Islevelcomplete = false;
        _wingref._UIcontrolobj.Levelfailset.SetActive(true);
        _wingref.thisobj.isKinematic = true;

        // Every ragdoll part is made kinematic as well, so the crashed body stays still behind the
        // fail panel.
        for (int i = 0; i < _wingref.Ragdolls.Length; i++)
        {
            _wingref.Ragdolls[i].isKinematic = true;
        }

        print("TimeScale" + Time.timeScale);
    }
}

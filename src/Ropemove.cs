/*
 * Places Ropeobj at the first of the Positions objects, then after ten seconds moves it back and
 * forth along them at a constant rate. The path follows the array's order, not the scene
 * hierarchy.
 */
using UnityEngine;

public class Ropemove : MonoBehaviour
{
    public GameObject Ropeobj;
    public GameObject[] Positions;
    public Vector3[] Path;
    public float speed = 10f;

    // Start is called before the first frame update
    private void Start()
    {
        Path = new Vector3[Positions.Length];
        for (int i = 0; i < Positions.Length; i++)
        {
            Path[i] = Positions[i].transform.position;
        }

        Ropeobj.transform.position = Path[0];
        // speed is the duration of one pass, so higher values move the rope more slowly; the
        // default of 10 means ten seconds each way.
        iTween.MoveTo(Ropeobj,
                                iTween.Hash(
                                "Path", Path,
                                "time", speed,
                                "delay", 10,
                                "easetype", "Linear",
                                "islocal", false,
                                "Looptype", iTween.LoopType.pingPong
                                ));
    }
}

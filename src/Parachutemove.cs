/*
 * Moves this object along the positions of Pointscontainer's children, taken in hierarchy order,
 * with the marker renderers hidden. It goes back and forth along the path at a constant rate.
 */
using UnityEngine;

public class Parachutemove : MonoBehaviour
{
    public GameObject Pointscontainer;
    public Vector3[] Path;
    public int Speed = 50;
    // Start is called before the first frame update
    private void Start()
    {
        Path = new Vector3[Pointscontainer.transform.childCount];
        int i = 0;
        foreach (Transform child in Pointscontainer.transform)
        {
            Path[i] = child.transform.position;
            i++;
            if (child.GetComponent<Renderer>())
                child.GetComponent<Renderer>().enabled = false;
        }
        // Snapping to the first point makes the tween start from the path's beginning instead of
        // the object's scene position.
        transform.position = Path[0];
        // Speed is passed as the iTween time, so larger values make each pass slower: 50 means
        // fifty seconds per pass.
        iTween.MoveTo(gameObject, iTween.Hash("path", Path,
            "time", Speed,
            "easetype", "Linear",
            "Looptype", iTween.LoopType.pingPong,
            "islocal", false
            ));
    }
}

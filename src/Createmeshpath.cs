/*
 * Gathers the world positions of parentobj's children in hierarchy order and hides their
 * renderers. It then sends _obj along that path with iTween over five seconds at a constant rate.
 */
using UnityEngine;

public class Createmeshpath : MonoBehaviour
{
    public GameObject parentobj;
    public GameObject[] Points;
    public Vector3[] pos;
    public GameObject _obj;
    private int count;
    public Vector3[] posnew;
    private int countnew;

    private void Start()
    {
        // The array is sized by childCount, so each child fills one slot, indexed by count
        // starting from zero.
        pos = new Vector3[parentobj.transform.childCount];
        foreach (Transform child in parentobj.transform)
        {
            if (child.GetComponent<Renderer>())
                child.GetComponent<Renderer>().enabled = false;
            pos[count] = child.transform.position;
            count += 1;
        }
        iTween.MoveTo(_obj.gameObject,
               iTween.Hash("Path", pos,
               "time", 5,
               "easetype", "Linear"
               ));
    }

    private void Repeat()
    {
        _obj.transform.position = Points[count].transform.position;
        if (count < Points.Length)
        {
            count += 1;
        }
        Invoke("Repeat", 0.1f);
    }

    private void OnDrawGizmosSelected()
    {
    }
}

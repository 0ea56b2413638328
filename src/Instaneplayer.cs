/*
 * Spawns the player prefab at this marker's position and rotation during Awake, stores that
 * position in the static _Playerpos read by Ingamesoundmanger, and hides the marker's own
 * renderer.
 */
using UnityEngine;

public class Instaneplayer : MonoBehaviour
{
    public GameObject Playerprefab;
    public static Vector3 _Playerpos;

    private void Awake()
    {
        _Playerpos = transform.position;
        Instantiate(Playerprefab, transform.position, transform.rotation);

        if (GetComponent<Renderer>())
            GetComponent<Renderer>().enabled = false;
    }
}

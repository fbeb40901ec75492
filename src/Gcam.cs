/*
 * Holds camera positions for difficulties 1–3, each further back along z; index 0 stays zero.
 */
using UnityEngine;

public class Gcam : MonoBehaviour
{
    public static Vector3[] camLoc = new Vector3[4];


    void Start()
    {
        camLoc[1] = new Vector3(0, 0, -1.2f);
        camLoc[2] = new Vector3(0, 0, -2.0f);
        camLoc[3] = new Vector3(0, 0, -2.8f);
    }
}

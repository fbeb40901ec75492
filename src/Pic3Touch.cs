/*
 * Forwards a click on a hard piece to Gplay while touches are allowed.
 */
using UnityEngine;

public class Pic3Touch : MonoBehaviour
{
    public int piece;

    void OnMouseDown()
    {
        if(Gmain.touchable)
        {
            Gplay.Piece3Pressed(piece);
        }
    }
}

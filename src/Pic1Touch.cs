/*
 * Forwards a click on an easy piece to Gplay while touches are allowed.
 */
using UnityEngine;

public class Pic1Touch : MonoBehaviour
{
    public int piece;

    void OnMouseDown()
    {
        if(Gmain.touchable)
        {
            Gplay.Piece1Pressed(piece);
        }
    }
}

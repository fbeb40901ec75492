/*
 * While held, shows the solved picture with input blocked; on release, restores the current
 * layout.
 */
using UnityEngine;

public class HelpTouch : MonoBehaviour
{
    void OnMouseDown()
    {
        Gmain.touchable = false;
        Gmain.gmMenu = 0;
        Gplay.SortRight();
    }

    void OnMouseUp()
    {
        Gplay.SortReal();
        Gmain.gmMenu = 1;
        Gmain.touchable = true;
    }
}

/*
 * Holds the local slot positions for the three puzzle grids and fills them once in Start. Slots
 * run row by row from the top left, 0.2 units apart and centered on the origin. All of them sit at
 * depth -0.02, the same resting depth Gplay restores after a move. Gplay reads these arrays by
 * slot index, so they hold zero vectors until Start has run.
 */
using UnityEngine;

public class Gpos : MonoBehaviour
{
    /// <summary>
    /// Nine slots for the 3x3 grid. Slot r*3+c sits at x = -0.2 + 0.2c, y = 0.2 - 0.2r; for
    /// example, slot 5 is (0.2, 0).
    /// </summary>
    public static Vector3[] pEasy = new Vector3[9];
    /// <summary>
    /// Twenty-five slots for the 5x5 grid. Slot 7 is row 1, column 2, which gives x = -0.4 + 0.4 =
    /// 0.0 and y = 0.4 - 0.2 = 0.2.
    /// </summary>
    public static Vector3[] pMedium = new Vector3[25];
    /// <summary>
    /// Forty-nine slots for the 7x7 grid, spanning -0.6 to 0.6 on both axes; slot 24 is the center.
    /// </summary>
    public static Vector3[] pHard = new Vector3[49];


    void Start()
    {
        //========================= EASY 

        pEasy[0] = new Vector3(-0.2f, 0.2f, -0.02f);
        pEasy[1] = new Vector3(0f, 0.2f, -0.02f);
        pEasy[2] = new Vector3(0.2f, 0.2f, -0.02f);
        // The second row of the easy grid lies on y = 0; the center slot 4 is the origin.
        pEasy[3] = new Vector3(-0.2f, 0f, -0.02f);
        pEasy[4] = new Vector3(0f, 0f, -0.02f);
        pEasy[5] = new Vector3(0.2f, 0f, -0.02f);
        pEasy[6] = new Vector3(-0.2f, -0.2f, -0.02f);
        pEasy[7] = new Vector3(0f, -0.2f, -0.02f);
        pEasy[8] = new Vector3(0.2f, -0.2f, -0.02f);

        //========================= MEDIUM

        pMedium[0] = new Vector3(-0.4f, 0.4f, -0.02f);
        pMedium[1] = new Vector3(-0.2f, 0.4f, -0.02f);
        pMedium[2] = new Vector3(0.0f, 0.4f, -0.02f);
        pMedium[3] = new Vector3(0.2f, 0.4f, -0.02f);
        pMedium[4] = new Vector3(0.4f, 0.4f, -0.02f);
        // Each new row of five moves y down by 0.2 while x restarts at -0.4.
        pMedium[5] = new Vector3(-0.4f, 0.2f, -0.02f);
        pMedium[6] = new Vector3(-0.2f, 0.2f, -0.02f);
        pMedium[7] = new Vector3(0.0f, 0.2f, -0.02f);
        pMedium[8] = new Vector3(0.2f, 0.2f, -0.02f);
        pMedium[9] = new Vector3(0.4f, 0.2f, -0.02f);
        pMedium[10] = new Vector3(-0.4f, 0.0f, -0.02f);
        pMedium[11] = new Vector3(-0.2f, 0.0f, -0.02f);
        pMedium[12] = new Vector3(0.0f, 0.0f, -0.02f);
        pMedium[13] = new Vector3(0.2f, 0.0f, -0.02f);
        pMedium[14] = new Vector3(0.4f, 0.0f, -0.02f);
        pMedium[15] = new Vector3(-0.4f, -0.2f, -0.02f);
        pMedium[16] = new Vector3(-0.2f, -0.2f, -0.02f);
        pMedium[17] = new Vector3(0.0f, -0.2f, -0.02f);
        pMedium[18] = new Vector3(0.2f, -0.2f, -0.02f);
        pMedium[19] = new Vector3(0.4f, -0.2f, -0.02f);
        pMedium[20] = new Vector3(-0.4f, -0.4f, -0.02f);
        pMedium[21] = new Vector3(-0.2f, -0.4f, -0.02f);
        pMedium[22] = new Vector3(0.0f, -0.4f, -0.02f);
        pMedium[23] = new Vector3(0.2f, -0.4f, -0.02f);
        pMedium[24] = new Vector3(0.4f, -0.4f, -0.02f);

        //========================== HARD

        pHard[0] = new Vector3(-0.6f, 0.6f, -0.02f);
        pHard[1] = new Vector3(-0.4f, 0.6f, -0.02f);
        pHard[2] = new Vector3(-0.2f, 0.6f, -0.02f);
        pHard[3] = new Vector3(0.0f, 0.6f, -0.02f);
        pHard[4] = new Vector3(0.2f, 0.6f, -0.02f);
        pHard[5] = new Vector3(0.4f, 0.6f, -0.02f);
        pHard[6] = new Vector3(0.6f, 0.6f, -0.02f);
        // Hard rows hold seven entries each, so row 1 starts at index 7.
        pHard[7] = new Vector3(-0.6f, 0.4f, -0.02f);
        pHard[8] = new Vector3(-0.4f, 0.4f, -0.02f);
        pHard[9] = new Vector3(-0.2f, 0.4f, -0.02f);
        pHard[10] = new Vector3(0.0f, 0.4f, -0.02f);
        pHard[11] = new Vector3(0.2f, 0.4f, -0.02f);
        pHard[12] = new Vector3(0.4f, 0.4f, -0.02f);
        pHard[13] = new Vector3(0.6f, 0.4f, -0.02f);
        pHard[14] = new Vector3(-0.6f, 0.2f, -0.02f);
        pHard[15] = new Vector3(-0.4f, 0.2f, -0.02f);
        pHard[16] = new Vector3(-0.2f, 0.2f, -0.02f);
        pHard[17] = new Vector3(0.0f, 0.2f, -0.02f);
        pHard[18] = new Vector3(0.2f, 0.2f, -0.02f);
        pHard[19] = new Vector3(0.4f, 0.2f, -0.02f);
        pHard[20] = new Vector3(0.6f, 0.2f, -0.02f);
        pHard[21] = new Vector3(-0.6f, 0.0f, -0.02f);
        pHard[22] = new Vector3(-0.4f, 0.0f, -0.02f);
        pHard[23] = new Vector3(-0.2f, 0.0f, -0.02f);
        pHard[24] = new Vector3(0.0f, 0.0f, -0.02f);
        pHard[25] = new Vector3(0.2f, 0.0f, -0.02f);
        pHard[26] = new Vector3(0.4f, 0.0f, -0.02f);
        pHard[27] = new Vector3(0.6f, 0.0f, -0.02f);
        pHard[28] = new Vector3(-0.6f, -0.2f, -0.02f);
        pHard[29] = new Vector3(-0.4f, -0.2f, -0.02f);
        pHard[30] = new Vector3(-0.2f, -0.2f, -0.02f);
        pHard[31] = new Vector3(0.0f, -0.2f, -0.02f);
        pHard[32] = new Vector3(0.2f, -0.2f, -0.02f);
        pHard[33] = new Vector3(0.4f, -0.2f, -0.02f);
        pHard[34] = new Vector3(0.6f, -0.2f, -0.02f);
        pHard[35] = new Vector3(-0.6f, -0.4f, -0.02f);
        pHard[36] = new Vector3(-0.4f, -0.4f, -0.02f);
        pHard[37] = new Vector3(-0.2f, -0.4f, -0.02f);
        pHard[38] = new Vector3(0.0f, -0.4f, -0.02f);
        pHard[39] = new Vector3(0.2f, -0.4f, -0.02f);
        pHard[40] = new Vector3(0.4f, -0.4f, -0.02f);
        pHard[41] = new Vector3(0.6f, -0.4f, -0.02f);
        pHard[42] = new Vector3(-0.6f, -0.6f, -0.02f);
        pHard[43] = new Vector3(-0.4f, -0.6f, -0.02f);
        pHard[44] = new Vector3(-0.2f, -0.6f, -0.02f);
        pHard[45] = new Vector3(0.0f, -0.6f, -0.02f);
        pHard[46] = new Vector3(0.2f, -0.6f, -0.02f);
        pHard[47] = new Vector3(0.4f, -0.6f, -0.02f);
        // The last slot is the bottom-right corner at (0.6, -0.6).
        pHard[48] = new Vector3(0.6f, -0.6f, -0.02f);
    }
}

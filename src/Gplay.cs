/*
 * Runs a tile-swap picture puzzle on three grid sizes: 3x3, 5x5 and 7x7. Each *Real array maps a
 * board slot to the piece shown there, and each *Right array is the identity layout that counts as
 * solved. Shuffle randomizes the Real arrays and moves the pieces to the slot positions from Gpos.
 * Clicks arrive through the Piece*Pressed methods, which pick a first piece and then a second,
 * block input and set gpActive. FixedUpdate then slides the two pieces into each other's place,
 * swaps their Real entries, re-enables input and runs the matching Check, which starts a fade once
 * every slot matches.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gplay : MonoBehaviour
{

    /// <summary>
    /// target1 holds the first selected piece's position, which the second piece slides to; target2
    /// holds the second piece's position, which the first piece slides to.
    /// </summary>
    public static Vector3 target1;
    public static Vector3 target2;

    /// <summary>
    /// Both alphas start at 0. FixedUpdate case 4 ramps them up and back down: black for the
    /// completion text, white for the completion image.
    /// </summary>
    private Color color1 = new Color(0, 0, 0, 0);
    private Color color2 = new Color(1, 1, 1, 0);


    /// <summary>
    /// Index i holds the piece index shown in slot i. Right stays the identity; Real is shuffled
    /// and then swapped as play goes on.
    /// </summary>
    public static int[] easyRight = new int[9];
    public static int[] easyReal = new int[9];

    public static int[] mediumRight = new int[25];
    public static int[] mediumReal = new int[25];

    public static int[] hardRight = new int[49];
    public static int[] hardReal = new int[49];


    /// <summary>
    /// Shared scratch values: gpBuffer is both the swap temporary and the match counter, and
    /// gpBuffer1/gpBuffer2 hold the two slots found during a swap.
    /// </summary>
    public static int gpBuffer = 0;
    public static int gpBuffer1 = 0;
    public static int gpBuffer2 = 0;

    public static int gpRand = 0;
    /// <summary>
    /// Counts FixedUpdate steps of the completion fade, from 0 to 101.
    /// </summary>
    public static int gpCount = 0;

    public static string gpString = string.Empty;


    /// <summary>
    /// Stores a selected piece index plus one, so 0 means nothing is selected; picking piece 0
    /// stores 1.
    /// </summary>
    public static int gpFirst = 0;
    public static int gpSecond = 0;
    /// <summary>
    /// Chooses FixedUpdate's work: 0 idle, 1 to 3 the swap animation for easy, medium or hard, 4
    /// the completion fade.
    /// </summary>
    public static int gpActive = 0;


    public static Vector3 scale1 = new Vector3(1, 1, 1);
    /// <summary>
    /// A selected piece is shown at 90% scale; scale1 restores normal size.
    /// </summary>
    public static Vector3 scale2 = new Vector3(0.9f, 0.9f, 0.9f);


    //=============================================================

    void Start()
    {
        //----------------------------------

        for (int i = 0; i < 9; i++)
        {
            // Both arrays start as the identity, so the board reads as solved until Shuffle runs.
            easyRight[i] = i;
            easyReal[i] = i;
        }

        //----------------------------------

        for (int i = 0; i < 25; i++)
        {
            mediumRight[i] = i;
            mediumReal[i] = i;
        }

        //----------------------------------

        for (int i = 0; i < 49; i++)
        {
            hardRight[i] = i;
            hardReal[i] = i;
        }


        //----------------------------------
    }

    //=============================================================

    public static void Shuffle()
    {
        //===================================== EASY

        for (int i = 0; i < 9; i++)
        {
            // Resetting to the identity first means every shuffle starts from the solved order and
            // always yields a permutation.
            easyReal[i] = i;
        }

        for (int i = 8; i >= 0; i--)
        {
            // Integer Random.Range excludes its upper bound, so gpRand falls in 0..i-1. When i is
            // 0 it returns 0 and the swap changes nothing.
            gpRand = Random.Range(0, i);

            gpBuffer = easyReal[i];
            easyReal[i] = easyReal[gpRand];
            easyReal[gpRand] = gpBuffer;
        }

        for (int i = 0; i < 9; i++)
        {
            // Piece easyReal[i] is moved to the position of slot i; this is how the slot-to-piece
            // mapping is applied to the scene.
            Ggos.g.goPic1Pieces[easyReal[i]].transform.localPosition = Gpos.pEasy[i];
        }

        //===================================== MEDIUM

        for (int i = 0; i < 25; i++)
        {
            // Same reset, shuffle and placement for the 5x5 set.
            mediumReal[i] = i;
        }

        for (int i = 24; i >= 0; i--)
        {
            gpRand = Random.Range(0, i);

            gpBuffer = mediumReal[i];
            mediumReal[i] = mediumReal[gpRand];
            mediumReal[gpRand] = gpBuffer;
        }

        for (int i = 0; i < 25; i++)
        {
            Ggos.g.goPic2Pieces[mediumReal[i]].transform.localPosition = Gpos.pMedium[i];
        }

        //========================== HARD

        for (int i = 0; i < 49; i++)
        {
            // Same reset, shuffle and placement for the 7x7 set.
            hardReal[i] = i;
        }

        for (int i = 48; i >= 0; i--)
        {
            gpRand = Random.Range(0, i);

            gpBuffer = hardReal[i];
            hardReal[i] = hardReal[gpRand];
            hardReal[gpRand] = gpBuffer;
        }

        for (int i = 0; i < 49; i++)
        {
            Ggos.g.goPic3Pieces[hardReal[i]].transform.localPosition = Gpos.pHard[i];
        }


        // TEST
        gpString = string.Empty;
        // Logs the easy layout as nine digits with no separator; each index is below 10, so the
        // digits stay unambiguous.
        for (int i = 0; i < 9; i++)
        {
            gpString = gpString + easyReal[i];
        }
        Debug.Log(gpString);

    }




    //=============================================================

    public static void SortRight()
    {
        // Places every piece on its own slot to show the solved picture for all three sizes,
        // without changing any array.
        for (int i = 0; i < 9; i++)
        {
            Ggos.g.goPic1Pieces[easyRight[i]].transform.localPosition = Gpos.pEasy[i];
        }

        for (int i = 0; i < 25; i++)
        {
            Ggos.g.goPic2Pieces[mediumRight[i]].transform.localPosition = Gpos.pMedium[i];
        }

        for (int i = 0; i < 49; i++)
        {
            Ggos.g.goPic3Pieces[hardRight[i]].transform.localPosition = Gpos.pHard[i];
        }
    }

    //=============================================================

    public static void SortReal()
    {
        // Reapplies the current Real layouts, undoing what SortRight displayed.
        for (int i = 0; i < 9; i++)
        {
            Ggos.g.goPic1Pieces[easyReal[i]].transform.localPosition = Gpos.pEasy[i];
        }

        for (int i = 0; i < 25; i++)
        {
            Ggos.g.goPic2Pieces[mediumReal[i]].transform.localPosition = Gpos.pMedium[i];
        }

        for (int i = 0; i < 49; i++)
        {
            Ggos.g.goPic3Pieces[hardReal[i]].transform.localPosition = Gpos.pHard[i];
        }
    }

    //=============================================================

    public static void FirstClear()
    {
        // Cancels a pending first pick. Gmain.gmDifficult chooses the set (1, 2 or 3), and piece
        // gpFirst - 1 returns to full scale and resting depth -0.02. Any other difficulty value
        // leaves the piece as it is, but gpFirst is still cleared.
        if (gpFirst != 0)
        {
            switch (Gmain.gmDifficult)
            {
                case 1:
                    Ggos.g.goPic1Pieces[gpFirst - 1].transform.localScale = scale1;
					target1 = Ggos.g.goPic1Pieces[gpFirst - 1].transform.localPosition;
					target1.z = -0.02f;
					Ggos.g.goPic1Pieces[gpFirst - 1].transform.localPosition = target1;
                    break;
                case 2:
                    Ggos.g.goPic2Pieces[gpFirst - 1].transform.localScale = scale1;
					target1 = Ggos.g.goPic2Pieces[gpFirst - 1].transform.localPosition;
					target1.z = -0.02f;
					Ggos.g.goPic2Pieces[gpFirst - 1].transform.localPosition = target1;
                    break;
                case 3:
                    Ggos.g.goPic3Pieces[gpFirst - 1].transform.localScale = scale1;
					target1 = Ggos.g.goPic3Pieces[gpFirst - 1].transform.localPosition;
					target1.z = -0.02f;
					Ggos.g.goPic3Pieces[gpFirst - 1].transform.localPosition = target1;
                    break;
            }
            gpFirst = 0;
        }
    }

    //=============================================================

    public static void Check1()
    {
        // Counts the slots whose piece equals the solved value. Only a full count of 9 shows the
        // completion image and sets gpActive to 4 to start the fade.
        gpBuffer = 0;

        for (int i = 0; i < 9; i++)
        {
            if (easyReal[i] == easyRight[i])
            {
                gpBuffer++;
            }
        }

        if (gpBuffer == 9)
        {
            Ggos.g.goCImage.SetActive(true);
            gpActive = 4;
        }

		// Runs on every check, whether or not the puzzle is solved.
		AdMobManager.AdvLoad ();
    }

    //=============================================================

    public static void Check2()
    {
        // Same check over the 25 medium slots.
        gpBuffer = 0;

        for (int i = 0; i < 25; i++)
        {
            if (mediumReal[i] == mediumRight[i])
            {
                gpBuffer++;
            }
        }

        if (gpBuffer == 25)
        {
            Ggos.g.goCImage.SetActive(true);
            gpActive = 4;
        }

		AdMobManager.AdvLoad ();
    }

    //=============================================================

    public static void Check3()
    {
        // Same check over the 49 hard slots.
        gpBuffer = 0;

        for (int i = 0; i < 49; i++)
        {
            if (hardReal[i] == hardRight[i])
            {
                gpBuffer++;
            }
        }

        if (gpBuffer == 49)
        {
            Ggos.g.goCImage.SetActive(true);
            gpActive = 4;
        }

		AdMobManager.AdvLoad ();
    }

    //=============================================================

    public static void Piece1Pressed(int ppi)
    {
        // The press is ignored when entry ppi of easyReal already equals its solved value.
        if (easyReal[ppi] != easyRight[ppi])
        {
            if (gpFirst == 0)
            {
                // First pick: the piece shrinks and sits at depth -0.01, and target1 keeps its
                // position with z -0.03. During the swap the second piece travels to target1 at
                // -0.03 while this one travels at -0.01, so the two moving pieces stay at
                // different depths.
                Ggos.g.goPic1Pieces[ppi].transform.localScale = scale2;
				target1 = Ggos.g.goPic1Pieces[ppi].transform.localPosition;
				target1.z = -0.01f;
				Ggos.g.goPic1Pieces[ppi].transform.localPosition = target1;
				target1.z = -0.03f;
                gpFirst = ppi + 1;
            }
            else
            {
                // Pressing the selected piece again deselects it, with the same restore as
                // FirstClear.
                if (ppi == gpFirst - 1)
                {
                    Ggos.g.goPic1Pieces[ppi].transform.localScale = scale1;
					target1 = Ggos.g.goPic1Pieces[ppi].transform.localPosition;
					target1.z = -0.02f;
					Ggos.g.goPic1Pieces[ppi].transform.localPosition = target1;
					gpFirst = 0;
                }
                else
                {
                    // Second pick: its position becomes target2 with z -0.01, the depth at which
                    // the first piece will travel. For example, picking piece 2 and then piece 5
                    // leaves gpFirst 3, gpSecond 6 and gpActive 1. Input stays blocked until
                    // FixedUpdate finishes the swap.
                    Ggos.g.goPic1Pieces[ppi].transform.localScale = scale2;
					target2 = Ggos.g.goPic1Pieces[ppi].transform.localPosition;
					target2.z = -0.03f;
					Ggos.g.goPic1Pieces[ppi].transform.localPosition = target2;
					target2.z = -0.01f;

					gpSecond = ppi + 1;

                    Gmain.touchable = false;
                    gpActive = 1;
                }
            }
        }
    }

    //=============================================================

    public static void Piece2Pressed(int ppi)
    {
        // Same selection flow as Piece1Pressed for the 5x5 set, ending with gpActive 2.
        if (mediumReal[ppi] != mediumRight[ppi])
        {
            if (gpFirst == 0)
            {
				Ggos.g.goPic2Pieces[ppi].transform.localScale = scale2;
				target1 = Ggos.g.goPic2Pieces[ppi].transform.localPosition;
				target1.z = -0.01f;
				Ggos.g.goPic2Pieces[ppi].transform.localPosition = target1;
				target1.z = -0.03f;
                gpFirst = ppi + 1;
            }
            else
            {
                if (ppi == gpFirst - 1)
                {
					Ggos.g.goPic2Pieces[ppi].transform.localScale = scale1;
					target1 = Ggos.g.goPic2Pieces[ppi].transform.localPosition;
					target1.z = -0.02f;
					Ggos.g.goPic2Pieces[ppi].transform.localPosition = target1;
					gpFirst = 0;
                }
                else
                {
					Ggos.g.goPic2Pieces[ppi].transform.localScale = scale2;
					target2 = Ggos.g.goPic2Pieces[ppi].transform.localPosition;
					target2.z = -0.03f;
					Ggos.g.goPic2Pieces[ppi].transform.localPosition = target2;
					target2.z = -0.01f;

					gpSecond = ppi + 1;

                    Gmain.touchable = false;
                    gpActive = 2;
                }
            }
        }
    }

    //=============================================================

    public static void Piece3Pressed(int ppi)
    {
        // Same selection flow for the 7x7 set, ending with gpActive 3.
        if (hardReal[ppi] != hardRight[ppi])
        {
            if (gpFirst == 0)
            {
				Ggos.g.goPic3Pieces[ppi].transform.localScale = scale2;
				target1 = Ggos.g.goPic3Pieces[ppi].transform.localPosition;
				target1.z = -0.01f;
				Ggos.g.goPic3Pieces[ppi].transform.localPosition = target1;
				target1.z = -0.03f;
                gpFirst = ppi + 1;
            }
            else
            {
                if (ppi == gpFirst - 1)
                {
					Ggos.g.goPic3Pieces[ppi].transform.localScale = scale1;
					target1 = Ggos.g.goPic3Pieces[ppi].transform.localPosition;
					target1.z = -0.02f;
					Ggos.g.goPic3Pieces[ppi].transform.localPosition = target1;
					gpFirst = 0;
                }
                else
                {
					Ggos.g.goPic3Pieces[ppi].transform.localScale = scale2;
					target2 = Ggos.g.goPic3Pieces[ppi].transform.localPosition;
					target2.z = -0.03f;
					Ggos.g.goPic3Pieces[ppi].transform.localPosition = target2;
					target2.z = -0.01f;

					gpSecond = ppi + 1;

                    Gmain.touchable = false;
                    gpActive = 3;
                }
            }
        }
    }

    //=============================================================

    void FixedUpdate()
    {
        // Runs every physics step and does nothing while gpActive is 0.
        switch (gpActive)
        {
            //----------------------------- PIC 1

            case 1:

                // Each step moves both pieces halfway to their targets, so a gap of 0.2 becomes
                // 0.1, then 0.05, and so on. Unity's Vector3 == treats vectors within a tiny
                // tolerance as equal, so the halving ends after a finite number of steps.
                Ggos.g.goPic1Pieces[gpFirst - 1].transform.localPosition = Vector3.Lerp(Ggos.g.goPic1Pieces[gpFirst - 1].transform.localPosition, target2, 0.5f);
                Ggos.g.goPic1Pieces[gpSecond - 1].transform.localPosition = Vector3.Lerp(Ggos.g.goPic1Pieces[gpSecond - 1].transform.localPosition, target1, 0.5f);

                if (Ggos.g.goPic1Pieces[gpFirst - 1].transform.localPosition == target2 &&
                    Ggos.g.goPic1Pieces[gpSecond - 1].transform.localPosition == target1)
                {

					// Snaps both pieces exactly onto their targets at resting depth -0.02 and full
					// scale. This removes the leftover gap and the separate travel depths.
					target2.z = -0.02f;
					Ggos.g.goPic1Pieces[gpFirst - 1].transform.localPosition = target2;
                    Ggos.g.goPic1Pieces[gpFirst - 1].transform.localScale = scale1;
					target1.z = -0.02f;
					Ggos.g.goPic1Pieces[gpSecond - 1].transform.localPosition = target1;
                    Ggos.g.goPic1Pieces[gpSecond - 1].transform.localScale = scale1;

                    // Finds the slots that currently hold the two pieces (stored value minus one)
                    // and swaps those entries, so easyReal again matches the screen.
                    for (int i = 0; i < 9; i++)
                    {
                        if(easyReal[i] == gpFirst - 1)
                        {
                            gpBuffer1 = i;
                        }

                        if(easyReal[i] == gpSecond -1)
                        {
                            gpBuffer2 = i;
                        }
                    }

                    gpBuffer = easyReal[gpBuffer1];
                    easyReal[gpBuffer1] = easyReal[gpBuffer2];
                    easyReal[gpBuffer2] = gpBuffer;


                    // gpActive is cleared before Check1 because Check1 may set it to 4; in the
                    // other order the completion fade would be cancelled.
                    gpFirst = 0;
                    gpSecond = 0;
                    gpActive = 0;
                    Gmain.touchable = true;
                    Check1();

                    // TEST
                    gpString = string.Empty;
                    for (int i = 0; i < 9; i++)
                    {
                        // Logs the easy layout with spaces between the entries.
                        gpString = gpString + easyReal[i] + " ";
                    }
                    Debug.Log(gpString);

                }


            break;

            //----------------------------- PIC 2

            case 2:

                // Same halving slide, snap, array swap and check for the 5x5 set.
                Ggos.g.goPic2Pieces[gpFirst - 1].transform.localPosition = Vector3.Lerp(Ggos.g.goPic2Pieces[gpFirst - 1].transform.localPosition, target2, 0.5f);
                Ggos.g.goPic2Pieces[gpSecond - 1].transform.localPosition = Vector3.Lerp(Ggos.g.goPic2Pieces[gpSecond - 1].transform.localPosition, target1, 0.5f);

                if (Ggos.g.goPic2Pieces[gpFirst - 1].transform.localPosition == target2 &&
                    Ggos.g.goPic2Pieces[gpSecond - 1].transform.localPosition == target1)
                {

					target2.z = -0.02f;
					Ggos.g.goPic2Pieces[gpFirst - 1].transform.localPosition = target2;
                    Ggos.g.goPic2Pieces[gpFirst - 1].transform.localScale = scale1;
					target1.z = -0.02f;
					Ggos.g.goPic2Pieces[gpSecond - 1].transform.localPosition = target1;
                    Ggos.g.goPic2Pieces[gpSecond - 1].transform.localScale = scale1;

                    for (int i = 0; i < 25; i++)
                    {
                        if (mediumReal[i] == gpFirst - 1)
                        {
                            gpBuffer1 = i;
                        }

                        if (mediumReal[i] == gpSecond - 1)
                        {
                            gpBuffer2 = i;
                        }
                    }

                    gpBuffer = mediumReal[gpBuffer1];
                    mediumReal[gpBuffer1] = mediumReal[gpBuffer2];
                    mediumReal[gpBuffer2] = gpBuffer;


                    gpFirst = 0;
                    gpSecond = 0;
                    gpActive = 0;
                    Gmain.touchable = true;
                    Check2();

                    // TEST
                    gpString = string.Empty;
                    for (int i = 0; i < 25; i++)
                    {
                        gpString = gpString + mediumReal[i] + " ";
                    }
                    Debug.Log(gpString);

                }


                break;

            //----------------------------- PIC 3

            case 3:

                // Same halving slide, snap, array swap and check for the 7x7 set.
                Ggos.g.goPic3Pieces[gpFirst - 1].transform.localPosition = Vector3.Lerp(Ggos.g.goPic3Pieces[gpFirst - 1].transform.localPosition, target2, 0.5f);
                Ggos.g.goPic3Pieces[gpSecond - 1].transform.localPosition = Vector3.Lerp(Ggos.g.goPic3Pieces[gpSecond - 1].transform.localPosition, target1, 0.5f);

                if (Ggos.g.goPic3Pieces[gpFirst - 1].transform.localPosition == target2 &&
                    Ggos.g.goPic3Pieces[gpSecond - 1].transform.localPosition == target1)
                {

					target2.z = -0.02f;
					Ggos.g.goPic3Pieces[gpFirst - 1].transform.localPosition = target2;
                    Ggos.g.goPic3Pieces[gpFirst - 1].transform.localScale = scale1;
					target1.z = -0.02f;
					Ggos.g.goPic3Pieces[gpSecond - 1].transform.localPosition = target1;
                    Ggos.g.goPic3Pieces[gpSecond - 1].transform.localScale = scale1;

                    for (int i = 0; i < 49; i++)
                    {
                        if (hardReal[i] == gpFirst - 1)
                        {
                            gpBuffer1 = i;
                        }

                        if (hardReal[i] == gpSecond -1)
                        {
                            gpBuffer2 = i;
                        }
                    }

                    gpBuffer = hardReal[gpBuffer1];
                    hardReal[gpBuffer1] = hardReal[gpBuffer2];
                    hardReal[gpBuffer2] = gpBuffer;


                    gpFirst = 0;
                    gpSecond = 0;
                    gpActive = 0;
                    Gmain.touchable = true;
                    Check3();

                    // TEST
                    gpString = string.Empty;
                    for (int i = 0; i < 49; i++)
                    {
                        gpString = gpString + hardReal[i] + " ";
                    }
                    Debug.Log(gpString);

                }


                break;


            //---------------------------- COMPLETE IMAGE


            case 4:

                // Steps 0 to 49 raise both alphas by 0.02 each, reaching about 1 after 50 steps.
                if(gpCount<50)
                {
                    color1.a += 0.02f;
                    color2.a += 0.02f;
                    Ggos.g.goCImage.GetComponent<Image>().color = color2;
                    Ggos.g.goCText.GetComponent<Text>().color = color1;
                    gpCount++;
                }

                else if(gpCount ==  50)
                {
                    // Runs exactly once, at step 50, between the fade in and the fade out.
                    Ggos.g.goNextBtnText.GetComponent<Text>().text = "Next >>>";
                    gpCount++;
                }

                else if(gpCount>50 && gpCount < 101)
                {
                    // Steps 51 to 100 lower the alphas by the same amount, back to about 0, so the
                    // colors are ready for the next fade.
                    color1.a -= 0.02f;
                    color2.a -= 0.02f;
                    Ggos.g.goCImage.GetComponent<Image>().color = color2;
                    Ggos.g.goCText.GetComponent<Text>().color = color1;
                    gpCount++;
                }
                else
                {
                    // Step 101 hides the image and returns to idle with the counter reset.
                    Ggos.g.goCImage.SetActive(false);
                    gpActive = 0;
                    gpCount = 0;
                }

                break;

        }

    }

    //=============================================================

}

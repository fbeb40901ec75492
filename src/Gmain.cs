/*
 * Drives the menu flow, the rating dialog and the animated transitions into a puzzle and between
 * levels, reaching every scene object through Ggos.g. Button handlers and the Escape key change
 * the integer state gmMenu and show or hide panels. Starting a game or confirming the next level
 * sets gmActive, and FixedUpdate then steps the tick counter gmCount through a fade-out, a scene
 * swap at tick 20 and a fade-in before handing control back. touchable, which gates the Rate and
 * Next buttons, is set true only together with gmMenu = 1. Gsl.Load runs first in Start, so later
 * reads of Gsl fields see loaded values.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class Gmain : MonoBehaviour
{
    /// <summary>
    /// 0 is idle, 1 plays the game-start transition and 2 the next-level transition; FixedUpdate
    /// reads it on every physics step.
    /// </summary>
    int gmActive;
    bool gmStart;
    /// <summary>
    /// Counts FixedUpdate ticks within a transition. It must be reset to 0 before gmActive is set,
    /// as BtnPressed and YesPressed do.
    /// </summary>
    int gmCount;
    /// <summary>
    /// color1 is the black overlay colour for goCanvas1BG and only its alpha changes; color2 is the
    /// white text colour whose alpha fades on menu texts.
    /// </summary>
    Color color1 = new Color(0.0f, 0.0f, 0.0f, 0.8f);
    Color color2 = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    /// <summary>
    /// As used below: 0 transition running, 1 in play, 2 difficulty menu, 3 pause dialog, 4 rating
    /// dialog, 5 thanks message, 6 next-level question.
    /// </summary>
    public static int gmMenu;
    public static int gmDifficult;
    /// <summary>
    /// Holds the chosen star index 0–4; 5 means no star has been picked yet in this run.
    /// </summary>
    int gmRate = 5;

    public static bool touchable = false;

    
    void Start()
    {
        Gsl.Load();
        // picTexs[8] is shown on the picture before any level starts, so picTexs needs at least
        // nine entries.
        Ggos.g.picMat.mainTexture = Ggos.g.picTexs[8];
        Ggos.g.goCanvas1BG.GetComponent<Image>().color = color1;
        PurchaseManager.OnPurchaseConsumable += PurchaseManager_OnPurchaseConsumable;
        // Starting at 2 makes the first Escape quit.
        gmMenu = 2;
    }

    private void PurchaseManager_OnPurchaseConsumable(PurchaseEventArgs args)
    {
        // advProp 1 hides the ad button in UnHideMenu and skips the interstitial in FixedUpdate,
        // because both check for advProp == 0.
        Gsl.advProp = 1;
        Gsl.Save();
        Ggos.g.goAdBtn.SetActive(false);
        // With the ad button gone, an unrated player gets goRateBtn1 instead of goRateBtn2, the
        // same choice UnHideMenu makes.
        if (Gsl.starProp == 0)
        {
            Ggos.g.goRateBtn2.SetActive(false);
            Ggos.g.goRateBtn1.SetActive(true);
        }
    }

    public void RatePressed()
    {
        // touchable is false during dialogs and transitions, so presses made then are ignored.
        if (touchable)
        {
            Gplay.FirstClear();
            gmMenu = 4;
            touchable = false;
            HideMenu();
            DarkBG();
            Ggos.g.goRateMeText.SetActive(true);
            for (int ii = 0; ii < Ggos.g.goStarBtns.Length; ii++)
            {
                Ggos.g.goStarBtns[ii].SetActive(true);
            }
            // A star picked in an earlier opening of the dialog leaves gmRate below 5 and the
            // sprites still set, so Yes and No appear at once; otherwise StarPressed shows them on
            // the first star press.
            if (gmRate < 5)
            {
                Ggos.g.goYesBtn.SetActive(true);
                Ggos.g.goNoBtn.SetActive(true);
            }
        }
    }

    public void StarPressed(int spi)
    {
        // gmRate is still 5 only before the first star press, so this shows Yes and No once.
        if (gmRate > 4)
        {
            Ggos.g.goYesBtn.SetActive(true);
            Ggos.g.goNoBtn.SetActive(true);
        }
        gmRate = spi;
        // Stars 0 through spi get star1 and the rest get star0; for spi = 2, stars 0–2 are filled
        // and 3–4 are empty.
        for (int ii = 0; ii < 5; ii++)
        {
            if (ii <= spi)
            {
                Ggos.g.goStarBtns[ii].GetComponent<Image>().sprite = Ggos.g.star1;
            }
            else
            {
                Ggos.g.goStarBtns[ii].GetComponent<Image>().sprite = Ggos.g.star0;
            }
        }
    }

    public void YesPressed()
    {
        // Yes serves both the rating dialog (4) and the next-level question (6); in any other
        // state it does nothing.
        switch (gmMenu)
        {
            case 4:
                Ggos.g.goRateMeText.SetActive(false);
                for (int ii = 0; ii < Ggos.g.goStarBtns.Length; ii++)
                {
                    Ggos.g.goStarBtns[ii].SetActive(false);
                }
                Ggos.g.goYesBtn.SetActive(false);
                Ggos.g.goNoBtn.SetActive(false);
                // starProp 1 keeps both rate buttons hidden in UnHideMenu from now on.
                Gsl.starProp = 1;
                Gsl.Save();
                // Only the top star, index 4, opens the external page.
                if (gmRate == 4)
                {
                    Application.OpenURL("https://play.google.com/store/apps/details?id=ru.velvanor.pictures4");
                }
                Ggos.g.goThanksText.SetActive(true);
                Ggos.g.goOkBtn.SetActive(true);
                gmMenu = 5;
                break;
            case 6:
                // gmMenu 0 makes BackController ignore Escape until the transition sets it back to
                // 1. color2 is reset to opaque so the text fade starts from full.
                gmMenu = 0;
                gmCount = 0;
                color2.a = 1.0f;
                // ChangeLevel runs before the transition reaches tick 20, where Gsl.levelProp
                // selects the new picture.
                Gsl.ChangeLevel();
                gmActive = 2;
                break;
            default:
                break;
        }
    }

    public void NextPressed()
    {
        if (touchable)
        {
            Gplay.FirstClear();
            gmMenu = 6;
            touchable = false;
            HideMenu();
            DarkBG();
            Ggos.g.goNextLvlText.SetActive(true);
            Ggos.g.goYesBtn.SetActive(true);
            Ggos.g.goNoBtn.SetActive(true);
        }
    }

    public void BtnPressed (int bpi)
    {
        // gmStart stays true until the start transition ends, so repeated difficulty presses
        // cannot restart it midway.
        if (!gmStart)
        {
            gmMenu = 0;
            gmCount = 0;
            color2.a = 1.0f;
            gmStart = true;
            // bpi works as a difficulty of 1 to 3: it indexes Gcam.camLoc directly and goPics as
            // bpi - 1.
            gmDifficult = bpi;
            gmActive = 1;
        }
    }

    public void EscPressed()
    {
        Debug.Log("Exit");
        Application.Quit();
    }

    public void MMPressed()
    {
        // Returns from the pause dialog to the difficulty menu. touchable stays false and the
        // overlay stays dark, so the next difficulty press starts the transition from that state.
        gmMenu = 2;
        Ggos.g.goMenuBtn.SetActive(false);
        Ggos.g.goExitBtn.SetActive(false);
        Ggos.g.goCancelBtn.SetActive(false);
        Ggos.g.goGameName.SetActive(true);
        Ggos.g.goEasyBtn.SetActive(true);
        Ggos.g.goMediumBtn.SetActive(true);
        Ggos.g.goHardBtn.SetActive(true);
    }

    public void DarkBG()
    {
        // DarkBG and LightBG set the overlay alpha outright; the fades in FixedUpdate then change
        // it step by step.
        color1.a = 0.8f;
        Ggos.g.goCanvas1BG.GetComponent<Image>().color = color1;
    }

    public void LightBG()
    {
        color1.a = 0.0f;
        Ggos.g.goCanvas1BG.GetComponent<Image>().color = color1;
    }

    public void HideMenu()
    {
        Ggos.g.goAdBtn.SetActive(false);
        Ggos.g.goRateBtn1.SetActive(false);
        Ggos.g.goRateBtn2.SetActive(false);
        Ggos.g.goHelpImg.SetActive(false);
        Ggos.g.goNextBtn.SetActive(false);
    }

    public void UnHideMenu()
    {
        // The ad button shows until a purchase sets advProp. A rate button appears only while
        // starProp is 0: goRateBtn2 beside the ad button, or goRateBtn1 once the ad button is
        // gone.
        if (Gsl.advProp == 0)
        {
            Ggos.g.goAdBtn.SetActive(true);
        }
        if (Gsl.starProp == 0)
        {
            if (Gsl.advProp == 0)
            {
                Ggos.g.goRateBtn2.SetActive(true);
            }
            else
            {
                Ggos.g.goRateBtn1.SetActive(true);
            }
        }
        Ggos.g.goHelpImg.SetActive(true);
        Ggos.g.goNextBtn.SetActive(true);
    }

    public void BackController()
    {
        // Each state undoes what opened it. State 1 opens the pause dialog (3) and 2 quits. States
        // 3–6 close their panels, restore the menu, clear the overlay and return to 1 with
        // touchable set. State 0 falls to default and is ignored.
        switch (gmMenu)
        {
            case 1:
                Gplay.FirstClear();
                gmMenu = 3;
                HideMenu();
                DarkBG();
                Ggos.g.goMenuBtn.SetActive(true);
                Ggos.g.goExitBtn.SetActive(true);
                Ggos.g.goCancelBtn.SetActive(true);
                touchable = false;
                break;
            case 2:
                Gplay.FirstClear();
                Debug.Log("Exit");
                Application.Quit();
                break;
            case 3:
                Gplay.FirstClear();
                gmMenu = 1;
                UnHideMenu();
                LightBG();
                Ggos.g.goMenuBtn.SetActive(false);
                Ggos.g.goExitBtn.SetActive(false);
                Ggos.g.goCancelBtn.SetActive(false);
                touchable = true;
                break;
            case 4:
                Gplay.FirstClear();
                gmMenu = 1;
                UnHideMenu();
                LightBG();
                Ggos.g.goRateMeText.SetActive(false);
                Ggos.g.goYesBtn.SetActive(false);
                Ggos.g.goNoBtn.SetActive(false);
                for (int ii = 0; ii < Ggos.g.goStarBtns.Length; ii++)
                {
                    Ggos.g.goStarBtns[ii].SetActive(false);
                }
                touchable = true;
                break;
            case 5:
                Gplay.FirstClear();
                gmMenu = 1;
                UnHideMenu();
                LightBG();
                Ggos.g.goThanksText.SetActive(false);
                Ggos.g.goOkBtn.SetActive(false);
                touchable = true;
                break;
            case 6:
                Gplay.FirstClear();
                gmMenu = 1;
                UnHideMenu();
                LightBG();
                Ggos.g.goNextLvlText.SetActive(false);
                Ggos.g.goYesBtn.SetActive(false);
                Ggos.g.goNoBtn.SetActive(false);
                touchable = true;
                break;
            default:
                break;
        }
    }

    private void Update()
    {
        // Unity reports the Android back button as Escape, so both reach BackController.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackController();
        }
    }

    private void FixedUpdate()
    {
        switch(gmActive)
        {
            case 1:
                // Ticks 0–19 raise the overlay alpha by 0.01 and lower the text alpha by 0.05
                // each. Text starting at 1.0 reaches 0 after 20 steps, and an overlay at 0.8
                // reaches about 1.0.
                if (gmCount < 20)
                {
                    color1.a += 0.01f;
                    Ggos.g.goCanvas1BG.GetComponent<Image>().color = color1;
                    color2.a -= 0.05f;
                    Ggos.g.goGameName.GetComponent<Text>().color = color2;
                    Ggos.g.goEasyBtnText.GetComponent<Text>().color = color2;
                    Ggos.g.goMediumBtnText.GetComponent<Text>().color = color2;
                    Ggos.g.goHardBtnText.GetComponent<Text>().color = color2;
                    gmCount++;
                }
                else if (gmCount == 20)
                {
                    // Tick 20 swaps the scene while it is hidden. The puzzle is shuffled, the
                    // camera moves for the difficulty, and the level picture plus a random frame
                    // and wall are applied. The menu is then hidden and its text colours restored
                    // for next time.
                    Gplay.Shuffle();
                    Ggos.g.goMainCanera.transform.position = Gcam.camLoc[gmDifficult];
                    Ggos.g.picMat.mainTexture = Ggos.g.picTexs[Gsl.levelProp];
                    // With int bounds Random.Range excludes the upper bound, so indices 0–4 are
                    // picked.
                    Ggos.g.frameMat.mainTexture = Ggos.g.frameTexs[Random.Range(0,5)];
                    Ggos.g.wallMat.mainTexture = Ggos.g.wallTexs[Random.Range(0, 5)];
                    Ggos.g.goGameName.SetActive(false);
                    Ggos.g.goEasyBtn.SetActive(false);
                    Ggos.g.goMediumBtn.SetActive(false);
                    Ggos.g.goHardBtn.SetActive(false);
                    color2.a = 1.0f;
                    Ggos.g.goGameName.GetComponent<Text>().color = color2;
                    Ggos.g.goEasyBtnText.GetComponent<Text>().color = color2;
                    Ggos.g.goMediumBtnText.GetComponent<Text>().color = color2;
                    Ggos.g.goHardBtnText.GetComponent<Text>().color = color2;
                    Ggos.g.goPics[0].SetActive(false);
                    Ggos.g.goPics[1].SetActive(false);
                    Ggos.g.goPics[2].SetActive(false);
                    // For difficulty 1 the camera goes to z -1.2 and only goPics[0] stays visible.
                    Ggos.g.goPics[gmDifficult - 1].SetActive(true);
                    gmCount++;
                }
                else if (gmCount > 20 && gmCount < 41)
                {
                    // Ticks 21–40 lower the overlay alpha by 0.05 each, so 20 steps take it from
                    // about 1.0 to 0.
                    color1.a -= 0.05f;
                    Ggos.g.goCanvas1BG.GetComponent<Image>().color = color1;
                    gmCount++;
                }
                else
                {
                    // At tick 41 play resumes with the menu shown and buttons enabled. gmCount
                    // stays at 41 until the next start resets it.
                    UnHideMenu();
                    touchable = true;
                    gmStart = false;
                    gmMenu = 1;
                    gmActive = 0;
                }
                break;
            case 2:
                // The same fade as the start transition, applied to the next-level question and
                // the Yes and No labels.
                if (gmCount < 20)
                {
                    color1.a += 0.01f;
                    Ggos.g.goCanvas1BG.GetComponent<Image>().color = color1;
                    color2.a -= 0.05f;
                    Ggos.g.goNextLvlText.GetComponent<Text>().color = color2;
                    Ggos.g.goTextYes.GetComponent<Text>().color = color2;
                    Ggos.g.goTextNo.GetComponent<Text>().color = color2;
                    gmCount++;
                }
                else if (gmCount == 20)
                {
                    // The interstitial is shown only while no purchase has set advProp; AdvShow
                    // itself only requests loading if no ad is ready.
                    if (Gsl.advProp == 0)
                    {
                        AdMobManager.AdvShow();
                    }
                    Gplay.Shuffle();
                    Ggos.g.picMat.mainTexture = Ggos.g.picTexs[Gsl.levelProp];
                    Ggos.g.frameMat.mainTexture = Ggos.g.frameTexs[Random.Range(0, 5)];
                    Ggos.g.wallMat.mainTexture = Ggos.g.wallTexs[Random.Range(0, 5)];
                    Ggos.g.goNextLvlText.SetActive(false);
                    Ggos.g.goYesBtn.SetActive(false);
                    Ggos.g.goNoBtn.SetActive(false);
                    color2.a = 1.0f;
                    Ggos.g.goNextLvlText.GetComponent<Text>().color = color2;
                    Ggos.g.goTextYes.GetComponent<Text>().color = color2;
                    Ggos.g.goTextNo.GetComponent<Text>().color = color2;
                    // After the first level change the Next button label reads "Skip >>>".
                    Ggos.g.goNextBtnText.GetComponent<Text>().text = "Skip >>>";
                    gmCount++;
                }
                else if (gmCount > 20 && gmCount < 61)
                {
                    // Ticks 21–60 only wait, holding the dark overlay for 40 steps before ticks
                    // 61–80 fade it from about 1.0 to 0.
                    gmCount++;
                }
                else if (gmCount > 60 && gmCount < 81)
                {
                    color1.a -= 0.05f;
                    Ggos.g.goCanvas1BG.GetComponent<Image>().color = color1;
                    gmCount++;
                }
                else
                {
                    // At tick 81 play resumes. gmStart is not touched, since this path never sets
                    // it.
                    UnHideMenu();
                    touchable = true;
                    gmMenu = 1;
                    gmActive = 0;
                }
                break;
            default:
                break;
        }
    }
}

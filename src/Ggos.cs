/*
 * Gathers the scene's inspector-assigned objects, sprites, materials and textures into one
 * component and publishes it as the static g in Awake. Other scripts reach them through Ggos.g.
 * Gmain reads g from Start onward and AdMobManager.Prnt writes through it, so both rely on this
 * Awake having run.
 */
using UnityEngine;

public class Ggos : MonoBehaviour
{
    public GameObject         goMainCanera;

    [Header("Game Objects:")]
    public GameObject[]       goPics;
    public GameObject[]       goPic1Pieces;
    public GameObject[]       goPic2Pieces;
    public GameObject[]       goPic3Pieces;

    [Header("Canvas1:")]
    public GameObject         goAllScrText;
    public GameObject         goCanvas1BG;
    public GameObject         goGameName;
    public GameObject         goHelpImg;
    public GameObject         goEasyBtn;
    public GameObject         goEasyBtnText;
    public GameObject         goMediumBtn;
    public GameObject         goMediumBtnText;
    public GameObject         goHardBtn;
    public GameObject         goHardBtnText;
    public GameObject         goNextBtn;
    public GameObject         goNextBtnText;
    public GameObject         goAdBtn;
    public GameObject         goRateBtn1;
    public GameObject         goRateBtn2;
    public GameObject         goRateMeText;
    /// <summary>
    /// StarPressed indexes five entries, so this array needs at least five.
    /// </summary>
    public GameObject[]       goStarBtns;
    public GameObject         goYesBtn;
    public GameObject         goTextYes;
    public GameObject         goNoBtn;
    public GameObject         goTextNo;
    public GameObject         goThanksText;
    public GameObject         goOkBtn;
    public GameObject         goNextLvlText;
    public GameObject         goMenuBtn;
    public GameObject         goExitBtn;
    public GameObject         goCancelBtn;
    public GameObject         goCImage;
    public GameObject         goCText;

    [Header("Sprites:")]
    public Sprite             star0;
    public Sprite             star1;

    [Header("Materials:")]
    public Material           wallMat;
    public Material           frameMat;
    public Material           picMat;

    [Header("Textures:")]
    public Texture[]          wallTexs;
    public Texture[]          frameTexs;
    public Texture[]          picTexs;

    /// <summary>
    /// Holds whichever Ggos ran Awake last.
    /// </summary>
    public static Ggos g;




    private void Awake()
    {
        g = this;
    }
    
}

/*
 * Tests that play the game through the console host's Scene by sending it Command strings, then
 * check the shown objects, the piece layout, the console output and the scripts' statics. The
 * constructor sends console output to a StringWriter, so ad and OpenURL lines can be asserted, and
 * points PlayerPrefs at a temp file that it empties. Open resets the statics that outlive a Scene
 * before building a new one, so a test that calls it twice plays a restart. Swap and Solve turn
 * cell numbers into tap commands, and Shown parses the first line of the screen.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// The scripts keep their state in statics and PlayerPrefs, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the player does, then the rules those rest on, all through the host's
/// scene.
/// </summary>
public class GameTests
{
    /// <summary>
    /// A fixed path, so a second Open in the same test reads what the first run saved there.
    /// </summary>
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-PlayerPrefs.txt");
    /// <summary>
    /// xUnit builds a new instance for each test, so each test's captured output starts empty.
    /// </summary>
    readonly StringWriter console = new StringWriter();
    Scene scene;

    public GameTests()
    {
        Console.SetOut(console);
        // Setting the path drops any cached values; DeleteAll then loads and clears them, and Save
        // writes an empty file, so no progress leaks from an earlier test.
        PlayerPrefs.path = prefs;
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Starts the host's scene as a fresh run of the program would, its statics back at their
    /// first values and the saved values read again from the file.
    /// </summary>
    Scene Open(bool clearAll = false)
    {
        // These statics live outside any Scene, so without these lines a new Scene would carry the
        // last one's selection, counters, touch state and loaded progress.
        Gplay.gpFirst = 0;
        Gplay.gpActive = 0;
        Gplay.gpCount = 0;
        Gmain.touchable = false;
        AdMobManager.advIsLoaded = false;
        AdMobManager.s = null;
        AdMobManager.ammCount = 0;
        Gsl.advProp = 0;
        Gsl.starProp = 0;
        Gsl.levelProp = 0;
        // Drops the cached values once more, so Start reads the saved file as a restarted program
        // would, even if a test changed values in memory without saving.
        PlayerPrefs.path = prefs;
        scene = new Scene(clearAll);
        scene.Start();
        return scene;
    }

    /// <summary>
    /// Call before Open: Open zeroes these statics, so values seen after it must come back from the
    /// file written here.
    /// </summary>
    static void SaveProgress(int adv, int star, int level)
    {
        Gsl.advProp = adv;
        Gsl.starProp = star;
        Gsl.levelProp = level;
        Gsl.Save();
    }

    /// <summary>
    /// The names of the shown objects that the screen lists.
    /// </summary>
    string[] Shown()
    {
        // The first line reads like "shown: Pic1 StarBtn1=star0 ..."; Skip(1) drops "shown:" and
        // the split on '=' drops sprite names, leaving "StarBtn1".
        return scene.Screen().Split('\n')[0].Split(' ').Skip(1).Select(name => name.Split('=')[0]).ToArray();
    }

    string NextText()
    {
        return scene.g.goNextBtnText.GetComponent<Text>().text;
    }

    /// <summary>
    /// Taps the two cells of the shown grid, as the player swaps their tiles.
    /// </summary>
    void Swap(int cell1, int cell2)
    {
        // Each tap is a full command with its settle frames, so the second tap comes after the
        // first tap's selection has finished.
        scene.Command("tap " + cell1);
        scene.Command("tap " + cell2);
    }

    /// <summary>
    /// Puts every tile in its own cell by swaps, real being the shown grid's Real array.
    /// </summary>
    void Solve(int[] real)
    {
        // real must be the live array that the swaps change, as the callers pass Gplay's own; each
        // swap brings the wanted tile home, e.g. {1,2,0} becomes {0,2,1}, then {0,1,2}.
        for (int cell = 0; cell < real.Length; cell++)
        {
            if (real[cell] != cell)
            {
                Swap(cell, Array.IndexOf(real, cell));
            }
        }
    }

    [Fact]
    public void StartOpensTheMainMenuOverPictureEightWithTheSavedProgress()
    {
        SaveProgress(1, 1, 42);
        Open();

        Assert.Equal(new[] { "Pic1", "Canvas1BG", "GameName", "EasyBtn", "MediumBtn", "HardBtn" }, Shown());
        Assert.Equal("pic8", scene.g.picMat.mainTexture.name);
        Assert.Equal(0.8f, scene.g.goCanvas1BG.GetComponent<Image>().color.a);
        // Open zeroed these statics, so matching values prove that Start loaded them from the
        // file.
        Assert.Equal((1, 1, 42), (Gsl.advProp, Gsl.starProp, Gsl.levelProp));
    }

    [Fact]
    public void ChoosingADifficultyShowsItsGridReadyToPlay()
    {
        SaveProgress(0, 0, 7);
        Open().Command("medium");

        Assert.Equal(new[] { "Pic2", "Canvas1BG", "HelpImg", "NextBtn", "AdBtn", "RateBtn2" }, Shown());
        Assert.Equal(new Vector3(0, 0, -2.0f), scene.g.goMainCanera.transform.position);
        Assert.Equal("pic7", scene.g.picMat.mainTexture.name);
        Assert.True(Gmain.touchable);
        // Every cell holds the piece that mediumReal names for it, so the layout on screen follows
        // the shuffle.
        Assert.True(Enumerable.Range(0, 25).All(cell => scene.PieceAt(cell) == scene.g.goPic2Pieces[Gplay.mediumReal[cell]]));
    }

    [Fact]
    public void TwoTapsSwapTilesAndATapOnTheSelectedTileDropsIt()
    {
        Open().Command("easy");
        GameObject first = scene.PieceAt(0), second = scene.PieceAt(1);
        int piece1 = Gplay.easyReal[0], piece2 = Gplay.easyReal[1];

        scene.Command("tap 0");
        Assert.Equal(Gplay.scale2, first.transform.localScale);
        scene.Command("tap 0");
        Assert.Equal(Gplay.scale1, first.transform.localScale);
        Assert.Equal(0, Gplay.gpFirst);
        // Dropping a selection does not count as a move; only the finished swap below sets
        // advIsLoaded.
        Assert.False(AdMobManager.advIsLoaded);

        Swap(0, 1);
        Assert.Same(second, scene.PieceAt(0));
        Assert.Same(first, scene.PieceAt(1));
        // The Real array swaps its two entries along with the pieces.
        Assert.Equal((piece2, piece1), (Gplay.easyReal[0], Gplay.easyReal[1]));
        Assert.Equal(Gplay.scale1, first.transform.localScale);
        Assert.True(AdMobManager.advIsLoaded);
    }

    [Theory]
    [InlineData("easy")]
    [InlineData("medium")]
    [InlineData("hard")]
    public void TheLastSwapCompletesThePicture(string difficulty)
    {
        Open().Command(difficulty);
        // gmDifficult is 1, 2 or 3 for the three commands, so subtracting 1 indexes this array.
        int[] real = new[] { Gplay.easyReal, Gplay.mediumReal, Gplay.hardReal }[Gmain.gmDifficult - 1];
        Solve(real);

        Assert.Equal(Enumerable.Range(0, real.Length), real);
        Assert.Equal("Next >>>", NextText());
        Assert.False(scene.g.goCImage.activeSelf);
    }

    [Fact]
    public void HoldingHelpShowsTheSolvedPictureAndBlocksTaps()
    {
        Open().Command("easy");
        GameObject[] before = Enumerable.Range(0, 9).Select(scene.PieceAt).ToArray();

        // The messages are sent directly rather than through the help command, so the held state
        // can be checked between press and release.
        scene.g.goHelpImg.SendMessage("OnMouseDown");
        Assert.Equal(scene.g.goPic1Pieces, Enumerable.Range(0, 9).Select(scene.PieceAt));
        scene.PieceAt(0).SendMessage("OnMouseDown");
        // gpFirst stays 0: a tap on a piece does nothing while help is held.
        Assert.Equal(0, Gplay.gpFirst);
        scene.g.goHelpImg.SendMessage("OnMouseUp");

        Assert.Equal(before, Enumerable.Range(0, 9).Select(scene.PieceAt));
        Assert.True(Gmain.touchable);
    }

    [Fact]
    public void NextAsksThenShowsAnAdAndTheNextPicture()
    {
        Open().Command("easy");
        Swap(0, 1);

        scene.Command("next");
        Assert.Contains("NextLvlText", Shown());
        // Answering no keeps the level and returns to the play screen.
        scene.Command("no");
        Assert.Equal(0, Gsl.levelProp);
        Assert.Contains("NextBtn", Shown());

        scene.Command("next");
        scene.Command("yes");
        Assert.Equal(1, Gsl.levelProp);
        Assert.Equal("pic1", scene.g.picMat.mainTexture.name);
        Assert.Equal("Skip >>>", NextText());
        Assert.Contains("Interstitial ad shown", console.ToString());
        // The next picture's grid comes shuffled, with no tile in its own cell.
        Assert.DoesNotContain(Enumerable.Range(0, 9), cell => Gplay.easyReal[cell] == cell);
        Assert.Contains("NextBtn", Shown());
    }

    [Fact]
    public void RatingLightsTheStarsSavesAndHidesTheRateButton()
    {
        Open().Command("easy");
        scene.Command("rate");
        Assert.DoesNotContain("YesBtn", Shown());
        scene.Command("star 3");
        // Star 3 lights the first three stars with the star1 sprite.
        Assert.Equal(new[] { "star1", "star1", "star1", "star0", "star0" }, scene.g.goStarBtns.Select(star => star.GetComponent<Image>().sprite.name));
        Assert.Contains("YesBtn", Shown());
        scene.Command("no");
        Assert.Contains("RateBtn2", Shown());

        scene.Command("rate");
        scene.Command("star 5");
        scene.Command("yes");
        Assert.Equal(1, Gsl.starProp);
        Assert.Contains("OpenURL", console.ToString());
        Assert.Contains("ThanksText", Shown());
        scene.Command("ok");
        Assert.Contains("NextBtn", Shown());
        Assert.DoesNotContain("RateBtn2", Shown());
        Assert.DoesNotContain("RateBtn1", Shown());
    }

    [Fact]
    public void TheStorePageOpensOnlyForFiveStars()
    {
        Open().Command("easy");
        scene.Command("rate");
        scene.Command("star 4");
        scene.Command("yes");

        // Four stars still save the rating; only the store page stays shut.
        Assert.Equal(1, Gsl.starProp);
        Assert.DoesNotContain("OpenURL", console.ToString());
    }

    [Fact]
    public void TheBackKeyPausesResumesAndLeaves()
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Open().Command("easy");

        scene.Command("esc");
        Assert.Equal(new[] { "Pic1", "Canvas1BG", "MenuBtn", "ExitBtn", "CancelBtn" }, Shown());
        scene.Command("esc");
        Assert.Contains("NextBtn", Shown());
        scene.Command("esc");
        Assert.Contains("CancelBtn", Shown());
        scene.Command("cancel");
        Assert.Contains("NextBtn", Shown());
        scene.Command("next");
        // Esc while the next question is open backs out to the play screen instead of pausing.
        scene.Command("esc");
        Assert.Contains("NextBtn", Shown());
        scene.Command("esc");
        scene.Command("esc");
        Assert.True(Gmain.touchable);
        scene.Command("esc");
        scene.Command("menu");
        Assert.Equal(new[] { "Pic1", "Canvas1BG", "GameName", "EasyBtn", "MediumBtn", "HardBtn" }, Shown());
        scene.Command("easy");
        scene.Command("esc");
        Assert.False(quit);
        scene.Command("exit");
        // Application.quitting is static, so the handler is removed to keep later quits in other
        // tests from reaching this closure.
        Application.quitting -= onQuit;

        Assert.True(quit);
    }

    [Fact]
    public void EscapeOnTheMainMenuEndsTheHost()
    {
        // Main checks quit before reading each line, so after esc quits, "easy" is never run and
        // HelpImg is never printed.
        Console.SetIn(new StringReader("esc\neasy\n"));
        Program.Main(new string[0]);

        Assert.Contains("Exit", console.ToString());
        Assert.DoesNotContain("HelpImg", console.ToString());
    }

    [Fact]
    public void AnUnpaidPurchaseChangesNothingAndAPaidOneRemovesAds()
    {
        Open().Command("easy");
        // The store answers unpaid, so the ad command changes nothing.
        scene.Command("ad");
        Assert.Equal(0, Gsl.advProp);
        Assert.Contains("AdBtn", Shown());

        // A paid answer is simulated by calling the listener directly, which raises
        // OnPurchaseConsumable.
        scene.purchaseManager.ProcessPurchase(new PurchaseEventArgs());
        // Dropping the cache and loading again proves the handler saved advProp to the file, not
        // just in memory.
        PlayerPrefs.path = prefs;
        Gsl.Load();
        Assert.Equal(1, Gsl.advProp);
        Assert.DoesNotContain("AdBtn", Shown());
        // With ads removed, RateBtn1 takes the place of RateBtn2.
        Assert.DoesNotContain("RateBtn2", Shown());
        Assert.Contains("RateBtn1", Shown());

        Swap(0, 1);
        scene.Command("next");
        scene.Command("yes");
        Assert.Equal(1, Gsl.levelProp);
        Assert.DoesNotContain("Interstitial ad shown", console.ToString());
    }

    [Fact]
    public void ProgressSurvivesARestartUnlessClearIsSet()
    {
        Open().Command("easy");
        scene.purchaseManager.ProcessPurchase(new PurchaseEventArgs());
        scene.Command("rate");
        scene.Command("star 2");
        scene.Command("yes");
        scene.Command("ok");
        scene.Command("next");
        scene.Command("yes");

        // A restart without clear reads back all three saved values.
        Open();
        Assert.Equal((1, 1, 1), (Gsl.advProp, Gsl.starProp, Gsl.levelProp));

        Open(clearAll: true);
        Assert.Equal((0, 0, 0), (Gsl.advProp, Gsl.starProp, Gsl.levelProp));
        // WriteAllLines with no pairs leaves the file empty.
        Assert.Equal(string.Empty, File.ReadAllText(prefs));
    }

    [Fact]
    public void TheOnScreenLogStartsAgainAfterItsTwentySixthLine()
    {
        Open();
        Text log = scene.g.goAllScrText.GetComponent<Text>();
        for (int line = 1; line <= 26; line++)
        {
            AdMobManager.Prnt("line " + line);
        }
        // Twenty-six lines are kept; the next Prnt starts the log over, and each line ends with
        // ".\n".
        Assert.Equal(26, log.text.Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);

        AdMobManager.Prnt("line 27");
        Assert.Equal("line 27.\n", log.text);
    }

    [Fact]
    public void AFreshShuffleLeavesNoTileInItsOwnCell()
    {
        Open();
        // The shuffle is random, so a single run could pass by chance; 200 runs make a home tile
        // unlikely to go unseen.
        for (int run = 0; run < 200; run++)
        {
            Gplay.Shuffle();
            Assert.DoesNotContain(Enumerable.Range(0, 9), cell => Gplay.easyReal[cell] == cell);
            Assert.DoesNotContain(Enumerable.Range(0, 25), cell => Gplay.mediumReal[cell] == cell);
            Assert.DoesNotContain(Enumerable.Range(0, 49), cell => Gplay.hardReal[cell] == cell);
        }
    }

    [Fact]
    public void ATileInItsOwnCellIgnoresTaps()
    {
        Open().Command("easy");
        // The shuffle leaves no tile in its own cell, so the cell holding tile 0 is never 0 and
        // this swap brings tile 0 home.
        Swap(0, Array.IndexOf(Gplay.easyReal, 0));

        scene.Command("tap 0");
        Assert.Equal(0, Gplay.gpFirst);
        Assert.Equal(Gplay.scale1, scene.PieceAt(0).transform.localScale);
    }

    [Fact]
    public void LevelNinetyNineWrapsToZero()
    {
        // No Scene is opened: Gsl's static methods are called directly, and Load reads 0 back
        // after the step past 99.
        Gsl.levelProp = 99;
        Gsl.ChangeLevel();
        Gsl.Load();

        Assert.Equal(0, Gsl.levelProp);
    }
}

// The console host: it does the engine's part for the game's scripts. It builds the scene in code,
// calls Awake and Start, takes one command a line, runs the frames and their fixed steps and prints
// the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene that the engine would load, built in code: one object carrying the game's scripts,
/// an object for every GameObject field of Ggos, the pieces with their touch scripts, and blank
/// named placeholder art.
/// </summary>
public class Scene
{
    /// <summary>
    /// Frames run after each command: their 250 fixed steps are more than the longest swap and
    /// completion fade take.
    /// </summary>
    const int SettleFrames = 150;

    /// <summary>
    /// A frame at the mobile rate of 30 a second lasts 5 units of 1/150 s; the engine's fixed step
    /// of 0.02 s lasts 3, so a frame runs one or two fixed steps.
    /// </summary>
    const int FrameTime = 5, FixedStepTime = 3;

    int unrunTime;

    readonly GameObject scripts = new GameObject("Scripts");
    public readonly Ggos g;
    public readonly Gmain gmain;
    public readonly PurchaseManager purchaseManager;
    readonly List<GameObject> objects = new List<GameObject>();
    readonly GameObject[][] grids;
    readonly GameObject[] listed;
    readonly Vector3[][] cells = { Gpos.pEasy, Gpos.pMedium, Gpos.pHard };

    public Scene(bool clearAll)
    {
        objects.Add(scripts);
        g = scripts.AddComponent<Ggos>();
        gmain = scripts.AddComponent<Gmain>();
        scripts.AddComponent<Gplay>();
        scripts.AddComponent<Gpos>();
        scripts.AddComponent<Gcam>();
        scripts.AddComponent<Gclear>().clearAll = clearAll;
        scripts.AddComponent<AdMobManager>();
        purchaseManager = scripts.AddComponent<PurchaseManager>();
        purchaseManager.removeAdsId = "remove_ads";

        Dictionary<string, int> counts = new Dictionary<string, int>
        {
            { "goPics", 3 }, { "goPic1Pieces", 9 }, { "goPic2Pieces", 25 }, { "goPic3Pieces", 49 }, { "goStarBtns", 5 }
        };
        foreach (FieldInfo field in typeof(Ggos).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            string name = field.Name.Substring(2);
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(g, Make(name));
            }
            else if (field.FieldType == typeof(GameObject[]))
            {
                field.SetValue(g, Enumerable.Range(0, counts[field.Name]).Select(i => Make(name.TrimEnd('s') + (i + 1))).ToArray());
            }
        }

        grids = new[] { g.goPic1Pieces, g.goPic2Pieces, g.goPic3Pieces };
        for (int i = 0; i < 49; i++)
        {
            if (i < 9)
            {
                g.goPic1Pieces[i].AddComponent<Pic1Touch>().piece = i;
            }
            if (i < 25)
            {
                g.goPic2Pieces[i].AddComponent<Pic2Touch>().piece = i;
            }
            g.goPic3Pieces[i].AddComponent<Pic3Touch>().piece = i;
        }
        // Each piece starts in its solved cell, 0.2 apart and row by row from the top left.
        foreach (GameObject[] pieces in grids)
        {
            int side = (int)Math.Sqrt(pieces.Length);
            for (int i = 0; i < pieces.Length; i++)
            {
                pieces[i].transform.localPosition = new Vector3((i % side - side / 2) * 0.2f, (side / 2 - i / side) * 0.2f, -0.02f);
            }
        }

        foreach (GameObject image in g.goStarBtns.Append(g.goCanvas1BG).Append(g.goCImage))
        {
            image.AddComponent<Image>();
        }
        foreach (GameObject text in Children().Append(g.goGameName).Append(g.goNextLvlText))
        {
            text.AddComponent<Text>();
        }
        g.goHelpImg.AddComponent<HelpTouch>();

        g.star0 = new Sprite { name = "star0" };
        g.star1 = new Sprite { name = "star1" };
        foreach (GameObject star in g.goStarBtns)
        {
            star.GetComponent<Image>().sprite = g.star0;
        }
        g.wallMat = new Material { name = "wallMat" };
        g.frameMat = new Material { name = "frameMat" };
        g.picMat = new Material { name = "picMat" };
        g.wallTexs = Textures("wall", 5);
        g.frameTexs = Textures("frame", 5);
        g.picTexs = Textures("pic", 100);
        g.wallMat.mainTexture = g.wallTexs[0];
        g.frameMat.mainTexture = g.frameTexs[0];
        g.goNextBtnText.GetComponent<Text>().text = "Skip >>>";

        // The screen lists every object but the scripts, the camera, the pieces and the texts on
        // buttons; of these only the main menu and one picture are shown at start.
        listed = objects.Skip(2).Except(Children()).Except(grids.SelectMany(pieces => pieces)).ToArray();
        GameObject[] shown = { g.goCanvas1BG, g.goGameName, g.goEasyBtn, g.goMediumBtn, g.goHardBtn, g.goPics[0] };
        foreach (GameObject o in listed.Except(shown))
        {
            o.SetActive(false);
        }
    }

    /// <summary>
    /// Texts that sit on a button or image, shown and hidden with it.
    /// </summary>
    IEnumerable<GameObject> Children()
    {
        return new[] { g.goAllScrText, g.goEasyBtnText, g.goMediumBtnText, g.goHardBtnText, g.goNextBtnText, g.goTextYes, g.goTextNo, g.goCText };
    }

    GameObject Make(string name)
    {
        GameObject o = new GameObject(name);
        objects.Add(o);
        return o;
    }

    static Texture[] Textures(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => new Texture { name = name + i }).ToArray();
    }

    /// <summary>
    /// Awake on every script, then Start on every script, as the engine does on loading.
    /// </summary>
    public void Start()
    {
        objects.ForEach(o => o.SendMessage("Awake"));
        objects.ForEach(o => o.SendMessage("Start"));
    }

    /// <summary>
    /// One frame: the fixed steps that its time covers, then Update, as the engine runs them.
    /// </summary>
    void Frame()
    {
        for (unrunTime += FrameTime; unrunTime >= FixedStepTime; unrunTime -= FixedStepTime)
        {
            SendToActive("FixedUpdate");
        }
        SendToActive("Update");
    }

    void SendToActive(string methodName)
    {
        objects.Where(o => o.activeSelf).ToList().ForEach(o => o.SendMessage(methodName));
    }

    string Settle()
    {
        for (int i = 0; i < SettleFrames; i++)
        {
            Frame();
        }
        return Screen();
    }

    /// <summary>
    /// The shown grid's number, 0 to 2.
    /// </summary>
    int Grid()
    {
        return Array.FindIndex(g.goPics, pic => pic.activeSelf);
    }

    /// <summary>
    /// The piece standing in that cell of the shown grid, whatever its depth.
    /// </summary>
    public GameObject PieceAt(int cell)
    {
        Vector3 c = cells[Grid()][cell];
        return grids[Grid()].FirstOrDefault(p => new Vector3(p.transform.localPosition.x, p.transform.localPosition.y, c.z) == c);
    }

    public string Screen()
    {
        StringBuilder screen = new StringBuilder("shown:");
        foreach (GameObject o in listed.Where(o => o.activeSelf))
        {
            screen.Append(" " + o.name + (o.GetComponent<Image>()?.sprite != null ? "=" + o.GetComponent<Image>().sprite.name : ""));
        }
        screen.AppendLine();
        screen.AppendLine("next: " + g.goNextBtnText.GetComponent<Text>().text
            + " | background alpha: " + g.goCanvas1BG.GetComponent<Image>().color.a.ToString("0.00")
            + " | picture: " + g.picMat.mainTexture.name + " | frame: " + g.frameMat.mainTexture.name
            + " | wall: " + g.wallMat.mainTexture.name + " | camera: " + g.goMainCanera.transform.position);
        int side = (int)Math.Sqrt(cells[Grid()].Length);
        for (int cell = 0; cell < side * side; cell++)
        {
            GameObject piece = PieceAt(cell);
            screen.Append(Array.IndexOf(grids[Grid()], piece).ToString().PadLeft(4) + (piece.transform.localScale != Gplay.scale1 ? "*" : " "));
            if (cell % side == side - 1)
            {
                screen.AppendLine();
            }
        }
        return screen.ToString();
    }

    /// <summary>
    /// Runs one command as the player's tap, click or key would, then settles and returns the
    /// screen.
    /// </summary>
    public string Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int n = 0;
        if (words.Length == 0 || words.Length > 2 || (words.Length == 2 && !int.TryParse(words[1], out n)))
        {
            return "unknown command: " + line;
        }
        switch (words[0] + (words.Length == 2 ? " N" : ""))
        {
            case "easy": return Click(g.goEasyBtn, () => gmain.BtnPressed(1));
            case "medium": return Click(g.goMediumBtn, () => gmain.BtnPressed(2));
            case "hard": return Click(g.goHardBtn, () => gmain.BtnPressed(3));
            case "tap N":
                if (n < 0 || n >= cells[Grid()].Length)
                {
                    return "no cell " + n;
                }
                GameObject piece = PieceAt(n);
                return Click(piece, () => piece.SendMessage("OnMouseDown"));
            case "help":
                string held = string.Empty;
                string released = Click(g.goHelpImg, () =>
                {
                    g.goHelpImg.SendMessage("OnMouseDown");
                    held = "held:\n" + Screen() + "released:\n";
                    g.goHelpImg.SendMessage("OnMouseUp");
                });
                return held + released;
            case "next": return Click(g.goNextBtn, gmain.NextPressed);
            case "yes": return Click(g.goYesBtn, gmain.YesPressed);
            case "no": return Click(g.goNoBtn, gmain.BackController);
            case "ok": return Click(g.goOkBtn, gmain.BackController);
            case "cancel": return Click(g.goCancelBtn, gmain.BackController);
            case "rate": return Click(g.goRateBtn1.activeSelf ? g.goRateBtn1 : g.goRateBtn2, gmain.RatePressed);
            case "star N":
                return n < 1 || n > 5 ? "no star " + n : Click(g.goStarBtns[n - 1], () => gmain.StarPressed(n - 1));
            case "menu": return Click(g.goMenuBtn, gmain.MMPressed);
            case "exit": return Click(g.goExitBtn, gmain.EscPressed);
            case "ad": return Click(g.goAdBtn, purchaseManager.BuyConsumable);
            case "esc":
                Input.keyDown = KeyCode.Escape;
                Frame();
                Input.keyDown = KeyCode.None;
                return Settle();
            default: return "unknown command: " + line;
        }
    }

    /// <summary>
    /// A tap reaches an object only while it is shown, as the engine's raycast would.
    /// </summary>
    string Click(GameObject target, Action press)
    {
        if (!target.activeSelf)
        {
            return target.name + " is not shown";
        }
        press();
        return Settle();
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Scene scene = new Scene(args.Contains("clear"));
        scene.Start();
        Console.WriteLine("commands: easy, medium, hard, tap CELL, help, next, yes, no, ok, cancel, rate, star N, esc, menu, exit, ad");
        Console.WriteLine(scene.Screen());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(scene.Command(line));
        }
    }
}

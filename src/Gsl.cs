/*
 * Keeps the player's star count, level and a counter named advProp as static values. Save writes
 * all three to PlayerPrefs under fixed keys, and Load reads them back, using 0 for any key not yet
 * stored.
 */
using UnityEngine;

public class Gsl : MonoBehaviour
{

    public static int starProp;
    public static int levelProp;
    public static int advProp = 0;

    //============================================================

    public static void ChangeLevel()
    {
        // Wraps from 99 back to 0, so levelProp stays in 0..99; each change is saved at once.
        if (levelProp == 99) { levelProp = 0; }
        else { levelProp++; }

        Save();
    }

    //============================================================

    public static void Save()
    {
		PlayerPrefs.SetInt("q76jbnkjcb434jb8pnb", advProp);
        PlayerPrefs.SetInt("fgfa2gfgf1573gffflm", starProp);
        PlayerPrefs.SetInt("jn81jnjnllnpaben4kf", levelProp);
        // Writes the values to storage now rather than waiting for the application to quit.
        PlayerPrefs.Save();
    }

    //============================================================

    public static void Load()
    {
		if (PlayerPrefs.HasKey("q76jbnkjcb434jb8pnb"))
		{
			advProp = PlayerPrefs.GetInt("q76jbnkjcb434jb8pnb");
		}
		else
		{
			advProp = 0;
		}

        if (PlayerPrefs.HasKey("fgfa2gfgf1573gffflm"))
        {
            starProp = PlayerPrefs.GetInt("fgfa2gfgf1573gffflm");
        }
        else
        {
            starProp = 0;
        }

        if (PlayerPrefs.HasKey("jn81jnjnllnpaben4kf"))
        {
            levelProp = PlayerPrefs.GetInt("jn81jnjnllnpaben4kf");
        }
        else
        {
            levelProp = 0;
        }
    }

    //============================================================

}

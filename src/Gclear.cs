using UnityEngine;

// Скрипт для очистки PlayerPrefs - для отладки.
public class Gclear : MonoBehaviour
{
    public bool clearAll;

    /// <summary>
    /// Awake runs before any Start, so the wipe precedes Gsl.Load in Gmain.Start.
    /// </summary>
    private void Awake()
    {
        if (clearAll)
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
        }
    }
}

/*
 * Stores booleans in PlayerPrefs as the ints 1 and 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPrefsX : MonoBehaviour
{
    static public void SetBool(string name, bool booleanValue)
    {
        PlayerPrefs.SetInt(name, booleanValue ? 1 : 0);
    }

    static public bool GetBool(string name)
    {
        // A missing key reads as 0 and so returns false.
        return PlayerPrefs.GetInt(name) == 1;
    }

    public static bool GetBool (string name, bool defaultValue)
    {
        // HasKey separates a missing key from a stored false.
        if (PlayerPrefs.HasKey(name))
        {
            return PlayerPrefsX.GetBool(name);
        }

        return defaultValue;
    }

}

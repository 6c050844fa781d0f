/*
 * Wraps ObscuredPrefs behind a static instance. The inspector lists int/long, float and bool prefs
 * with start values, plus a count of character slots. Awake seeds any missing key and, if
 * testClearAll is set, wipes PlayerPrefs and rewrites the defaults. Getters return stored values
 * only for listed names and character slots, and fall back to NULL or false otherwise. Setters
 * write any name, so the add and subtract helpers read through the getters before writing.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;

public class PrefManager : MonoBehaviour
{
    public Prefs[] prefs;
    public PrefsFloat[] prefsFloat;
    public PrefsBool[] prefsBool;
    public int numOfCharacter;

    public bool testClearAll;

    /// <summary>
    /// Set by the first PrefManager to wake; later ones keep that instance but still seed prefs.
    /// </summary>
    public static PrefManager instance { get; set; }

    public const int TRUE = 1;
    public const int FALSE = 0;
    /// <summary>
    /// Returned by getters for names they do not know, and written into the per-cell "Funiture"
    /// keys by clearAll.
    /// </summary>
    public const int NULL = -1;

    public const string CHARACTER_PREF_NAME = "character";
    public const string CURRENT_CHARACTER_PREF_NAME = "currentCharacter";

    private void Awake()
    {
        if (instance == null)
        {
            instance = GetComponent<PrefManager>();
        }

        initPrefs();

        // Seeding runs first; with testClearAll, DeleteAll removes those keys and clearAll writes
        // them back along with the grid keys.
        if (testClearAll == true)
        {
            PlayerPrefs.DeleteAll();
            clearAll();
        }
    }

    private void initPrefs()
    {
        for (int i = 0; i < prefs.Length; i++)
        {
            // Only absent keys are seeded, so values already saved survive each launch.
            if (!ObscuredPrefs.HasKey(prefs[i].name))
            {
                if (prefs[i].isLongType)
                {
                    ObscuredPrefs.SetLong(prefs[i].name, prefs[i].initValue);
                }
                else
                {
                    ObscuredPrefs.SetInt(prefs[i].name, (int)prefs[i].initValue);
                }
            }
        }

        for (int i = 0; i < prefsFloat.Length; i++)
        {
            if (!ObscuredPrefs.HasKey(prefsFloat[i].name))
            {
                ObscuredPrefs.SetFloat(prefsFloat[i].name, prefsFloat[i].initValue);
            }
        }

        for (int i = 0; i < prefsBool.Length; i++)
        {
            if (!ObscuredPrefs.HasKey(prefsBool[i].name))
            {
                ObscuredPrefs.SetBool(prefsBool[i].name, prefsBool[i].initValue);
            }
        }

        // Slot 0 is forced to TRUE on every Awake whatever was saved; slots 1 to numOfCharacter-1
        // get FALSE only when missing.
        ObscuredPrefs.SetInt(CHARACTER_PREF_NAME + 0, TRUE);
        for (int i = 1; i < numOfCharacter; i++)
        {
            if (!ObscuredPrefs.HasKey(CHARACTER_PREF_NAME + i))
            {
                ObscuredPrefs.SetInt(CHARACTER_PREF_NAME + i, FALSE);
            }
        }
    }

    /// <summary>
    /// Unlike initPrefs, overwrites every listed pref with its start value, regardless of saved
    /// data.
    /// </summary>
    public void clearAll()
    {
        for (int i = 0; i < prefs.Length; i++)
        {
            if (prefs[i].isLongType)
            {
                ObscuredPrefs.SetLong(prefs[i].name, prefs[i].initValue);
            }
            else
            {
                ObscuredPrefs.SetInt(prefs[i].name, (int)prefs[i].initValue);
            }

        }

        for (int i = 0; i < prefsFloat.Length; i++)
        {
            ObscuredPrefs.SetFloat(prefsFloat[i].name, prefsFloat[i].initValue);
        }

        for (int i = 0; i < prefsBool.Length; i++)
        {
            ObscuredPrefs.SetBool(prefsBool[i].name, prefsBool[i].initValue);
        }

        ObscuredPrefs.SetInt(CHARACTER_PREF_NAME + 0, TRUE);
        for (int i = 1; i < numOfCharacter; i++)
        {
            ObscuredPrefs.SetInt(CHARACTER_PREF_NAME + i, FALSE);
        }

        // Resets 15 x 15 x 15 = 3375 grid cells. For example, i=2, j=0, k=14 sets "first_2_0_14"
        // to false and "first_2_0_14Funiture" to NULL.
        for (int i = 0; i < 15; i++)
        {
            for (int j = 0; j < 15; j++)
            {
                for (int k = 0; k < 15; k++)
                {
                    ObscuredPrefs.SetBool("first_" + i + "_" + j + "_" + k, false);
                    ObscuredPrefs.SetInt("first_" + i + "_" + j + "_" + k + "Funiture", NULL);
                }
            }
        }

        // This counter lives in plain PlayerPrefs, not ObscuredPrefs.
        PlayerPrefs.SetInt("launchCounter", 0);
    }

    /// <summary>
    /// Checks names against prefs, then "character0" up to the last slot. Any other name yields
    /// NULL, even one written with setIntValue.
    /// </summary>
    public int getIntValue(string name)
    {
        for (int i = 0; i < prefs.Length; i++)
        {
            if (prefs[i].name.Equals(name))
            {
                return ObscuredPrefs.GetInt(prefs[i].name);
            }
        }

        for (int i = 0; i < numOfCharacter; i++)
        {
            if (name.Equals(CHARACTER_PREF_NAME + i))
            {
                return ObscuredPrefs.GetInt(CHARACTER_PREF_NAME + i);
            }
        }

        return NULL;
    }

    /// <summary>
    /// Only prefs flagged isLongType match here; character slots are read with GetLong.
    /// </summary>
    public long getLongValue(string name)
    {
        for (int i = 0; i < prefs.Length; i++)
        {
            if (prefs[i].name.Equals(name) && prefs[i].isLongType == true)
            {
                return ObscuredPrefs.GetLong(prefs[i].name);
            }
        }

        for (int i = 0; i < numOfCharacter; i++)
        {
            if (name.Equals(CHARACTER_PREF_NAME + i))
            {
                return ObscuredPrefs.GetLong(CHARACTER_PREF_NAME + i);
            }
        }

        return NULL;
    }

    public float getFloatValue(string name)
    {
        for (int i = 0; i < prefsFloat.Length; i++)
        {
            if (prefsFloat[i].name.Equals(name))
            {
                return ObscuredPrefs.GetFloat(prefsFloat[i].name);
            }
        }

        return NULL;
    }

    public bool getBoolValue(string name)
    {
        for (int i = 0; i < prefsBool.Length; i++)
        {
            if (prefsBool[i].name.Equals(name))
            {
                return ObscuredPrefs.GetBool(prefsBool[i].name);
            }
        }

        return false;
    }

    /// <summary>
    /// Writes straight through, with no check that name is a listed pref.
    /// </summary>
    public void setIntValue(string name, int intValue)
    {
        ObscuredPrefs.SetInt(name, intValue);
    }

    public void setLongValue(string name, long longValue)
    {
        ObscuredPrefs.SetLong(name, longValue);
    }

    public void setFloatValue(string name, float floatValue)
    {
        ObscuredPrefs.SetFloat(name, floatValue);
    }

    public void setBoolValue(string name, bool boolValue)
    {
        ObscuredPrefs.SetBool(name, boolValue);
    }

    /// <summary>
    /// Read-modify-write through getIntValue. Adding 5 to a stored 10 saves 15. For an unlisted
    /// name the getter gives -1, so 4 is saved.
    /// </summary>
    public void addIntValue(string name, int addtionValue)
    {
        setIntValue(name, getIntValue(name) + addtionValue);
    }

    public void addLongValue(string name, long addtionValue)
    {
        setLongValue(name, getLongValue(name) + addtionValue);
    }

    public void subtractIntValue(string name, int subtractionValue)
    {
        setIntValue(name, getIntValue(name) - subtractionValue);
    }

    public void subtractLongValue(string name, long subtractionValue)
    {
        setLongValue(name, getLongValue(name) - subtractionValue);
    }
}

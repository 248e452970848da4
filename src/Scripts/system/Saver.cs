using System;
using UnityEngine;

/// <summary>
/// Save player status in save slots. Works like singleton.
/// </summary>
public class Saver 
    : MonoBehaviour
{
    /// <summary>
    /// Instance of saver object. Singleton. 
    /// </summary>
    public static Saver instance = null;

    /// <summary>
    /// Whether we are in developer mode.
    /// </summary>
    public static bool developer = false;
    /// <summary>
    /// Set true to play demo version of game.
    /// </summary>
    public static bool isDemo = false;

    /// <summary>
    /// Path to choosed slot.
    /// </summary>
    private string slotName = string.Empty;

    /// <summary>
    /// Guarantee that only one saver will be loaded.
    /// </summary>
    private void Awake()
    {
        // The first Awake claims instance. Later copies leave it alone and are destroyed in Start.
        if (instance == null)
            instance = this;
    }

    /// <summary>
    /// Get instance of saver.
    /// </summary>
    void Start()
    {
        if (instance != null && instance != this)
        {
            // DestroyImmediate does not end Start, so the lines below still run on this copy.
            DestroyImmediate(gameObject);
        }

        DontDestroyOnLoad(this);

        // Any exception here is ignored, and developer keeps its current value.
        try
        {
            ParseCommandLine();        
        }
        catch(Exception)
        {
        }
    }

    /// <summary>
    /// Parse command line arguments.
    /// </summary>
    void ParseCommandLine()
    {
        // This is a substring test, so any argument containing "--developer" turns developer mode
        // on.
        developer = Environment.CommandLine.Contains("--developer");
    }

    /// <summary>
    /// Unset choosed slot. Do not use outside emergency situation.
    /// </summary>
    public void UnSetSlot()
    {
        slotName = string.Empty;
    }

    /// <summary>
    /// Set the path to choosed slot.
    /// </summary>
    /// <param name="name">Path to choosed slot.</param>
    public void SetSlotName(string name)
    {
        // Trimming means " Slot1 " and "Slot1" address the same keys. A null name throws here.
        slotName = name.Trim();
    }

    /// <summary>
    /// Get the name of player slot.
    /// </summary>
    /// <param name="slotN">Name of slot to be get name.</param>
    /// <returns>Stored name or empty string.</returns>
    public string GetName(string slotN)
    {
		return this.GetString("Name", slotN);
    }

    /// <summary>
    /// Set the name of player slot.
    /// </summary>
    /// <param name="name">Name to be set.</param>
    /// <param name="slotN">Slot to be set name.</param>
    public void SetName(string name, string slotN)
    {
		// This writes to the given slot, not the chosen one.
		this.SetString("Name", name, slotN);
    }
    
    /// <summary>
    /// Get the value from slot.
    /// </summary>
    /// <param name="what">Full path to slot parameter.</param>
    /// <param name="slotN">Name of slot to be get length.</param>
    /// <returns>Value from slot path.</returns>
    private string GetString(string what, string slotN)
    {
        // This reads from the given slot, not the chosen one. A missing key gives the empty
        // string.
        return PlayerPrefs.GetString(slotN + "_" + what, string.Empty);
    }

    /// <summary>
    /// Set the value in slot.
    /// </summary>
    /// <param name="what">Full path to slot parameter.</param>
    /// <param name="value">Value to be set int given path.</param>
    private void SetString(string what, string value)
    {
        PlayerPrefs.SetString(slotName + "_" + what, value);
    }
	
    /// <summary>
    /// Set the value in slot.
    /// </summary>
    /// <param name="what">Full path to slot parameter.</param>
    /// <param name="value">Value to be set int given path.</param>
    /// <param name="slotN">Name of slot to be set length.</param>
    private void SetString(string what, string value, string slotN)
    {
        PlayerPrefs.SetString(slotN + "_" + what, value);
    }

	/// <summary>
	/// Clear information about slots.
	/// </summary>
	public void ClearAllSlots()
	{
		// This deletes every PlayerPrefs key, including global volume, accelerometer, effects and
		// language settings, not just slot data.
		PlayerPrefs.DeleteAll();
	}

    #region SLOT PARAMETERS

    /// <summary>
    /// Get player level.
    /// </summary>
    /// <returns>Player level.</returns>
    public int GetLevel()
    {
		// An unsaved level reads as -1, while other slot integers read as 0, so callers can tell
		// no level from level 0.
		return this.Get("Level", true);
    }
	
    /// <summary>
    /// Get the red global color.
    /// </summary>
    /// <returns>Red color from 0 - 255.</returns>
    public int GetGlobalRed()
    {
		return this.Get("GlobalRed");
    }

    /// <summary>
    /// Get the green global color.
    /// </summary>
    /// <returns>Green color from 0 - 255.</returns>
    public int GetGlobalGreen()
    {
		return this.Get("GlobalGreen");
    }

    /// <summary>
    /// Get the blue global color.
    /// </summary>
    /// <returns>Blue color from 0- 255.</returns>
    public int GetGlobalBlue()
    {
		return this.Get("GlobalBlue");
    }

    /// <summary>
    /// Get the red color of extract of specie.
    /// </summary>
    /// <returns>Red color from 0 - 255.</returns>
    public int GetRed()
    {
		return this.Get("Red");
    }

    /// <summary>
    /// Get the green color of extract of specie.
    /// </summary>
    /// <returns>Green color from 0 - 255.</returns>
    public int GetGreen()
    {
		return this.Get("Green");
    }

    /// <summary>
    /// Get the blue color of extract of specie.
    /// </summary>
    /// <returns>Blue color from 0 - 255.</returns>
    public int GetBlue()
    {
		return this.Get("Blue");
    }

    /// <summary>
    /// Get the particles color.
    /// </summary>
    /// <returns>Color of particles from 0 - 2.</returns>
    public int GetColor()
    {
		return this.Get("Color");
    }

    /// <summary>
    /// Get player gene.
    /// </summary>
    /// <returns>Player gene.</returns>
    public string GetGene()
    {
		return this.GetString("Gene");
    }

    /// <summary>
    /// Get player achivments.
    /// </summary>
    public void GetAchivments()
    {
        // AchivmentForGC.instance must exist. The stored string is passed even when it is empty.
        AchivmentForGC.instance.GetFromSave(this.GetString("Achivments"));
    }

    /// <summary>
    /// Get players's progress in campaign.
    /// </summary>
    /// <returns>Array of int (0 - 3) of player's progress in campaign.</returns>
    public string GetLevels()
    {
		return this.GetString("Levels");
    }
	
    /// <summary>
    /// Get the global volume.
    /// </summary>
    /// <returns>Volume fom 0.0 to 1.0.</returns>
    public float GetVolume()
    {
		// Global keys have no slot prefix. An unset volume reads as 1.0.
		return this.GetGlobal("Volume");
    }

    /// <summary>
    /// Get the global fx volume.
    /// </summary>
    /// <returns>Volume fom 0.0 to 1.0.</returns>
    public float GetFX()
    {
        return this.GetGlobal("FXVolume");
    }

    /// <summary>
    /// Get the state of accelerometer in options.
    /// </summary>
    /// <returns>Accelerometer state.</returns>
    public bool GetAccelerometer()
    {
        // An unset key reads as 0, so the accelerometer defaults to off.
        return PlayerPrefs.GetInt("accelerometer") != 0 ? true : false;
    }

    /// <summary>
    /// Get the accelerometer axis.
    /// </summary>
    /// <returns>Accelerometer axis.</returns>
    public Vector3 GetAccAxis()
    {
        Vector3 axis;

        // Unset axes read as 0, giving a zero vector.
        axis.x = PlayerPrefs.GetFloat("accaxisx");
        axis.y = PlayerPrefs.GetFloat("accaxisy");
        axis.z = PlayerPrefs.GetFloat("accaxisz");

        return axis;
    }

    public static bool GetMotionBlur()
    {
        // The default of 1 keeps motion blur on until it is changed. Only exactly 1 counts as on.
        return PlayerPrefs.GetInt("MotionBlur", 1) == 1 ? true : false;
    }

    public static void SetMotionBlur(bool value)
    {
        if (value) PlayerPrefs.SetInt("MotionBlur", 1);
        else PlayerPrefs.SetInt("MotionBlur", 0);
    }

    public static bool GetBloom()
    {
        // Like motion blur, bloom is on until it is set to 0.
        return PlayerPrefs.GetInt("Bloom", 1) == 1 ? true : false;
    }

    public static void SetBloom(bool value)
    {
        if (value) PlayerPrefs.SetInt("Bloom", 1);
        else PlayerPrefs.SetInt("Bloom", 0);
    }

    public static string GetLang()
    {
        int v = PlayerPrefs.GetInt("Lang", 0);

        // 0 means no language was ever chosen and reads as EN.
        return (v == 1 ? "PL" : "EN");
    }

    public static bool IsLangSet()
    {
        // English is stored as -1, so a chosen English counts as set while the default 0 does not.
        return PlayerPrefs.GetInt("Lang", 0) != 0;
    }

    /// <summary>
    /// [-1] = eng
    /// [1] = pol
    /// </summary>
    /// <param name="lang"></param>
    public static void SetLang(string lang)
    {
        // Any value other than "PL" is stored as English.
        if (lang == "PL")
            PlayerPrefs.SetInt("Lang", 1);
        else
            PlayerPrefs.SetInt("Lang", -1);
    }

    /// <summary>
    /// Get the state of help popup in options.
    /// </summary>
    /// <returns>Help popup state.</returns>
    public bool GetHelpPopup()
    {
        string state = this.GetString("HelpPopup");

        // An unset key means help is shown. The stored text comes from bool.ToString, which
        // Convert.ToBoolean reads back. Any other text makes it throw.
        return state == string.Empty ? true : System.Convert.ToBoolean(state);
    }

    #region NEW Values

    #region Setters

    /// <summary>
    /// Set help state.
    /// </summary>
    /// <param name="value">state value.</param>
    public void SetHelpPopup(bool value)
    {
        this.Set("HelpPopup", value.ToString());
    }

    /// <summary>
    /// Set player level.
    /// </summary>
    /// <param name="value">New level to be set.</param>
    public void SetLevel(int value)
    {
        this.Set("Level", value);
    }

    /// <summary>
    /// Set player red global color.
    /// </summary>
    /// <param name="value">Red color from 0 to 255.</param>
    public void SetGlobalRed(int value)
    {
        this.Set("GlobalRed", value);
    }

    /// <summary>
    /// Set player global green color.
    /// </summary>
    /// <param name="value">Green color from 0 to 255.</param>
    public void SetGlobalGreen(int value)
    {
        this.Set("GlobalGreen", value);
    }

    /// <summary>
    /// Set player blue global color.
    /// </summary>
    /// <param name="value">Blue color from 0 to 255.</param>
    public void SetGlobalBlue(int value)
    {
        this.Set("GlobalBlue", value);
    }
	
    /// <summary>
    /// Set player red color.
    /// </summary>
    /// <param name="value">Red color from 0 to 255.</param>
    public void SetRed(int value)
    {
        this.Set("Red", value);
    }

    /// <summary>
    /// Set player green color.
    /// </summary>
    /// <param name="value">Green color from 0 to 255.</param>
    public void SetGreen(int value)
    {
        this.Set("Green", value);
    }

    /// <summary>
    /// Set player blue color.
    /// </summary>
    /// <param name="value">Blue color from 0 to 255.</param>
    public void SetBlue(int value)
    {
        this.Set("Blue", value);
    }

    /// <summary>
    /// Set player particles color.
    /// </summary>
    /// <param name="value">Color form 0 to 255.</param>
    public void SetColor(int value)
    {
        this.Set("Color", value);
    }

    /// <summary>
    /// Set player gene.
    /// </summary>
    /// <param name="value">Gene represented as string.</param>
    public void SetGene(string value)
    {
        this.Set("Gene", value);
    }

    public void SetAchivments()
    {
        // This stores whatever PrepareToSave returns under the chosen slot.
        this.Set("Achivments", AchivmentForGC.instance.PrepareToSave());
    }

    /// <summary>
    /// Set player's campaign progress.
    /// </summary>
    /// <param name="value">Progress array (0-3).</param>
    public void SetLevels(string value)
    {
        this.Set("Levels", value);
    }

    /// <summary>
    /// Set the global volume.
    /// </summary>
    /// <param name="value">Value from 0.0 to 1.0.</param>
    public void SetVolume(float value)
    {
        this.SetGlobal("Volume", value);
    }

    /// <summary>
    /// Set the global fx volume.
    /// </summary>
    /// <param name="value">Value from 0.0 to 1.0.</param>
    public void SetFX(float value)
    {
        this.SetGlobal("FXVolume", value);
    }
    
    /// <summary>
    /// Set the value of accelerometer in options.
    /// </summary>
    /// <param name="value">Accelerometer value.</param>
    public void SetAccelerometer(bool value)
    {
        PlayerPrefs.SetInt("accelerometer", value ? 1 : 0);
    }

    /// <summary>
    /// Set the axis of accelerometer in options.
    /// </summary>
    /// <param name="value">Axis of accelerometer.</param>
    public void SetAccAxis(Vector3 value)
    {
        PlayerPrefs.SetFloat("accaxisx", value.x);
        PlayerPrefs.SetFloat("accaxisy", value.y);
        PlayerPrefs.SetFloat("accaxisz", value.z);
    }

    #endregion

    #region Getters

    /// <summary>
    /// Get player name.
    /// </summary>
    /// <returns>Player's name.</returns>
    public string GetName()
    {
		return GetString("Name");
    }

    /// <summary>
    /// Get the string value from slot.
    /// </summary>
    /// <param name="what">Full path to slot parameter.</param>
    /// <returns>Value from slot path.</returns>
    private string GetString(string what)
    {
        // A missing key gives the empty string.
        return PlayerPrefs.GetString(slotName + "_" + what);
    } 
	
    /// <summary>
    /// Get the integer value from slot.
    /// </summary>
    /// <param name="what">Full path to slot parameter.</param>
    /// <returns>Value from slot path.</returns>
    private int Get(string what)
    {
        // A missing key reads as 0.
        return PlayerPrefs.GetInt(slotName + "_" + what);
    }
	
	/// <summary>
	/// Gets the int value from slot.
	/// </summary>
	/// <returns>Value from slot path, or -1 when it is not set.</returns>
	/// <param name="what">What we should get.</param>
	/// <param name="isLevel">Is the information about level.</param>
	private int Get(string what, bool isLevel)
	{
            // isLevel only selects this overload; its value is not read.
            return PlayerPrefs.GetInt(slotName + "_" + what, -1);
	}
    
    /// <summary>
    /// Get the float value from global settings.
    /// </summary>
    /// <param name="what">Full path to global placeholder.</param>
    /// <returns>Founded value.</returns>
    private float GetGlobal(string what)
    {
        return PlayerPrefs.GetFloat(what, 1.0f);
    }
    #endregion

    #endregion

    #endregion

    /// <summary>
    /// Set the int value in slot.
    /// </summary>
    /// <param name="what">Full path to slot parameter.</param>
    /// <param name="value">Value to be set int given path.</param>
    private void Set(string what, int value)
    {
        // Slot keys are the slot name, "_" and the field, so slot "Slot1" keeps its level under
        // "Slot1_Level".
        PlayerPrefs.SetInt(slotName + "_" + what, value);
    }

    /// <summary>
    /// Set the value to given key of choosed slot.
    /// </summary>
    /// <param name="what">Full path to value.</param>
    /// <param name="value">Value to be set.</param>
    private void Set(string what, string value)
    {
        PlayerPrefs.SetString(slotName + "_" + what, value);
    }

    /// <summary>
    /// Set the float at instance key.
    /// </summary>
    /// <param name="what">Path to keu.</param>
    /// <param name="value">Value to be set at key.</param>
    private void SetGlobal(string what, float value)
    {
        PlayerPrefs.SetFloat(what, value);
    }
    
    /// <summary>
    /// Clear the slot (work on choosed one only).
    /// </summary>
    public void ClearSlot()
    {
        // Only the chosen slot's keys are removed. Global settings and the slot's Name key are
        // kept.
        this.DeleteKey("Level");
        this.DeleteKey("Red");
        this.DeleteKey("Green");
        this.DeleteKey("Blue");
        this.DeleteKey("GlobalRed");
        this.DeleteKey("GlobalGreen");
        this.DeleteKey("GlobalBlue");
        this.DeleteKey("Color");
        this.DeleteKey("Gene");
        this.DeleteKey("Achivments");
        this.DeleteKey("Levels");
        this.DeleteKey("HelpPopup");

        // This deletes a key named by the stored player name itself, read through instance rather
        // than this. It must run while Name still exists.
        PlayerPrefs.DeleteKey(instance.GetName());
    }

    /// <summary>
    /// Save current state of saver.
    /// </summary>
    public void Save()
    {
        // This writes PlayerPrefs to disk now instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Delete the slot.
    /// </summary>
    public void DeleteSlot()
    {
        this.ClearSlot();

        // Name is removed last because ClearSlot reads it.
        this.DeleteKey("Name");
    }
	
	/// <summary>
	/// Delete specified key in saver.
	/// </summary>
	/// <param name="what">Name of key to be removed.</param>
    private void DeleteKey(string what)
    {
        PlayerPrefs.DeleteKey(slotName + "_" + what);
    }
}

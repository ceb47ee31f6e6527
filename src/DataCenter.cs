/*
 * Holds game-wide state and tuning values as static fields on a MonoBehaviour, so any script can
 * read or change them through the class name without holding a reference to an instance.
 */
using UnityEngine;

[System.Serializable]
public class DataCenter : MonoBehaviour
{	
	/// <summary>
	/// Each field is static, so every DataCenter component and every other script shares one value
	/// per field rather than one per attached instance.
	/// </summary>
	[System.NonSerialized]
    public static float hitIntervalTime;
    [System.NonSerialized]
    public static int score;
	[System.NonSerialized]
    public static int timeBonus;
	[System.NonSerialized]
    public static int hitSpeedBonus;
    [System.NonSerialized]
	public static int hitCounter;
	[System.NonSerialized]
    public static bool enableBlinking;
	[System.NonSerialized]
    public static bool enableGameOver;
	[System.NonSerialized]
	public static bool allDestroyed;
	[System.NonSerialized]
    public static bool levelComplete;
	[System.NonSerialized]
    public static bool levelFail;
	[System.NonSerialized]
    public static bool enableCounting;
	[System.NonSerialized]
    public static Vector3 hitFinalPt;
	[System.NonSerialized]
    public static int yRotation;
 	[System.NonSerialized]
	public static string contactURL = "https://play.google.com/store/apps/details?id=com.examplestudio.Dragonz";
    [System.NonSerialized]
    public static string fanPageURL =  "https://www.facebook.com/ExampleGameStudio";
    
    /// <summary>
    /// The values from here down start with fixed numbers, while the fields above start at zero,
    /// false or a zero vector until some script assigns them.
    /// </summary>
    [System.NonSerialized]
    public static int damagePoint = 10;
	[System.NonSerialized]
    public static float updateTimer = 10.00f;
	[System.NonSerialized]
	public static float updateHP = 100.00f;
	[System.NonSerialized]
	public static int hitScore = 1000;
	[System.NonSerialized]
	public static int bonusMultiplier = 10000;
	[System.NonSerialized]
	public static int levelBonus = 100000;
	[System.NonSerialized]
	public static float blinkingInterval = 0.65f;
    /// <summary>
    /// These flags start true, so any check on them sees them enabled until some script clears
    /// them.
    /// </summary>
    [System.NonSerialized]
    public static bool enableBreak = true;
    [System.NonSerialized]
    public static bool gameStart = true;
    [System.NonSerialized]
    public static bool enableSpawnOnce = true;
    [System.NonSerialized]
    public static bool enableSpawnOnceB = true;
	[System.NonSerialized]
    public static int updateLevel = 1;
	
}

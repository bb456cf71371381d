/*
 * Holds the game's shared progress flags, counters and chosen names in one lazily created instance
 * that scripts read and write through Instance.
 */
using UnityEngine;

public class GameManager{

        private static GameManager instance;
    public bool processOne;
    public bool processtwo;
    public bool processThree;
    public bool processTwoEggArrow;
    public bool gestureButtonPress;
    public bool MixtureComplete;
    public bool rotationActive;
    public bool rotationCookiesActive;


	public string gestureShapName;
    public string gestureShape;
    public string colorSelect;

    public int gestureCount;
    public int eggHitcount;
    public int cubeSwipecount;
    public int eggGustureCount;

    /// <summary>
    /// The first read creates the instance, and later reads return the same one.
    /// </summary>
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
                instance = new GameManager();
            return instance;
        }
    }
    /// <summary>
    /// Private, so Instance is the only way to get one.
    /// </summary>
    private GameManager() { }
    /// <summary>
    /// Puts every field back to its start value. Strings become empty, whereas a new instance
    /// starts with them null.
    /// </summary>
    public void Reset()
    {
        processOne = false;
        processtwo = false;
        processThree = false;
        processTwoEggArrow = false;
        gestureButtonPress = false;
        MixtureComplete = false;
        rotationActive = false;
        rotationCookiesActive = false;

        gestureShapName = string.Empty;
        gestureShape = string.Empty;
        colorSelect = string.Empty;

        gestureCount = 0;
        eggHitcount = 0;
        cubeSwipecount = 0;
        eggGustureCount = 0;

    }
	
}

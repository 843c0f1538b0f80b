/*
 * Keeps one persistent object across scene loads and holds the unlocked level, read from and
 * written to PlayerPrefs under LEVEL_PROGRESS.
 */
using UnityEngine;

public class StaticInfo : MonoBehaviour
{
    /// <summary>
    /// Static text
    /// </summary>
    public const string LEVEL_PROGRESS = "GIVER_TELROVEX_LEVEL_PROGRESS";

    #region Variables
    public static int UnlockedLevel = 0;

    /// <summary>
    /// Static, so the first instance to wake survives scene loads and any later copy, such as one
    /// in a reloaded scene, is destroyed.
    /// </summary>
    private static bool Created = false;
    #endregion
    #region MonoBehaviour Callbacks
    private void Awake()
    {
        if (!Created)
        {
            DontDestroyOnLoad(transform.gameObject);
            Created = true;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    // Use this for initialization
    private void Start()
    {
        // Defaults to 1 when nothing is saved; until this runs UnlockedLevel holds 0.
        UnlockedLevel = PlayerPrefs.GetInt(LEVEL_PROGRESS, 1);
    }

    // Update is called once per frame
    private void Update()
    {
        HandleScreenTile();
    }

    #endregion
    #region Helper Methods
    private void HandleScreenTile()
	{
	}
	
    public static void SaveLevelProgress(int iLevelUnlocked)
    {
        UnlockedLevel = iLevelUnlocked;
        PlayerPrefs.SetInt(LEVEL_PROGRESS, UnlockedLevel);
        PlayerPrefs.Save();
    }

    public static void ResetLevelProgress()
    {
        UnlockedLevel = 1;
        PlayerPrefs.SetInt(LEVEL_PROGRESS, UnlockedLevel);
        PlayerPrefs.Save();
    }
    #endregion
}

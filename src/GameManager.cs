/*
 * Holds cross-scene game state as a lazily created plain C# singleton, so it lasts for the whole
 * process rather than per scene. Character 1 uses the fields without a suffix; characters 2–4 use
 * those ending in `_c2` to `_c4`.
 */
using UnityEngine;

public class GameManager
{

    private static GameManager instance = null;
    public int characterID;
    public int stagesUnlocked = 0;
    public int StageSelected;
    /// <summary>
    /// Copied by `CheckUpScript` into the current character's stage field.
    /// </summary>
    public int SaveplayerPrefs;
    public int stagesUnlocked_c2 = 0;
    public int StageSelected_c2;
    public int stagesUnlocked_c3 = 0;
    public int StageSelected_c3;
    public int stagesUnlocked_c4 = 0;
    public int StageSelected_c4;
    public int WoundCounter;
    public int ToolCounter;
    /// <summary>
    /// The private constructor forces all access through `Instance`.
    /// </summary>
    private GameManager()
    {

    }
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }

}

/*
 * Lazy singleton holding save counters keyed by Usami index, trophy type and coin type. The update
 * methods only add a delta to an entry that already exists, and log an error for an unknown key
 * instead of creating one.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameDataManager
{
    #region SingleTon

    private static GameDataManager _instance;

    public static GameDataManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameDataManager();
            }

            return _instance;
        }
    }

    #endregion

    #region Usami saving Area

    public Dictionary<int, int> UsamiDictionary { get; private set; }

    public void UpdateUsamiProgressData(int index, int increasingValue)
    {
        if (!UsamiDictionary.ContainsKey(index))
        {
            Debug.LogError(string.Format("index {0} not in Usami dic", index));
            return;
        }

        // A negative increasingValue lowers the counter. No range check is made.
        UsamiDictionary[index] += increasingValue;
        Debug.Log(string.Format("Usami Data : {0} increasing {1}", index, increasingValue));
    }

    #endregion

    #region Trophy Saving Area

    public Dictionary<TrophyType, int> TrophyDictionary { get; private set; }

    public void UpdateTrophyData(TrophyType type, int increasingValue)
    {
        if (!TrophyDictionary.ContainsKey(type))
        {
            Debug.LogError(string.Format("index {0} not in Trophy dic", type));
            return;
        }

        // Trophy counters follow the same rule: the delta is added without any bound.
        TrophyDictionary[type] += increasingValue;
    }

    #endregion

    #region Coin Manage Area

    public Dictionary<CoinType, int> CoinDictionary { get; private set; }

    #endregion


    GameDataManager()
    {
    }
}

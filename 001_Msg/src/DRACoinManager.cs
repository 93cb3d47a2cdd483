/*
 * Keeps an in-memory integer balance for every member of CoinType, TrophyType and FragmentType,
 * keyed by the member's name, and mirrors it to PlayerPrefs under the same key. Awake publishes
 * the singleton and runs DoInit, which stores 0 in PlayerPrefs for any missing key and then loads
 * each balance. The generic accessors turn an enum value into its name and read or change the
 * shared dictionary. Add and Decrease write the new value back to PlayerPrefs, while Set changes
 * memory only. IkuseiCoinData and LoadIkuseiData move one coin balance and three fragment balances
 * to and from JSON.
 */
using TMPro;
using UnityEngine;
using System.Collections.Generic;
using System;

public class DRACoinManager : MonoBehaviour
{
    public static DRACoinManager Instance;
    /// <summary>
    /// Keys are bare member names, so the three enums share one key space; a name that appears in
    /// two of them makes the second Add in CreateDictionaryByEnum throw.
    /// </summary>
    private Dictionary<string, int> coinDictionary = new Dictionary<string, int>();

    public Action<int> UpdateMonokumaCoinEvent;
    public Action<int> UpdateGoldMonokumaCoinEvent;
    public Action<int> UpdateMonomiCoinEvent;
    public Action<int> UpdateKibouCoinEvent;

    public bool useLog = false;

    public void Awake()
    {
        Instance = this;
        DoInit();
    }

    /// <summary>
    /// Run this only once per instance, because Dictionary.Add throws on keys that are already
    /// present.
    /// </summary>
    public void DoInit()
    {
        CreateDictionaryByEnum<CoinType>();
        CreateDictionaryByEnum<TrophyType>();
        CreateDictionaryByEnum<FragmentType>();
    }

    //將列舉的各個值轉成字串組成字典
    private void CreateDictionaryByEnum<T>()
    {
        //取得T的Type類型
        var enumType = typeof(T);
        foreach (var value in Enum.GetValues(enumType))
        {
            //將T類型當成Enum去轉換 ,轉換object
            var tempEnum = (T)Enum.ToObject(enumType, value);

            //將解析過的Enum物件的string當成Key 0元值放進Dictionary
            coinDictionary.Add(tempEnum.ToString(), 0);

            // A key that is absent from PlayerPrefs is stored as 0 before the balance is loaded.
            if (!checkSaveHas(tempEnum.ToString()))
            {
                setSaveData(tempEnum.ToString(), 0);
            }

            LoadDataByEnum(tempEnum);
        }
    }

    private bool checkSaveHas(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    private void setSaveData(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    /// <summary>
    /// Overwrites the cached balance with the PlayerPrefs value. T must be an enum type, or
    /// Enum.ToObject throws.
    /// </summary>
    public void LoadDataByEnum<T>(T key)
    {
        string targetEnumString = Enum.ToObject(typeof(T), key).ToString();

        coinDictionary[targetEnumString] = PlayerPrefs.GetInt(targetEnumString);

        if (useLog)
        {
            Debug.Log(string.Format("[CoinType:{0} = {1}]", targetEnumString, coinDictionary[targetEnumString]));
        }
    }

    /// <summary>
    /// A member of an enum that DoInit did not register throws KeyNotFoundException here and in the
    /// other accessors.
    /// </summary>
    public int GetDataByEnum<T>(T key)
    {
        string targetEnumString = Enum.ToObject(typeof(T), key).ToString();

        return coinDictionary[targetEnumString];
    }

    public string GetDataByEnum_S<T>(T key)
    {
        string targetEnumString = Enum.ToObject(typeof(T), key).ToString();

        return coinDictionary[targetEnumString].ToString();
    }

    /// <summary>
    /// A negative amount clamps to 0, so -5 stores 0. PlayerPrefs is not written here, so the
    /// stored value for this key changes only on a later Add or Decrease.
    /// </summary>
    public void SetDataByEnum<T>(T key, int amount)
    {
        string targetEnumString = Enum.ToObject(typeof(T), key).ToString();

        coinDictionary[targetEnumString] = Mathf.Max(amount, 0);
    }

    public void AddDataByEnum<T>(T key, int amount, int max =-1)
    {
        string targetEnumString = Enum.ToObject(typeof(T), key).ToString();

        coinDictionary[targetEnumString] += amount;
        // A max of 0, or the default -1, means no cap. With a balance of 8, an amount of 5 and a
        // max of 10, the result is 10.
        if(max > 0)
        {
            coinDictionary[targetEnumString] = Mathf.Min(coinDictionary[targetEnumString], max);
        }
        //存回存檔
        setSaveData(targetEnumString, coinDictionary[targetEnumString]);
    }

    public void DecreaseDataByEnum<T>(T key, int amount)
    {
        string targetEnumString = Enum.ToObject(typeof(T), key).ToString();

        int result = coinDictionary[targetEnumString] - amount;

        // The balance floors at zero: a balance of 3 minus 5 stores 0.
        coinDictionary[targetEnumString] = result < 0 ? 0 : result;

        //存回存檔
        setSaveData(targetEnumString, coinDictionary[targetEnumString]);
    }

    /// <summary>
    /// 查詢目標數量大於目標數量
    /// </summary>
    public bool CheckEnoughDataByEnum<T>(T key, int targetAmount)
    {
        string targetEnumString = Enum.ToObject(typeof(T), key).ToString();

        // A balance equal to targetAmount is enough.
        return coinDictionary[targetEnumString] >= targetAmount;
    }

    void updateCoinUIByType(CoinType coinType)
    {
    }

    public void RESET_FragmentData()
    {
        // Casts each index to FragmentType, so this relies on FragmentType values running 0, 1, 2
        // and so on without gaps. Like SetDataByEnum, it leaves PlayerPrefs unchanged.
        for (int i = 0; i < Enum.GetValues(typeof(FragmentType)).Length; i++)
        {
            SetDataByEnum((FragmentType)i, 0);
        }
    }

    #region Coin Data

    /// <summary>
    /// JsonUtility serializes these public fields. SetToJson first copies the current balances from
    /// the singleton into them, so Instance must already be set.
    /// </summary>
    public class IkuseiCoinData
	{
        public int JCoin = 0;

        public int Rkakera = 0;
        public int Gkakera = 0;
        public int Bkakera = 0;

		public string SetToJson()
		{
			JCoin = DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei);

			Rkakera = DRACoinManager.Instance.GetDataByEnum(FragmentType.Red);
			Gkakera = DRACoinManager.Instance.GetDataByEnum(FragmentType.Green);
			Bkakera = DRACoinManager.Instance.GetDataByEnum(FragmentType.Blue);


			return JsonUtility.ToJson(this);
		}
	}

    public void LoadIkuseiData(string data)
    {
        // Fields that are missing from the JSON keep their initial 0. Values pass through
        // SetDataByEnum, so negatives become 0 and nothing is written to PlayerPrefs.
        var _data = JsonUtility.FromJson<IkuseiCoinData>(data);

		Instance.SetDataByEnum(CoinType.Ikusei, _data.JCoin);

        Instance.SetDataByEnum(FragmentType.Red, _data.Rkakera);
        Instance.SetDataByEnum(FragmentType.Green, _data.Gkakera);
        Instance.SetDataByEnum(FragmentType.Blue, _data.Bkakera);
	}

    public void ClearIkuseiData()
    {
        Instance.SetDataByEnum(CoinType.Ikusei, 0);
        Instance.SetDataByEnum(FragmentType.Red, 0);
        Instance.SetDataByEnum(FragmentType.Green, 0);
        Instance.SetDataByEnum(FragmentType.Blue, 0);
    }

    #endregion
}

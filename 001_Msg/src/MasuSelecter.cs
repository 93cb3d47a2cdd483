/*
 * Builds and indexes the board's tiles. Conversion rows, parsed from CSV text or a row dictionary
 * or taken from the Inspector list in Awake, are cloned into a dictionary keyed by MasuType name.
 * AddMasuTypeByKey uses an entry to attach the matching Masu component to a GameObject, number it,
 * give it a material and file it by island and by world z. SetPath then links neighbours in four
 * directions from those z rows, and ReplaceMasu swaps a tile's component while keeping its slots
 * in both indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class MasuSelecter : MonoBehaviour
{
    public static MasuSelecter Instance;
    public List<Material> MasuMaterials = new List<Material>();
    /// <summary>
    /// Materials keyed by asset name, filled from MasuMaterials in Awake; on duplicate names the
    /// first material is kept.
    /// </summary>
    public Dictionary<string, Material> CatchMasuMaterialsDictionary = new Dictionary<string, Material>();
    /// <summary>
    /// Raw conversion rows; GetMasuDataByMasuType reads this list, not the cached clones.
    /// </summary>
    public List<MasuConvertData> MasuConvertList = new List<MasuConvertData>();
    /// <summary>
    /// Every registered tile, Road included, grouped by exact world z; each key is one row of the
    /// grid that SetPath walks, so tiles meant to share a row need identical z values.
    /// </summary>
    public Dictionary<float, List<Masu>> moveableMasuList = new Dictionary<float, List<Masu>>();
    /// <summary>
    /// Non-Road tiles grouped by the island id each tile reports from SetIslandID.
    /// </summary>
    public Dictionary<DraIkuseiEnums.MainIslands, List<Masu>> allIslandMasuList = new Dictionary<DraIkuseiEnums.MainIslands, List<Masu>>();
    /// <summary>
    /// Flattened copy of allIslandMasuList built by ResetAllMasuList, so Road tiles are not in it.
    /// </summary>
    public List<Masu> AllMasuList = new List<Masu>();
    /// <summary>
    /// Clones of conversion rows keyed by MasuType name; the resolved component Type is cached on
    /// these clones, not on MasuConvertList.
    /// </summary>
    public Dictionary<string, MasuConvertData> catchConvertDictionary = new Dictionary<string, MasuConvertData>();

    /// <summary>
    /// Next uId for a non-Road tile; ids follow registration order, so a saved LastStopMasuUid only
    /// points at the same tile if tiles are registered in the same order.
    /// </summary>
    private int masuUidCounter = 0;
    [SerializeField] bool isInit = false;
    [Header("Inspectorのパラメータを利用するかどうか")]
    public bool useLocalData = false;

    #region Class

    [Serializable]
    public class MasuConvertData
    {
        public string Key;//KeyName
        public MasuType ReturnType;//=>ClassName
        public string MaterialName;
        public string MasuName;
        public string Value;
        public Type ClassType;
        public bool AllowSetNpc;
        /// <summary>
        /// Copies every field, so later changes to a dictionary entry, such as the cached
        /// ClassType, leave the source row untouched.
        /// </summary>
        public MasuConvertData Clone()
        {
            var clone = new MasuConvertData
            {
                Key = this.Key,
                ReturnType = this.ReturnType,
                MaterialName = this.MaterialName,
                MasuName = this.MasuName,
                Value = this.Value,
                ClassType = this.ClassType,
                AllowSetNpc = this.AllowSetNpc
            };
            return clone;
        }
    }

    #endregion Class

    #region Function

    public void Awake()
    {
        Instance = this;
        SetupMaterialDictionary();
        ///ローカルデータで起動するか判定
        if (useLocalData || DataConvertBase<DataManager>.Instance == null)
        {
            UpdateConvertData();
            isInit = true;
        }
    }

    /// <summary>
    /// Resets tile numbering and the z and island indexes; conversion data, materials and
    /// AllMasuList are left as they are.
    /// </summary>
    public void ClearMadData(){
        masuUidCounter = 0;
        moveableMasuList = new Dictionary<float, List<Masu>>();
        allIslandMasuList = new Dictionary<DraIkuseiEnums.MainIslands, List<Masu>>();
    }

    public void InitMasuSelecter(string Data)
    {
        // Text of one character or less leaves the current rows untouched.
        if (Data.Length > 1)
        {
            MasuConvertList.Clear();
            string[] csvData = Data.Split('\n');
            int cnt = 0;
            foreach (var item in csvData)
            {
                // The first line is a header and is skipped.
                if (cnt == 0)
                {
                    cnt++;
                    continue;
                }
                var colmunData = item.Split(',');
                // The first row whose type column contains the Unknow name ends parsing; later
                // rows are ignored.
                if (colmunData[1].Contains(MasuType.Unknow.ToString()))
                {
                    break;
                }
                // Columns: key, MasuType name, material, AllowSetNpc, display name, Value. Trim on
                // the last column drops a '\r' left by CRLF line ends.
                MasuConvertList.Add(new MasuSelecter.MasuConvertData
                {
                    Key = colmunData[0],
                    ReturnType = (MasuType)Enum.Parse(typeof(MasuType), colmunData[1]),
                    MaterialName = colmunData[2].Trim(),
                    AllowSetNpc = bool.Parse(colmunData[3].Trim()),
                    MasuName = colmunData[4].Trim(),
                    Value = colmunData[5].Trim(),
                    ClassType = null
                });
                cnt++;
            }
            // UpdateConvertData only adds types not yet cached, so a row for a type already in the
            // dictionary does not replace it.
            UpdateConvertData();
            isInit = true;
        }
    }
    public void InitMasuSelecter(Dictionary<int, List<string>> Data)
    {
        if (Data == null)
        {
            return;
        }

        // Needs at least two rows, since row key 0 is the header and is skipped.
        if (Data.Values.Count > 1)
        {
            MasuConvertList.Clear();
            foreach (var item in Data.Keys)
            {
                if (item == 0)    // スキップ
                {
                    continue;
                }
                // Same stop rule as the CSV path, applied in the dictionary's enumeration order.
                if (Data[item][1].Contains(MasuType.Unknow.ToString()))
                {
                    break;
                }
                MasuConvertList.Add(new MasuSelecter.MasuConvertData
                {
                    Key = Data[item][0],
                    ReturnType = (MasuType)Enum.Parse(typeof(MasuType), Data[item][1]),
                    MaterialName = Data[item][2].Trim(),
                    AllowSetNpc = bool.Parse(Data[item][3].Trim()),
                    MasuName = Data[item][4].Trim(),
                    Value = Data[item][5].Trim(),
                    ClassType = null
                });
            }
            UpdateConvertData();
            isInit = true;
        }
    }

    /// <summary>
    /// Returns the cached clone for a type, or null when not initialised (with an error log) or
    /// when the type has no row.
    /// </summary>
    public MasuConvertData CheckMasuType(MasuType key)
    {
        if (!isInit)
        {
            Debug.LogError("Masu Selecter Need To Init");
            return null;
        }
        if (catchConvertDictionary.ContainsKey(key.ToString()))
        {
            return catchConvertDictionary[key.ToString()];
        }
        return null;
    }
    public void UpdateConvertData()
    {
        foreach (var item in MasuConvertList)
        {
            if (!catchConvertDictionary.ContainsKey(item.ReturnType.ToString()))
            {
                catchConvertDictionary.Add(item.ReturnType.ToString(), item.Clone());
            }
        }
    }

    private void SetupMaterialDictionary()
    {
        foreach (var item in MasuMaterials)
        {
            if (!CatchMasuMaterialsDictionary.ContainsKey(item.name))
            {
                CatchMasuMaterialsDictionary.Add(item.name, item);
            }
        }
    }

    /// <summary>
    /// Registers a bare entry with no material, name or Value; an existing entry for the type is
    /// kept.
    /// </summary>
    public void AddNewConvertData(string key, MasuType returnType)
    {
        if (!catchConvertDictionary.ContainsKey(returnType.ToString()))
        {
            catchConvertDictionary.Add(returnType.ToString(), new MasuConvertData
            {
                Key = key,
                ReturnType = returnType,
                ClassType = null
            });
        }
    }

    /// <summary>
    /// keyName must be a MasuType name, since the dictionary is keyed by those; an unknown key only
    /// logs a warning.
    /// </summary>
    public void AddMasuTypeByKey(GameObject target, string keyName)
    {
        if (catchConvertDictionary.ContainsKey(keyName))
        {
            AddTargetMasuTypeToTarget(target, keyName);
            return;
        }
        Debug.LogWarning("Not Found Target Key Name  ! Input key name =>" + keyName);
    }
    public void AddMasuTypeByKey(GameObject target, MasuType keyName)
    {
        string key = keyName.ToString();
        if (catchConvertDictionary.ContainsKey(key))
        {
            AddTargetMasuTypeToTarget(target, key);
            return;
        }
        Debug.LogWarning("Not Found Target Key Name  ! Input key name =>" + keyName);
    }

    /// <summary>
    /// Linear search of the raw rows; returns the first row with that type or null.
    /// </summary>
    public MasuConvertData GetMasuDataByMasuType(MasuType keyName)
    {
        return MasuConvertList.Find(item => item.ReturnType == keyName);
    }

    /// <summary>
    /// Only non-Road tiles are in AllMasuList, so a Road tile is not found here; returns null when
    /// no tile has the id.
    /// </summary>
    public Masu GetMasuByuId(int uId)
    {
        GetAllMasuList();
        return AllMasuList.Find(x => x.uId == uId);
    }

    /// <summary>
    /// The island must already have a registered tile, or the indexer throws KeyNotFoundException.
    /// </summary>
    public List<Masu> GetIslandMasus(DraIkuseiEnums.MainIslands mainIslands)
    {
        return allIslandMasuList[mainIslands];
    }

    public List<Masu> GetAllShopMasuList()
    {
        GetAllMasuList();
        // Matches types whose name before the first '_' is EquipmentShop, so every island-suffixed
        // shop type is included.
        return AllMasuList.FindAll(x => x.masuType.ToString().Split('_').First() == "EquipmentShop");
    }

    public List<Masu> GetAllMasuList()
    {
        if (AllMasuList.Count <= 0)
        {
            ResetAllMasuList();
        }
        return AllMasuList;
    }

    public List<Masu> ResetAllMasuList()
    {
        AllMasuList.Clear();
        foreach (var item in allIslandMasuList)
        {
            // Each pass allocates a new list, so callers should fetch AllMasuList again after a
            // reset rather than keep an old reference.
            AllMasuList = AllMasuList.Concat(item.Value).ToList();
        }
        return AllMasuList;
    }

    /// <summary>
    /// convertKey must be present in catchConvertDictionary, which AddMasuTypeByKey checks before
    /// calling; entries typed Unknow attach nothing.
    /// </summary>
    public void AddTargetMasuTypeToTarget(GameObject target, string convertKey)
    {
        var typeData = catchConvertDictionary[convertKey];
        if (catchConvertDictionary[convertKey].ReturnType == MasuType.Unknow)
        {
            return;
        }
        // The component class is the type name's part before the first '_' plus Masu, e.g. a
        // suffixed EquipmentShop type gives EquipmentShopMasu and Ability gives AbilityMasu;
        // Type.GetType with throwOnError true throws if no such class exists. The result is cached
        // on the dictionary entry.
        if (typeData.ClassType == null)
        {
            var splitType = typeData.ReturnType.ToString().Split('_');
            if (splitType.Length > 1)
            {
                typeData.ClassType = Type.GetType(splitType.First() + "Masu", true);
            }
            else
            {
                typeData.ClassType = Type.GetType(typeData.ReturnType.ToString() + "Masu", true);
            }
        }
        if (typeData.ClassType != null)
        {
            Masu masu = target.GetComponent<Masu>();
            // A GameObject that already has a Masu is retyped in place instead of getting a second
            // component.
            if (masu == null)
            {
                target.AddComponent(typeData.ClassType);
                masu = target.GetComponent<Masu>();
            }
            else
            {
                masu.ReplaceMasuType(typeData.ReturnType, false, false);
            }
            masu.SetInit(typeData.ReturnType);

            Vector3 pos = target.transform.position;
            if (catchConvertDictionary[convertKey].ReturnType != MasuType.Road)
            {
                // uId is assigned before the save check so the saved LastStopMasuUid can be
                // compared against it.
                masu.uId = masuUidCounter;

                /// ロード情報でStartMasuが上書き出来ればセットする
                if (DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA != null)
                    if ((DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.LastStopMasuUid == masu.uId) && (DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.LastMapName == DRAGameMaster.Instance.mapLoader.CurrentMapName.ToString()))
                    {
                        // Clearing both saved values means no later registration can match again,
                        // so the start tile is restored only once.
                        DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.LastStopMasuUid = -1; // リセット
                        DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.LastMapName = ""; // リセット
                        DRAGameMaster.Instance.mapLoader.StartMasu = masu; // マス目をセット
                        DRAGameMaster.Instance.mapLoader.LoadDataStartMasu = masu;
                    }
                masuUidCounter++;

                DraIkuseiEnums.MainIslands islandsID = (DraIkuseiEnums.MainIslands)masu.SetIslandID();
                if (CatchMasuMaterialsDictionary.ContainsKey(catchConvertDictionary[convertKey].MaterialName))
                {
                    masu.SetMaterial(CatchMasuMaterialsDictionary[catchConvertDictionary[convertKey].MaterialName]);
                }
                else
                {
                    Debug.LogWarning("指定のマテリアルが見つからないので0番のマテリアルを指定する");
                    // Falls back to the first material, so MasuMaterials must not be empty when a
                    // material name is missing.
                    masu.SetMaterial(MasuMaterials[0]);
                }
                if (allIslandMasuList.ContainsKey(islandsID))
                {
                    allIslandMasuList[islandsID].Add(masu);
                }
                else
                {
                    allIslandMasuList.Add(islandsID, new List<Masu>() { masu });
                }
            }

            // Road tiles are filed here too, so they take part in SetPath linking although this
            // method gives them no uId or island slot.
            if (!moveableMasuList.ContainsKey(pos.z))
            {
                moveableMasuList[pos.z] = new List<Masu>();
                moveableMasuList[pos.z].Add(masu);
            }
            else
            {
                moveableMasuList[pos.z].Add(masu);
            }
            return;
        }
        Debug.LogWarning("Not Found Target Masu Type  ! Fall type =>" + typeData.ReturnType);
    }
    public Material GetMasuMaterial(MasuType type)
    {
        // Throws KeyNotFoundException if the type has no conversion entry or its material name is
        // not among the loaded materials.
        return CatchMasuMaterialsDictionary[catchConvertDictionary[type.ToString()].MaterialName];
    }

    /// <summary>
    /// Swaps target's component for one of newType while keeping its slots: its positions in
    /// moveableMasuList and allIslandMasuList are found first, its data is captured with
    /// GetReplaceData before DestorySelf, and the new component is written back into those
    /// positions. newType must have a conversion entry, and the target's z row and island must
    /// already be indexed.
    /// </summary>
    public void ReplaceMasu(Masu target, MasuType newType, bool bindToPlayer)
    {
        MasuConvertData data = catchConvertDictionary[newType.ToString()];
        GameObject obj = target.gameObject;
        Masu masu = target.GetComponent<Masu>();
        int islandID = target.GetIslandID();
        float posZ = target.GetPosition().z;
        int moveableIndex = -1;
        int islandIndex = -1;
        DraIkuseiEnums.MainIslands tmpIslands = (DraIkuseiEnums.MainIslands)islandID;
        for (int i = 0; i < moveableMasuList[posZ].Count; i++)
        {
            if (moveableMasuList[posZ][i] == target)
            {
                moveableIndex = i;
                break;
            }
        }
        for (int i = 0; i < allIslandMasuList[tmpIslands].Count; i++)
        {
            if (allIslandMasuList[tmpIslands][i] == target)
            {
                islandIndex = i;
                break;
            }
        }
        var repData = target.GetReplaceData();
        target.DestorySelf();
        // The cached ClassType is set only once a tile of newType was built, so it is resolved here otherwise.
        obj.AddComponent(data.ClassType ?? Type.GetType(newType.ToString().Split('_').First() + "Masu", true));
        Debug.Log(JsonUtility.ToJson(repData));
        masu = (Masu)obj.GetComponent(newType.ToString().Split('_').First() + "Masu");
        masu.ReplaceMasuType(newType, false, true);
        masu.SetReplaceData(repData);
        if (moveableIndex != -1)
        {
            moveableMasuList[posZ][moveableIndex] = masu;
        }
        if (islandIndex != -1)
        {
            allIslandMasuList[tmpIslands][islandIndex] = masu;
        }
        // Rebuilt here because AllMasuList still holds the destroyed component until now.
        ResetAllMasuList();
        if (bindToPlayer)
        {
            DRAGameMaster.Instance.Player.currentStopMasu = masu;
        }

    }

    /// <summary>
    /// Rows are the z keys in ascending order and tiles in a row are sorted by x; Up is the
    /// previous z row, Down the next, Right the previous tile in the row and Left the next. A link
    /// is set only while empty, and the reverse link on the neighbour only if that is empty too, so
    /// the first match wins.
    /// </summary>
    public void SetPath()
    {
        List<float> keys = moveableMasuList.Keys.ToList();
        keys.Sort((x, y) => x.CompareTo(y));
        int columnIndex, rowIndex, columnCount;
        columnCount = keys.Count;
        for (columnIndex = 0; columnIndex < columnCount; columnIndex++)
        {
            float key = keys[columnIndex];
            int rowCount = moveableMasuList[key].Count;
            // Sorting before the row loop matters: Left and Right only test the adjacent index, so
            // they rely on x order.
            moveableMasuList[key].Sort((x, y) => x.GetPosition().x.CompareTo(y.GetPosition().x));
            for (rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                Masu currentMasu = moveableMasuList[key][rowIndex];
                Masu upMasu = GetMasuByDirection(keys, columnIndex, rowIndex, GoDirection.Up);
                Masu downMasu = GetMasuByDirection(keys, columnIndex, rowIndex, GoDirection.Down);
                Masu rightMasu = GetMasuByDirection(keys, columnIndex, rowIndex, GoDirection.Right);
                Masu leftMasu = GetMasuByDirection(keys, columnIndex, rowIndex, GoDirection.Left);
                if (currentMasu.upPath == null && upMasu != null)
                {
                    currentMasu.upPath = upMasu;
                    if (upMasu.downPath == null)
                    {
                        upMasu.downPath = currentMasu;
                    }
                }
                if (currentMasu.downPath == null && downMasu != null)
                {
                    currentMasu.downPath = downMasu;
                    if (downMasu.upPath == null)
                    {
                        downMasu.upPath = currentMasu;
                    }
                }
                if (currentMasu.rightPath == null && rightMasu != null)
                {
                    currentMasu.rightPath = rightMasu;
                    if (rightMasu.leftPath == null)
                    {
                        rightMasu.leftPath = currentMasu;
                    }
                }
                if (currentMasu.leftPath == null && leftMasu != null)
                {
                    currentMasu.leftPath = leftMasu;
                    if (leftMasu.rightPath == null)
                    {
                        leftMasu.rightPath = currentMasu;
                    }
                }
                // Runs after all four lookups for this tile, so its own links are in place.
                if (currentMasu.masuType == MasuType.Road)
                {
                    currentMasu.doCheckIsNeedForceStop();
                }
            }
        }
    }



    /// <summary>
    /// Returns the neighbour within 1.15 units in the x-z plane, or null. Up and Down scan the
    /// whole adjacent row and return the first tile in range; Left and Right test only the adjacent
    /// index. With unit spacing a straight neighbour at distance 1 passes, while a diagonal at
    /// about 1.41 does not.
    /// </summary>
    private Masu GetMasuByDirection(List<float> columnKeys, int currentColumnIndex, int currentRowIndex, GoDirection direction)
    {
        int tmpColumn = currentColumnIndex;
        float columnKey = columnKeys[tmpColumn];
        int tmpRow = currentRowIndex;
        Vector3 checkPos = moveableMasuList[columnKeys[currentColumnIndex]][currentRowIndex].GetPosition();
        switch (direction)
        {
            case GoDirection.Up:
                tmpColumn = currentColumnIndex - 1;
                if (tmpColumn >= 0 && tmpColumn < columnKeys.Count)
                {
                    columnKey = columnKeys[tmpColumn];
                    foreach (var item in moveableMasuList[columnKey])
                    {
                        Vector3 pos = item.GetPosition();
                        if (Vector2.Distance(new Vector2(checkPos.x, checkPos.z), new Vector2(pos.x, pos.z)) <= 1.15f)
                        {
                            return item;
                        }
                    }
                }
                break;
            case GoDirection.Down:
                tmpColumn = currentColumnIndex + 1;
                if (tmpColumn >= 0 && tmpColumn < columnKeys.Count)
                {
                    columnKey = columnKeys[tmpColumn];
                    foreach (var item in moveableMasuList[columnKey])
                    {
                        Vector3 pos = item.GetPosition();
                        if (Vector2.Distance(new Vector2(checkPos.x, checkPos.z), new Vector2(pos.x, pos.z)) <= 1.15f)
                        {
                            return item;
                        }
                    }
                }
                break;
            case GoDirection.Left:
                tmpRow = currentRowIndex + 1;
                // A gap larger than 1.15 to the next tile in x leaves this direction unlinked.
                if (tmpRow >= 0 && tmpRow < moveableMasuList[columnKey].Count)
                {
                    Vector3 pos = moveableMasuList[columnKey][tmpRow].GetPosition();
                    if (Vector2.Distance(new Vector2(checkPos.x, checkPos.z), new Vector2(pos.x, pos.z)) <= 1.15f)
                    {
                        return moveableMasuList[columnKey][tmpRow];
                    }
                }
                break;
            case GoDirection.Right:
                tmpRow = currentRowIndex - 1;
                if (tmpRow >= 0 && tmpRow < moveableMasuList[columnKey].Count)
                {
                    Vector3 pos = moveableMasuList[columnKey][tmpRow].GetPosition();
                    if (Vector2.Distance(new Vector2(checkPos.x, checkPos.z), new Vector2(pos.x, pos.z)) <= 1.15f)
                    {
                        return moveableMasuList[columnKey][tmpRow];
                    }
                }
                break;
        }
        return null;
    }

    #endregion Function
}

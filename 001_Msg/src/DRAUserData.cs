/*
 * Keeps the player's persistent data in a Unity singleton: a device id, the character currently in
 * training, and battle-side collections. CharacterIkuseiData bundles one character's parts, sums
 * their stat bonuses, and saves or loads them as a JSON array of strings. Training saves go to an
 * "ingame" file, and finished characters go to an "outgame" file. Two prefs keys point at the
 * current run and list the finished characters. CharacterBattleData holds four parties, an
 * equipment bag, element counts and mission records, each written to its own encrypted ':'/';'
 * text file under UserDataFile. Party members are rebuilt from finished-character files, so a
 * member reloads full data only if its character was saved with DoSave(false).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Singleton root of the player's data: UID identifies the device install, IkuseiData is the one
/// character in training, and BattleData holds everything used outside training.
/// </summary>
public class DRAUserData : MonoSingleton<DRAUserData>
{
    public string UID;
    public CharacterIkuseiData  IkuseiData;
    public CharacterBattleData  BattleData;

    /// <summary>
    /// base.Awake runs first so the singleton is set up before any field is filled. A GUID is
    /// stored in PlayerPrefs only when the key is missing, so the same UID comes back on every
    /// later start. Both data objects start empty; nothing is read from disk here, which is left to
    /// CheckDataAndLoad and BattleData.LoadAllData.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        if (!PlayerPrefs.HasKey("UID"))
        {
            PlayerPrefs.SetString("UID", Guid.NewGuid().ToString());
        }

        this.UID        = PlayerPrefs.GetString("UID");
        this.IkuseiData = new CharacterIkuseiData();
        this.BattleData = new CharacterBattleData();
    }
    /// <summary>
    /// Loads the training run in progress, if any; without one no earlier run's board state is kept.
    /// </summary>
    public void CheckDataAndLoad()
    {
        // DoLooadAll(true) returns false only when the CurrentIkuseiCharacter pointer is empty; on
        // true it has already filled InGameData from save slot 7, so the null is set only on the
        // no-run path.
        if (!this.IkuseiData.DoLooadAll(true))
            this.IkuseiData.InGameData = null;
    }

    /// <summary>
    /// Replaces only the character identity and base stats and resets MissionProgress; skills, card
    /// bag, equipment and logs already in IkuseiData are kept as they are.
    /// </summary>
    public void StartNewIkuseiCharacter(int characterId, DraIkuseiEnums.CardRarity cardRarity)
    {
        this.IkuseiData.SetIkuseiCharacter(characterId, cardRarity);
    }

    /// <summary>
    /// Order matters: DeleteData builds the file name from the character still held in IkuseiData,
    /// so it must run before anything replaces that character. Blanking CurrentIkuseiCharacter
    /// afterwards makes the next DoLooadAll(true) return false. The in-memory IkuseiData fields are
    /// not reset here.
    /// </summary>
    public void ClearIkuseiData()
    {
        DRACoinManager.Instance.ClearIkuseiData();

        MonoSingleton<DRAUserData>.Instance.IkuseiData.DeleteData(true);
        PrefsFormatter.SetString("CurrentIkuseiCharacter", "");

        PlayerSlot.Flush();

        UsamiManager.Instance.ResetIkuseiUsamiRecorder();
    }

    /// <summary>
    /// One character's full state; the same type serves both the running training character and
    /// each party member in CharacterBattleData. The seven part fields are serialized in a fixed
    /// order by DoSave and read back by index in DoLooadAll.
    /// </summary>
    public class  CharacterIkuseiData
    {
        /// <summary>
        /// Filled only by DoLooadAll(true) from save slot 7; DoSave does not write this field but
        /// asks DRAGameMaster.Instance for fresh data instead.
        /// </summary>
        public DRAGameMaster.InGameSaveData   InGameData;
        public CharacterGrothTable.CharacterList CharacterInfo;
        public CharacterPropertyBase.CharacterSimplePropertyPack Property;
        public DraCharacterSkill.CharacterSkillPack LearnedSkills;
        public IkuseiCardList.CharacterCardPack      CardBag;
        public IkuseiEquipmentList.EquipmenetPart EquipmentInfo;
        public IkuseiNPCList.NpcLog NpcLog;
        public IkuseiCardList.CardLog CardLog;
        /// <summary>
        /// Number of the next training mission to finish, advanced by FinishIkuseiMission; it is
        /// written only in training saves, as slot 9.
        /// </summary>
        public int MissionProgress;

        /// <summary>
        /// Every part is created non-null, so GetFullProperty and DoSave can be called before a
        /// character is chosen; InGameData is left null.
        /// </summary>
        public CharacterIkuseiData()
        {
            this.CharacterInfo = new CharacterGrothTable.CharacterList();
            this.Property      = new CharacterPropertyBase.CharacterSimplePropertyPack();
            this.LearnedSkills = new DraCharacterSkill.CharacterSkillPack();

            this.CardBag = new IkuseiCardList.CharacterCardPack();
            this.EquipmentInfo = new IkuseiEquipmentList.EquipmenetPart();

            this.NpcLog = new IkuseiNPCList.NpcLog();
            this.CardLog = new IkuseiCardList.CardLog();
        }

        /// <summary>
        /// The save file name depends on the CharacterInfo set here (rarity and ID), so this must
        /// run before DoLooadAll(false), as LoadPartyData does. Property is rebuilt from the
        /// character's inclination and grow type, which drops any earlier stats.
        /// </summary>
        public void SetIkuseiCharacter(int characterId, DraIkuseiEnums.CardRarity cardRarity = DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N)
        {
            this.CharacterInfo = DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(characterId);
            this.CharacterInfo.SetCardRare(cardRarity);

            this.Property      = new CharacterPropertyBase.CharacterSimplePropertyPack(this.CharacterInfo.InclinationType, this.CharacterInfo.growType, null);
            this.MissionProgress = 0;
        }

        /// <summary>
        /// Sums four layers into a new object: base stats, equipment, NPC gifts and used cards.
        /// isIkusei only chooses which equipment formula is used.
        /// </summary>
        public CharacterPropertyBase.CharacterBaseProperty GetFullProperty(bool isIkusei)
        {
            var fullProperty = new CharacterPropertyBase.CharacterBaseProperty();

            fullProperty.Add(this.Property.BaseProperty, false);
            fullProperty.Add(GetEquipmentProperty(isIkusei), false);
            fullProperty.Add(GetNpcGitfProperty(), false);
            fullProperty.Add(GetCardLogProperty(), false);

            return fullProperty;
        }
        /// <summary>
        /// Same sum as GetFullProperty without the base layer, giving only the bonus part on top of
        /// the character's own stats.
        /// </summary>
        public CharacterPropertyBase.CharacterBaseProperty GetFullPropertyWithOutBaseProperty(bool isIkusei)
        {
            var fullProperty = new CharacterPropertyBase.CharacterBaseProperty();
          
            fullProperty.Add(GetEquipmentProperty(isIkusei), false);
            fullProperty.Add(GetNpcGitfProperty(), false);
            fullProperty.Add(GetCardLogProperty(), false);

            return fullProperty;
        }

        /// <summary>
        /// Reads all five equipment slots. In training each slot's stats come from
        /// CaculateIkuseiStatus with no input; in battle CaculateBattleStatus is given the
        /// character's base property, so the battle bonus of the same item can change with the
        /// character's stats.
        /// </summary>
        public CharacterPropertyBase.CharacterBaseProperty GetEquipmentProperty(bool isIkusei)
        {
            var fullProperty = new CharacterPropertyBase.CharacterBaseProperty();

            if (isIkusei)
            {
                fullProperty.Add(this.EquipmentInfo.Weapon.property.CaculateIkuseiStatus(), false);
                fullProperty.Add(this.EquipmentInfo.HeadGear.property.CaculateIkuseiStatus(), false);
                fullProperty.Add(this.EquipmentInfo.Armor.property.CaculateIkuseiStatus(), false);
                fullProperty.Add(this.EquipmentInfo.Shoes.property.CaculateIkuseiStatus(), false);
                fullProperty.Add(this.EquipmentInfo.Accessory.property.CaculateIkuseiStatus(), false);
            }
            else
            {
                fullProperty.Add(this.EquipmentInfo.Weapon.property.CaculateBattleStatus(this.Property.BaseProperty), false);
                fullProperty.Add(this.EquipmentInfo.HeadGear.property.CaculateBattleStatus(this.Property.BaseProperty), false);
                fullProperty.Add(this.EquipmentInfo.Armor.property.CaculateBattleStatus(this.Property.BaseProperty), false);
                fullProperty.Add(this.EquipmentInfo.Shoes.property.CaculateBattleStatus(this.Property.BaseProperty), false);
                fullProperty.Add(this.EquipmentInfo.Accessory.property.CaculateBattleStatus(this.Property.BaseProperty), false);
            }

            return fullProperty;
        }
        /// <summary>
        /// Adds the GrowProperty of each gift NPC id, looked up at this character's rarity; an id
        /// listed twice is added twice.
        /// </summary>
        public CharacterPropertyBase.CharacterBaseProperty GetNpcGitfProperty()
        {
            var tmp = new CharacterPropertyBase.CharacterBaseProperty();

            foreach (var npcId in this.NpcLog.totalGotNpcGift)
            {
                tmp.Add(DataConvertBase<CharacterDataManager>.Instance.GetNPCList(npcId, this.CharacterInfo.CardRarity).GrowProperty, false);
            }

            return tmp;
        }
        /// <summary>
        /// Walks every used card. Permanent cards add a flat value; the two temporary cards add a
        /// share of the base stats while their effect time remains. Both branches are checked for
        /// each card, but the temporary names contain "PropertyupTmp_" rather than "Propertyup_",
        /// so they never match the permanent branch.
        /// </summary>
        public CharacterPropertyBase.CharacterBaseProperty GetCardLogProperty()
        {
            var tmp = new CharacterPropertyBase.CharacterBaseProperty();
            
            foreach (var logInfo in this.CardLog.totalUsedCard)
            {
                var splitCardType = logInfo.cardType.ToString();
                if (splitCardType.Contains("Propertyup_") )
                {
                    var splitStatusCards = new CharacterPropertyBase.CharacterBaseProperty();
                    // The flat bonus is taken from CardPropertyupByRank at the character's rarity
                    // index, so the same card gives more or less depending on the card rarity.
                    int upValue = GameMainParameter.Instance.CardPropertyupByRank[(int)this.CharacterInfo.CardRarity];
                    // The stat is the text after the last '_' of the enum name; a last token that
                    // is none of the six listed leaves an all-zero property, which adds nothing.
                    string statusType = splitCardType.Split('_').Last();
                    switch (statusType)
                    {
                        case "STR" : splitStatusCards.m_str = upValue; break;
                        case "VIT" : splitStatusCards.m_vit = upValue; break;
                        case "INT" : splitStatusCards.m_int = upValue; break;
                        case "END" : splitStatusCards.m_end = upValue; break;
                        case "AGI" : splitStatusCards.m_agi = upValue; break;
                        case "LCK" : splitStatusCards.m_lck = upValue; break;
                    }
                    
                    tmp.Add(splitStatusCards, false);
                }

                if (logInfo.m_EffectTime > 0) 
                {
                    if (logInfo.cardType == DraIkuseiEnums.Card.IKUSEI_CARD_PropertyupTmp_STR_1 ||
                        logInfo.cardType == DraIkuseiEnums.Card.IKUSEI_CARD_PropertyupTmp_VIT_1)
                    {
                        var splitTemporaryBuff = new CharacterPropertyBase.CharacterBaseProperty();
                        // For IKUSEI_CARD_PropertyupTmp_STR_1, splitting on '_' gives IKUSEI,
                        // CARD, PropertyupTmp, STR, 1, so index 3 holds the stat name.
                        string statusType = splitCardType.Split('_')[3];
                        switch (statusType)
                        {
                            case "STR" :
                                // The cast truncates: a base STR of 15 adds (int)22.5 = 22, so
                                // with the base layer also counted in GetFullProperty the total
                                // becomes 37. The STR card also raises INT, and the VIT card also
                                // raises END.
                                splitTemporaryBuff.m_str = (int)(this.Property.BaseProperty.m_str * 1.5f);
                                splitTemporaryBuff.m_int = (int)(this.Property.BaseProperty.m_int * 1.5f);
                                break;
                            case "VIT" :
                                splitTemporaryBuff.m_vit = (int)(this.Property.BaseProperty.m_vit * 1.5f);
                                splitTemporaryBuff.m_end = (int)(this.Property.BaseProperty.m_end * 1.5f);
                                break;
                        }
                        
                        tmp.Add(splitTemporaryBuff, false);
                    }
                }
                
            }
            return tmp;
        }

        /// <summary>
        /// The name depends only on rarity and character ID: the same character at two rarities
        /// gets two files, and saving the same pair again overwrites the earlier file.
        /// </summary>
        public string GetSaveFileName()
        { 
            return string.Format("{0}_{1}", this.CharacterInfo.CardRarity.ToString().ToLower(), this.CharacterInfo.m_ID);
        }

        /// <summary>
        /// Slots 0 to 6 are the seven parts in the order DoLooadAll reads them by index; a training
        /// save appends slot 7 (game master), slot 8 (coins) and slot 9 (mission progress).
        /// Changing this order makes files already on disk load into the wrong parts.
        /// </summary>
        public void DoSave (bool isIkusei)
        {
            var saveData    = new List<string>();
            saveData.Add(this.CharacterInfo.CreateSaveData());
            saveData.Add(this.Property.CreateSaveData());
            saveData.Add(this.LearnedSkills.CreateSaveData());
            saveData.Add(this.CardBag.CreateSaveData());
            saveData.Add(this.EquipmentInfo.CreateSaveData());
            saveData.Add(this.NpcLog.CreateSaveData());
            saveData.Add(this.CardLog.CreateSaveData());

            var saveCombie  = string.Empty;
            var fileName    = this.GetSaveFileName();

            if (isIkusei)
            {
                saveData.Add(DRAGameMaster.Instance.CreateSaveData());
                // Slot 8 holds the JSON of a newly built IkuseiCoinData; it is read back through
                // DRACoinManager.LoadIkuseiData in DoLooadAll.
                saveData.Add(new DRACoinManager.IkuseiCoinData().SetToJson());
                saveData.Add(this.MissionProgress.ToString());

                saveCombie  = new SaveCombie().SetToJson(saveData);
                // The pointer written here is what DoLooadAll(true) and CheckDataAndLoad use to
                // find this file, so a later training save of another character moves the pointer.
                PrefsFormatter.SetString("CurrentIkuseiCharacter", fileName);
                Debug.Log("Ikusei SAVE:" + fileName);
                SimpleSaveTextFile.SaveTextFile
                (
                    Path.Combine(Application.persistentDataPath, "ingame", "character", string.Format("{0}.dat", fileName)),
                    saveCombie, false
                );
            }
            else
            {
                saveCombie  = new SaveCombie().SetToJson(saveData);
                // EndIkuseiChara is a '|'-separated list of finished character file names, for
                // example "ikusei_card_rarity_n_12|". The check keeps a name from being appended
                // twice on repeated saves.
                if (!PrefsFormatter.GetString("EndIkuseiChara", "").Split('|').Contains(fileName))
                {
                    PrefsFormatter.SetString("EndIkuseiChara", PrefsFormatter.GetString("EndIkuseiChara", "") + fileName + "|");
                }

                SimpleSaveTextFile.SaveTextFile
                (
                    Path.Combine(Application.persistentDataPath, "outgame", "character", string.Format("{0}.dat", fileName)),
                    saveCombie, false
                );
            }

            PlayerSlot.Flush();
        }

        /// <summary>
        /// Removes only the file of the chosen kind. The training branch leaves the
        /// CurrentIkuseiCharacter pointer set; ClearIkuseiData blanks it separately. The outgame
        /// branch also drops the name from EndIkuseiChara so DoLooadAll(false) stops accepting it.
        /// </summary>
        public void DeleteData(bool isIkusei)
        {
            var fileName    = this.GetSaveFileName();

            if (isIkusei)
            {
                SimpleSaveTextFile.DeleteFile(Path.Combine(Application.persistentDataPath, "ingame", "character", string.Format("{0}.dat", fileName)));
            }
            else
            {
                if (PrefsFormatter.GetString("EndIkuseiChara", "").Split('|').Contains(fileName))
                {
                    PrefsFormatter.SetString("EndIkuseiChara", PrefsFormatter.GetString("EndIkuseiChara", "").Replace(fileName + "|", ""));
                    PlayerSlot.Flush();
                }
                SimpleSaveTextFile.DeleteFile(Path.Combine(Application.persistentDataPath, "outgame", "character", string.Format("{0}.dat", fileName)));
            }
        }

        /// <summary>
        /// A training load finds its file through the CurrentIkuseiCharacter pointer, so it works
        /// before any character is set, and slot 0 then sets CharacterInfo. An outgame load uses
        /// GetSaveFileName, so SetIkuseiCharacter must come first; an unregistered name returns
        /// false and leaves the object as it was. The file content is not checked; true only means
        /// the load steps ran.
        /// </summary>
        public bool DoLooadAll (bool isIkusei)
        {
            var saveCombie  = string.Empty;
            if (isIkusei)
            {
                if (PrefsFormatter.GetString("CurrentIkuseiCharacter", "").Length > 0)
                {
                    saveCombie  = SimpleSaveTextFile.ReadTextFile(Path.Combine(Application.persistentDataPath, "ingame", "character", string.Format("{0}.dat", PrefsFormatter.GetString("CurrentIkuseiCharacter", ""))));
                }
                else
                {
                    return false;
                }
            }
            else
            {
                var fileName = this.GetSaveFileName();
                if (!PrefsFormatter.GetString("EndIkuseiChara", "").Split('|').Contains(fileName))
                {
                    return false;
                }

                saveCombie  = SimpleSaveTextFile.ReadTextFile(Path.Combine(Application.persistentDataPath, "outgame", "character", string.Format("{0}.dat", fileName)));
            }

            var combie  = JsonUtility.FromJson<SaveCombie>(saveCombie);

            this.CharacterInfo.LoadData(combie.SaveDatas[0]);
            this.Property.LoadData(combie.SaveDatas[1]);
            this.LearnedSkills.LoadData(combie.SaveDatas[2]);
            this.CardBag.LoadData(combie.SaveDatas[3]);
            // The equipment part takes the isIkusei flag, so training and outgame saves of
            // equipment are read differently.
            this.EquipmentInfo.LoadData(combie.SaveDatas[4], isIkusei);
            this.NpcLog.LoadData(combie.SaveDatas[5]);
            this.CardLog.LoadData(combie.SaveDatas[6]);
            if (isIkusei)
            {
                this.InGameData    = JsonUtility.FromJson<DRAGameMaster.InGameSaveData>(combie.SaveDatas[7]);
                DRACoinManager.Instance.LoadIkuseiData(combie.SaveDatas[8]);
                // When slot 9 does not parse, TryParse sets MissionProgress to 0.
                int.TryParse(combie.SaveDatas[9], out this.MissionProgress);
            }
    
            return true;
        }

        /// <summary>
        /// Advances only when the finished mission is the current one. With progress 3, finishing 3
        /// gives 4, finishing 3 again does nothing, and finishing 5 is ignored, so missions
        /// complete strictly in order.
        /// </summary>
        public void FinishIkuseiMission (int missionNo)
        {
            if (missionNo != MissionProgress)
            {
                return;
            }
            
            MissionProgress = missionNo + 1;
        }
        /// <summary>
        /// Progress 0 to 9 returns that mission's name. Number 10 is returned only at level 99, and
        /// that level is read from the singleton's IkuseiData rather than from this object.
        /// Otherwise an empty string is returned.
        /// </summary>
        public string GetIkuseiMissionName ()
        {
            if (MissionProgress < 10)
            {
                return DataConvertBase<MissionDataManager>.Instance.GetIkuseiMissionDataByNo(MissionProgress).MissionName;
            }
            else if (MissionProgress == 10 &&
                     MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.m_Lv == 99 )
            {
                return DataConvertBase<MissionDataManager>.Instance.GetIkuseiMissionDataByNo(MissionProgress).MissionName;
            }
            else
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Battle-side collections. Each has its own Save and Load pair writing an encrypted text file
    /// under UserDataFile, and the mutating methods here save right after changing their
    /// collection.
    /// </summary>
    public class CharacterBattleData
    {
        /// <summary>
        /// Party index to member list; the constructor creates the keys for indexes 0 to 3, so
        /// lookups by those indexes find an entry.
        /// </summary>
        public Dictionary<DraIkuseiEnums.PartyIndex, List<CharacterIkuseiData>>    PartyCharacterBattleDataDictionary = new Dictionary<DraIkuseiEnums.PartyIndex, List<CharacterIkuseiData>>();
        public List<IkuseiEquipmentList.SimpleEquipment> EquipmentBag = new List<IkuseiEquipmentList.SimpleEquipment>();
        /// <summary>
        /// Hierarchy id to three clear flags, as built in GetBattleMissionRecord and read back by
        /// LoadMissionRecordData.
        /// </summary>
        public Dictionary<int, List<bool>> BattleMissionClearRecord = new Dictionary<int, List<bool>>();
        /// <summary>
        /// Element id to count; MinusElement removes an entry instead of keeping a count at or
        /// below zero.
        /// </summary>
        public Dictionary<int, int> ElementBag = new Dictionary<int, int>();

        public CharacterBattleData()
        {
            for (var i = 0; i < 4; i++) // Note : Add 4 Times for The Battle's Party Member
            {
                PartyCharacterBattleDataDictionary.Add((DraIkuseiEnums.PartyIndex)i, new List<CharacterIkuseiData>());
            }
        }

        /// <summary>
        /// Stores the caller's list object as the party with no size check, unlike
        /// AddMemberToParty, which caps a party at four.
        /// </summary>
        public void SetParty(DraIkuseiEnums.PartyIndex index, List<CharacterIkuseiData> members)
        {
            this.PartyCharacterBattleDataDictionary[index] = members;
        }
        public void AddMemberToParty(DraIkuseiEnums.PartyIndex index, CharacterIkuseiData members)
        {
            // A fifth member is ignored without any signal to the caller.
            if (PartyCharacterBattleDataDictionary[index].Count < 4) 
            {
                this.PartyCharacterBattleDataDictionary[index].Add(members);
            }
        }
        /// <summary>
        /// CharacterIkuseiData has no Equals override here, so removal matches the same object, not
        /// an equal character ID.
        /// </summary>
        public void RemoveMemberFromParty(DraIkuseiEnums.PartyIndex index, CharacterIkuseiData members)
        {
            if (PartyCharacterBattleDataDictionary[index].Contains(members))
            {
                this.PartyCharacterBattleDataDictionary[index].Remove(members);
            }
        }
        /// <summary>
        /// Puts a character at memberIndex while keeping each character ID once per party. If the
        /// ID is already present, its old slot receives the current occupant of memberIndex.
        /// Example: party A, B, C and a new B' with B's ID at index 0 gives existIndexTmp = 1, then
        /// slot 1 becomes A and slot 0 becomes B', so the result is B', A, C.
        /// </summary>
        public void ChangeMemberToParty(DraIkuseiEnums.PartyIndex index, CharacterIkuseiData members, int memberIndex)
        {
            if (memberIndex >= 4) return;

            // Duplicates are detected by character ID, not by object, so a rebuilt copy of a party
            // member counts as already present.
            bool isExist = this.PartyCharacterBattleDataDictionary[index].Select(s => s.CharacterInfo.m_ID).Contains(members.CharacterInfo.m_ID);

            int existIndexTmp = 0;

            if (isExist)
            {
                CharacterIkuseiData characterTmp = this.PartyCharacterBattleDataDictionary[index].Where(s => s.CharacterInfo.m_ID == members.CharacterInfo.m_ID).ElementAt(0);

                existIndexTmp = this.PartyCharacterBattleDataDictionary[index].IndexOf(characterTmp);
            }

            // An index past the end never leaves a gap: with two members, index 3 either replaces
            // the duplicate in its own slot or appends at slot 2, subject to the cap of four.
            if (memberIndex >= PartyCharacterBattleDataDictionary[index].Count)
            {
                if (isExist)
                {
                    this.PartyCharacterBattleDataDictionary[index][existIndexTmp] = members;
                }
                else
                {
                    AddMemberToParty(index, members);
                }
            }
            else
            {
                if (isExist)
                {
                    this.PartyCharacterBattleDataDictionary[index][existIndexTmp] = this.PartyCharacterBattleDataDictionary[index][memberIndex];
                }
                
                this.PartyCharacterBattleDataDictionary[index][memberIndex] = members;
            }
        }

        /// <summary>
        /// Assigns a new list instead of clearing the old one, so a list taken earlier by a caller
        /// keeps its members.
        /// </summary>
        public void ClearParty(DraIkuseiEnums.PartyIndex index)
        {
            this.PartyCharacterBattleDataDictionary[index] = new List<CharacterIkuseiData>();
        }

        /// <summary>
        /// Overwrites the first party that already has members, in the dictionary's enumeration
        /// order, with four random characters. If the loop reaches PARTY_04 while it is still
        /// empty, the method returns and no party is changed, so an empty party is never filled by
        /// this method.
        /// </summary>
        public void CreateRandomParty()
        {
            var targetParty = DraIkuseiEnums.PartyIndex.PARTY_01;
            foreach (var party in PartyCharacterBattleDataDictionary)
            {
                if (party.Value.Count != 0)
                {
                    targetParty = party.Key;
                    break;
                }
                else if (party.Key == DraIkuseiEnums.PartyIndex.PARTY_04)
                {
                    return;
                }
            }
            
            var newParty = new List<CharacterIkuseiData>();
            for (int i = 0; i < 4; i ++) // 4 Monster's
            {
                var character = new CharacterIkuseiData();
                var randomChara = this.GetRandomCharacter();
                // Unity's integer Random.Range excludes its upper bound, so the rarity cast comes
                // from values 0 to 3.
                var randomRarity = UnityEngine.Random.Range(0, 4);
               
                character.SetIkuseiCharacter(randomChara.m_ID, (DraIkuseiEnums.CardRarity)randomRarity);
                SetRandomSkill(character);
                SetRandomEquipment(character);
                newParty.Add(character);
            }
            this.SetParty(targetParty, newParty);
        }

        /// <summary>
        /// Gives the character 1 to 5 skills (Range(1, 6)). Each draw is independent, so the same
        /// skill can be drawn more than once, and a skill whose m_PlayerEnable is not 1 is redrawn
        /// until an enabled one comes up.
        /// </summary>
        private void SetRandomSkill(CharacterIkuseiData characterData)
        {
            characterData.LearnedSkills = new DraCharacterSkill.CharacterSkillPack();

            var skillList = new List<DraCharacterSkill.SkillNamePack>();
            var randomSkillNum = UnityEngine.Random.Range(1, 6);
            for (int i = 0; i < randomSkillNum; i++)
            {
                var skillNamePack = new DraCharacterSkill.SkillNamePack();
                var skill = new DraCharacterSkill.CharacterSkillBase();
                  
                var validSkillList = DataConvertBase<SkillDataManager>.Instance.GetActiveSkillIDList();

                var randomskillId  = validSkillList[UnityEngine.Random.Range(0, validSkillList.Count)];
                var masterSkill = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(randomskillId);

                while (masterSkill.m_PlayerEnable != 1)
                {
                    randomskillId  = validSkillList[UnityEngine.Random.Range(0, validSkillList.Count)];
                    masterSkill = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(randomskillId);
                }


                skill.Set(masterSkill);
                skillNamePack.Set(skill);
                skillList.Add(skillNamePack);
            }
            characterData.LearnedSkills.SetNewLeranedSkills(skillList);
        }
        /// <summary>
        /// Starts from empty equipment. Each part type 1 to 5 has a 50% chance, since Range(1, 11)
        /// yields 1 to 10 and only 6 to 10 pass. When the chance passes, the item is chosen from
        /// the player's bag items of that type, and the part is skipped if there are none. The bag
        /// itself is not changed.
        /// </summary>
        private void SetRandomEquipment(CharacterIkuseiData characterData)
        {
            characterData.EquipmentInfo = new IkuseiEquipmentList.EquipmenetPart();

            for (int partsIndex = 1; partsIndex < 6; partsIndex ++)
            {
                var randomEquipmentOrNot = UnityEngine.Random.Range(1, 11);
                if (randomEquipmentOrNot > 5)
                {
                    var equipMentBag = MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.Where(i => (int)i.EquipmentType == partsIndex).ToList();
                    if (equipMentBag.Count == 0) continue;
                    
                    var randomEquipIndex = UnityEngine.Random.Range(0, equipMentBag.Count);
                    var equipment = equipMentBag[randomEquipIndex];
                    characterData.EquipmentInfo.SetEquipment(equipment);
                }
            }


        }

        /// <summary>
        /// Looks up the collection from GetCharacterListDictionary with a random int from 0 to
        /// Count - 1.
        /// </summary>
        private CharacterGrothTable.CharacterList GetRandomCharacter()
        {
            var validCharacterList = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary();

            var randomCharaIndex = UnityEngine.Random.Range(0, validCharacterList.Count);

            return validCharacterList[randomCharaIndex];
        }

        /// <summary>
        /// Each addition rewrites the whole equipment file at once.
        /// </summary>
        public void AddEquipment(IkuseiEquipmentList.SimpleEquipment equipment)
        {
            this.EquipmentBag.Add(equipment);
            this.SaveEquipmentData();
        }

        /// <summary>
        /// An element with an ElementBag entry reports that count. Otherwise the element's name is
        /// looked up as a battle equipment, and the count is the number of bag items with that
        /// equipment's m_ID. The result is 0 when neither applies.
        /// </summary>
        public int GetElementCount(int elementID)
        {
            if (this.ElementBag.ContainsKey(elementID))
            {
                return this.ElementBag[elementID];
            }
            else
            {
                var elementName = DataConvertBase<ElementDataManager>.Instance.GetElementByID(elementID).element_Name;
                var equip = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentByName(elementName);
                if (equip != null)
                {
                    var count = this.EquipmentBag.Where(i => i.m_ID == equip.m_ID).Count();
                    return count;
                }
            }

            return 0;
        }

        /// <summary>
        /// Creates the entry on first use, then rewrites the element file.
        /// </summary>
        public void AddElement(int elementID, int addCount)
        {
            if (this.ElementBag.ContainsKey(elementID))
            {
                this.ElementBag[elementID] += addCount;
            }
            else
            {
                this.ElementBag.Add(elementID, addCount);
            }

            this.SaveElementData();
        }
        /// <summary>
        /// An ElementBag entry is reduced, and the entry is dropped when the result is 0 or less: 3
        /// minus 5 removes it instead of storing -2. Without an entry, the element is treated as
        /// equipment, and each pass removes the first bag item whose m_EquipmentName equals the
        /// element name.
        /// </summary>
        public void MinusElement(int elementID, int minusCount)
        {
            if (this.ElementBag.ContainsKey(elementID))
            {
                var countTmp = this.ElementBag[elementID] - minusCount;

                if (countTmp > 0)
				{
                    this.ElementBag[elementID] = countTmp;
                }
                else
				{
                    this.ElementBag.Remove(elementID);
                }

                this.SaveElementData();
            }
            else
            {
                var elementName = DataConvertBase<ElementDataManager>.Instance.GetElementByID(elementID).element_Name;
                var equip       = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentByName(elementName);

                var equipID     = equip.m_ID;
                var equipName   = elementName;

                for (int i = 0; i < minusCount; i ++)
                {
                    this.EquipmentBag.Remove(this.EquipmentBag.Where(e => e.m_EquipmentName == equipName).ElementAt(0));
                }

                this.SaveEquipmentData();
            }
        }

        /// <summary>
        /// The first request creates an all-false record of three flags, which is not saved until
        /// UpdateBattleMissionRecord or SaveMissionRecordData runs. The stored list itself is
        /// returned, so a caller changing it changes the record.
        /// </summary>
        public List<bool> GetBattleMissionRecord(int hierarchyID)
        {
            if (!this.BattleMissionClearRecord.ContainsKey(hierarchyID))
            {
                this.BattleMissionClearRecord.Add(hierarchyID, new List<bool>() { false, false, false });
            }

            return this.BattleMissionClearRecord[hierarchyID];
        }

        /// <summary>
        /// Stores the caller's list and rewrites the whole record file. LoadMissionRecordData reads
        /// exactly flags 1 to 3 after the id, so a record needs at least three values to reload,
        /// and extra values are dropped.
        /// </summary>
        public void UpdateBattleMissionRecord(int hierarchyID, List<bool> newRecord)
        {
            if (!this.BattleMissionClearRecord.ContainsKey(hierarchyID))
            {
                this.BattleMissionClearRecord.Add(hierarchyID, newRecord);
            }
            else
            {
                this.BattleMissionClearRecord[hierarchyID] = newRecord;
            }

            SaveMissionRecordData();
        }

        #region ==== Data SAVE & LOAD ====

        /// <summary>
        /// One line per party ends with ';': the party key, then seven ':'-separated fields per
        /// member (character ID, rarity, and the weapon, head gear, armor, shoes and accessory
        /// IDs). Only these IDs are kept; the rest of each member comes back from its outgame
        /// character file at load time.
        /// </summary>
        public void SavePartyData()
        {
            var saveData = string.Empty;

            foreach (var targetParty in this.PartyCharacterBattleDataDictionary)
            {
                var tmp = ((int)targetParty.Key).ToString();

                foreach (var member in targetParty.Value)
                {
                    tmp += ":" + member.CharacterInfo.m_ID + ":" + (int)member.CharacterInfo.CardRarity;

                    tmp += ":" + member.EquipmentInfo.Weapon.m_ID;
                    tmp += ":" + member.EquipmentInfo.HeadGear.m_ID;
                    tmp += ":" + member.EquipmentInfo.Armor.m_ID;
                    tmp += ":" + member.EquipmentInfo.Shoes.m_ID;
                    tmp += ":" + member.EquipmentInfo.Accessory.m_ID;
                }

                // The trailing ';' leaves an empty last element after Split, which every loader
                // skips by stopping at Length - 1.
                saveData += tmp + ";";
            }

            saveData = DraEncoder.Encrypt(saveData);

            SimpleSaveTextFile.SaveTextFile
            (
                Path.Combine(Application.persistentDataPath, "UserDataFile", "party.data"),
                saveData, false
            );
        }

        /// <summary>
        /// Parties missing from the file keep their current lists, since the dictionary is not
        /// cleared. A line with only a key, such as an empty party, ends the inner loop at once and
        /// sets an empty list.
        /// </summary>
        public void LoadPartyData()
        {
            var loadData = SimpleSaveTextFile.ReadTextFile(Path.Combine(Application.persistentDataPath, "UserDataFile", "party.data"));

            if (loadData == "") return;

            loadData = DraEncoder.Decrypt(loadData);

            var splidedData = loadData.Split(';');

            for (int i = 0; i < splidedData.Length -1; i ++)
            {
                var member = splidedData[i].Split(':');

                var targetParty  = (DraIkuseiEnums.PartyIndex)int.Parse(member[0]);
                var loadPartyMem = new List<CharacterIkuseiData>();

                // j takes the values 1, 8, 15 and 22, so at most four members are read. The second
                // member has its ID at 8, rarity at 9, and equipment IDs at 10 to 14 (j + 1 + k
                // for k = 1 to 5).
                for (var j = 1; j < 29; j += 7)
                {
                    if (j >= member.Length)
                        break;

                    var targetMemDataTmp = new CharacterIkuseiData();

                    targetMemDataTmp.SetIkuseiCharacter(int.Parse(member[j]), (DraIkuseiEnums.CardRarity)int.Parse(member[j + 1]));
                    // The return value is ignored: a character not listed in EndIkuseiChara keeps
                    // the fresh data from SetIkuseiCharacter.
                    targetMemDataTmp.DoLooadAll(false);

                    for (var k = 1; k < 6; k++)
                    {
                        var EquipTmp = new IkuseiEquipmentList.SimpleEquipment((DraIkuseiEnums.EquipmentType)k);
                        var equipID  = int.Parse(member[j + 1 + k]);

                        var masterEquip =  DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentByID(equipID);
                        // Equipment from the party line overrides what the character file loaded;
                        // an ID not found in master data leaves that slot as DoLooadAll left it.
                        if (masterEquip != null)
                        {
                            EquipTmp.Set(masterEquip);
                            targetMemDataTmp.EquipmentInfo.SetEquipment(EquipTmp);
                        }
                    }

                    loadPartyMem.Add(targetMemDataTmp);
                }
                
                SetParty(targetParty, loadPartyMem);
            }
        }

        /// <summary>
        /// The whole bag is rewritten as one "type:id;" pair per item, so duplicate items stay as
        /// separate entries.
        /// </summary>
        public void SaveEquipmentData()
        {
            var saveData = string.Empty;

            foreach (var equip in this.EquipmentBag)
            {
                saveData += string.Format("{0}:{1};", (int)equip.EquipmentType, equip.m_ID);
            }

            saveData = DraEncoder.Encrypt(saveData);

            SimpleSaveTextFile.SaveTextFile
            (
                Path.Combine(Application.persistentDataPath, "UserDataFile", "Equipment.data"),
                saveData, false
            );
        }

        /// <summary>
        /// The bag is emptied before reading, so an empty file leaves no equipment. Each item is
        /// rebuilt from master data by ID, and its type is taken from the file rather than from
        /// master data.
        /// </summary>
        public void LoadEquipmentData()
        {
            this.EquipmentBag.Clear();
            
            var loadData = SimpleSaveTextFile.ReadTextFile(Path.Combine(Application.persistentDataPath, "UserDataFile", "Equipment.data"));

            if (loadData == "") return;

            loadData = DraEncoder.Decrypt(loadData);

            var splidedData = loadData.Split(';');

            for (int i = 0; i < splidedData.Length -1; i ++)
            {
                var equipmentInfo = splidedData[i].Split(':');

                var equipType      = (DraIkuseiEnums.EquipmentType)int.Parse(equipmentInfo[0]);
                var equipID        = int.Parse(equipmentInfo[1]);
                
                var basicEquipInfo = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentByID(equipID);
                var resultEquipInfo = new IkuseiEquipmentList.SimpleEquipment(equipType);
                resultEquipInfo.Set(basicEquipInfo);

                this.EquipmentBag.Add(resultEquipInfo);
            }
        }

        /// <summary>
        /// One "id:count;" pair per entry. The file is rewritten on every AddElement and
        /// MinusElement call.
        /// </summary>
        public void SaveElementData()
        {
            var saveData = string.Empty;

            foreach (var element in this.ElementBag)
            {
                saveData += string.Format("{0}:{1};", element.Key, element.Value);
            }
            
            var path = Path.Combine(Application.persistentDataPath, "UserDataFile", "Element.data");

            saveData = DraEncoder.Encrypt(saveData);
            
            SimpleSaveTextFile.SaveTextFile
            (
                path,
                saveData, false
            );
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key; a file written by SaveElementData holds each id
        /// once.
        /// </summary>
        public void LoadElementData()
        {
            this.ElementBag.Clear();
            
            var loadData = SimpleSaveTextFile.ReadTextFile(Path.Combine(Application.persistentDataPath, "UserDataFile", "Element.data"));

            if (loadData == "") return;

            loadData = DraEncoder.Decrypt(loadData);

            var splidedData = loadData.Split(';');

            for (int i = 0; i < splidedData.Length -1; i ++)
            {
                var equipmentInfo = splidedData[i].Split(':');

                var elementID        = int.Parse(equipmentInfo[0]);
                var count        = int.Parse(equipmentInfo[1]);

                this.ElementBag.Add(elementID, count);
            }
        }
        /// <summary>
        /// bool.ToString writes "True" or "False", which bool.Parse in LoadMissionRecordData reads
        /// back, giving lines such as "5:True:False:False;".
        /// </summary>
        public void SaveMissionRecordData()
        {
            var saveData = string.Empty;

            foreach (var mission in this.BattleMissionClearRecord)
            {
                var tmpID = mission.Key.ToString();
                foreach (var record in mission.Value)
                {
                    tmpID += ":" + record.ToString();
                }

                saveData += tmpID + ";";
            }

            var path = Path.Combine(Application.persistentDataPath, "UserDataFile", "MissionRecord.data");
            
            saveData = DraEncoder.Encrypt(saveData);
            
            SimpleSaveTextFile.SaveTextFile
            (
                path,
                saveData, false
            );
        }

        /// <summary>
        /// The dictionary is emptied first, so an empty file clears all records. Each line must
        /// hold an id and three flags.
        /// </summary>
        public void LoadMissionRecordData()
        {
            this.BattleMissionClearRecord.Clear();
            
            var loadData = SimpleSaveTextFile.ReadTextFile(Path.Combine(Application.persistentDataPath, "UserDataFile", "MissionRecord.data"));

            if (loadData == "") return;
            loadData = DraEncoder.Decrypt(loadData);

            var splidedData = loadData.Split(';');

            for (int i = 0; i < splidedData.Length -1; i ++)
            {
                var recordInfo = splidedData[i].Split(':');

                var nodeID        = int.Parse(recordInfo[0]);
                var clearRecord   = new List<bool>() { bool.Parse(recordInfo[1]), bool.Parse(recordInfo[2]), bool.Parse(recordInfo[3]) };

                this.BattleMissionClearRecord.Add(nodeID, clearRecord);
            }
        }

        /// <summary>
        /// None of the four loaders reads another loader's collection; LoadPartyData takes
        /// equipment from master data by ID, not from EquipmentBag.
        /// </summary>
        public void LoadAllData()
        {
            this.LoadElementData();
            this.LoadEquipmentData();
            this.LoadMissionRecordData();
            this.LoadPartyData();
        }

        #endregion
    }

    /// <summary>
    /// Wraps the list in a public array field so JsonUtility writes it as one object, and
    /// JsonUtility.FromJson&lt;SaveCombie&gt; in DoLooadAll reads it back.
    /// </summary>
    public class SaveCombie
    {
        public string[] SaveDatas;

        public string SetToJson(List<string> saveData)
        {
            this.SaveDatas = saveData.ToArray();

            return JsonUtility.ToJson(this);
        }
    }
}

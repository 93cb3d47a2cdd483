/*
 * Encodes and decodes a status-menu state as a protocol buffer message with 21 fields. These are
 * two enum modes, three flags, five integer ids, nested RpgUIItemBag and RpgUiEquipment messages
 * (fields 4 and 5), five repeated lists, and four UnicodeString messages. ParseFrom creates an
 * instance and hands the input to MergeFrom, which dispatches on each decoded tag. WriteTo writes
 * fields 1 to 21 in ascending order, and CalcSerializedSize sums the bytes WriteTo would emit.
 * Adding or renumbering a field means changing the MergeFrom case and the matching branches in
 * WriteTo and CalcSerializedSize together.
 */
using Google.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;
using pb = global::Google.ProtocolBuffers;

namespace Msg {
  public sealed class RpgBaseCampStatusMenuUi : Message {
    /// <summary>
    /// One shared instance created once by the constructor alone; Finish is not run on it.
    /// </summary>
    private static readonly RpgBaseCampStatusMenuUi defaultInstance = new RpgBaseCampStatusMenuUi();
    public static RpgBaseCampStatusMenuUi DefaultInstance {
        get { return defaultInstance; }
    }
    public static class Types {
      /// <summary>
      /// The numeric values are what WriteEnum puts on the wire, so renumbering members changes the
      /// meaning of already encoded data. StateNone (0) is the value WriteTo leaves out.
      /// </summary>
      public enum Mode {
        StateNone = 0,
        StateLoad = 1,
        StateFadeIn = 2,
        StateTopIn = 3,
        StateTopBack = 4,
        StateTopWait = 5,
        StateTopOut = 6,
        StateFadeOut = 7,
        StateFadeOutSelect = 8,
        StateSkillEquipWait = 9,
        StateEquipInit = 10,
        StateEquip = 11,
        StateSkillInit = 12,
        StateSkill = 13,
        StateSkillNotCp = 14,
        StateSelectInit = 15,
        StateSelectFIn = 16,
        StateSelectIn = 17,
        StateSelectWait = 18,
        StateSelectWaitChara = 19,
        StateSelectOut = 20,
        StateSelectFOut = 21,
        StateSelectMsg = 22,
        StateSelectStatInit = 23,
        StateSelectStatIn = 24,
        StateSelectStatWait = 25,
        StateSelectStatOut = 26,
        StateSelectSkillEquipWait = 27,
        StateSelectEquipInit = 28,
        StateSelectEquip = 29,
        StateExitDungeonSelYnInit = 30,
        StateExitDungeonSelYn = 31,
        StateExit = 32,
        StateExitDungeon = 33,
        StateMax = 34
      }

      public enum Flash {
        EFlashNone = 0,
        EFlashCharaSelectList = 1,
        EFlashCharaSelectListItem = 2,
        EFlashEquipmentSelectInfoList = 3,
        EFlashEquipmentSelectInfoListItem = 4,
        EFlashItemSelectInfoList = 5,
        EFlashItemSelectInfoListItem = 6,
        EFlashItemCreationSelectInfoList = 7,
        EFlashItemCreationSelectInfoListItem = 8,
        EFlashDialog = 9,
        EFlashDialogItem = 10
      }

      /// <summary>
      /// Carried by the Skill field as field 2. StateSkillNone (0) is never written, so an absent
      /// field decodes to it on a fresh instance.
      /// </summary>
      public enum Skill {
        StateSkillNone = 0,
        StateSkillHealInit = 1,
        StateSkillHealWait = 2,
        StateSkillHealSelect = 3,
        StateSkillHealFail = 4,
        StateSkillHealSuc = 5,
        StateSkillHealAllInit = 6,
        StateSkillHealAllWait = 7,
        StateSkillHealAllSelect = 8,
        StateSkillHealAllFail = 9,
        StateSkillHealAllSuc = 10,
        StateSkillReviveInit = 11,
        StateSkillReviveWait = 12,
        StateSkillReviveSelect = 13,
        StateSkillReviveFail = 14,
        StateSkillReviveSuc = 15,
        StateSkillReviveAllInit = 16,
        StateSkillReviveAllWait = 17,
        StateSkillReviveAllSelect = 18,
        StateSkillReviveAllFail = 19,
        StateSkillReviveAllSuc = 20,
        StateSkillNoEncountInit = 21,
        StateSkillNoEncountMsg = 22,
        StateSkillNoEncountUseMsg = 23,
        StateSkillMax = 24
      }

    }
    #region Static Methods
    /// <summary>
    /// Runs Finish on the new object, which CreateEmpty skips. Finish is empty here, so both
    /// currently give the same state.
    /// </summary>
    public static RpgBaseCampStatusMenuUi CreateInstance() {
        RpgBaseCampStatusMenuUi a = new RpgBaseCampStatusMenuUi();
        a.Finish();
        return a;
    }
    public static RpgBaseCampStatusMenuUi CreateEmpty() {
        return new RpgBaseCampStatusMenuUi();
    }
    
    /// <summary>
    /// Each overload merges into a fresh instance, so absent fields keep their initial values. The
    /// byte[] and Stream MergeFrom overloads come from the Message base class.
    /// </summary>
    public static RpgBaseCampStatusMenuUi ParseFrom(byte[] data) {
        RpgBaseCampStatusMenuUi a = CreateInstance();
        a.MergeFrom(data);
        return a;
    }

    public static RpgBaseCampStatusMenuUi ParseFrom(Stream input) {
        RpgBaseCampStatusMenuUi a = CreateInstance();
        a.MergeFrom(input);
        return a;
    }

    public static RpgBaseCampStatusMenuUi ParseFrom(CodedInputStream input) {
        RpgBaseCampStatusMenuUi a = CreateInstance();
        a.MergeFrom(input);
        return a;
    }
    #endregion

    /// <summary>
    /// This field has the same name as its type, so the code writes this.RpgUIItemBag to make clear
    /// it means the field.
    /// </summary>
    public RpgUIItemBag RpgUIItemBag = new RpgUIItemBag();
    public RpgUiEquipment RpgUIEquipment = new RpgUiEquipment();
    /// <summary>
    /// Repeated fields 6 to 10. Each starts as an empty list, and MergeFrom reads decoded elements
    /// into the existing list.
    /// </summary>
    public List<FlashAnim> FlashAnim = new List<FlashAnim>();
    public List<FlashAnim> DialogFlashAnim = new List<FlashAnim>();
    public List<CharaSelectInfo> CharaPackageV3 = new List<CharaSelectInfo>();
    public List<CharaSelectInfo> CharaPackage_1 = new List<CharaSelectInfo>();
    public List<CharaSelectInfo> CharaPackage_2 = new List<CharaSelectInfo>();
    /// <summary>
    /// The dialog texts (fields 16 and 19 to 21) are nested messages that MergeFrom reads in place,
    /// so they need these initial instances.
    /// </summary>
    public UnicodeString DialogDescription = new UnicodeString();
    public UnicodeString DialogItembagConfirm = new UnicodeString();
    public UnicodeString DialogItembagYes = new UnicodeString();
    public UnicodeString DialogItembagNo = new UnicodeString();
    /// <summary>
    /// Scalars start at 0, false or the zero enum member, which are exactly the values WriteTo
    /// leaves out.
    /// </summary>
    public RpgBaseCampStatusMenuUi.Types.Mode Mode;
    public RpgBaseCampStatusMenuUi.Types.Skill Skill;
    public bool SkillEquimentEnable;
    public bool CharaSelectHasCharaPackage_1;
    public bool CharaSelectHasCharaPackage_2;
    public int CharaSelectSelectId;
    public int EquipSelectSelectId;
    public int ItembagSelectSelectId;
    public int DialogItembagItemId;
    public int DialogItembagItemkind;

    public override void Init() {
    }
    public override void Finish() {
    }

    public override void MergeFrom(CodedInputStream input) {
      // Tags are the field number shifted left by three, ORed with the wire type. 8, 16 and 24 are
      // fields 1 to 3 as varints, and 34 is field 4 length-delimited (4 << 3 | 2). From 130 (16 <<
      // 3 | 2) onward the encoded tag takes two bytes, but ReadTag yields the decoded number, so
      // the switch compares plain values.
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
          // A zero tag can encode no field, so the input is rejected with an exception.
          case 0: {
            throw InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            // An end-group tag closes this message when it is embedded as a group, so reading
            // returns. Other unrecognised tags have their value skipped and are ignored.
            if (WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum(ref Mode);
            break;
          }
          case 16: {
            input.ReadEnum(ref Skill);
            break;
          }
          case 24: {
            input.ReadBool(ref SkillEquimentEnable);
            break;
          }
          case 34: {
            // Merges into the existing nested RpgUIItemBag instead of replacing it. Field 5 below
            // does the same for the equipment message.
            input.ReadMessage(this.RpgUIItemBag);
            break;
          }
          case 42: {
            input.ReadMessage(RpgUIEquipment);
            break;
          }
          case 50: {
            // The public list can be nulled from outside, so it is recreated before elements are
            // read into it.
            if (this.FlashAnim == null) {
              this.FlashAnim = new List<FlashAnim>();
            }
            // Msg.FlashAnim names the type. Inside this class a bare FlashAnim resolves to the
            // List field of that name, which has no CreateInstance.
            input.ReadMessageArray<FlashAnim>(tag, this.FlashAnim, Msg.FlashAnim.CreateInstance);
            break;
          }
          case 58: {
            if (DialogFlashAnim == null) {
              DialogFlashAnim = new List<FlashAnim>();
            }
            input.ReadMessageArray<FlashAnim>(tag, DialogFlashAnim, Msg.FlashAnim.CreateInstance);
            break;
          }
          case 66: {
            if (CharaPackageV3 == null) {
              CharaPackageV3 = new List<CharaSelectInfo>();
            }
            input.ReadMessageArray<CharaSelectInfo>(tag, CharaPackageV3, CharaSelectInfo.CreateInstance);
            break;
          }
          case 74: {
            if (CharaPackage_1 == null) {
              CharaPackage_1 = new List<CharaSelectInfo>();
            }
            input.ReadMessageArray<CharaSelectInfo>(tag, CharaPackage_1, CharaSelectInfo.CreateInstance);
            break;
          }
          case 82: {
            if (CharaPackage_2 == null) {
              CharaPackage_2 = new List<CharaSelectInfo>();
            }
            input.ReadMessageArray<CharaSelectInfo>(tag, CharaPackage_2, CharaSelectInfo.CreateInstance);
            break;
          }
          case 88: {
            // Tags 88 and 96 are fields 11 and 12 as varints; a nonzero varint decodes as true.
            input.ReadBool(ref CharaSelectHasCharaPackage_1);
            break;
          }
          case 96: {
            input.ReadBool(ref CharaSelectHasCharaPackage_2);
            break;
          }
          case 104: {
            input.ReadInt32(ref CharaSelectSelectId);
            break;
          }
          case 112: {
            input.ReadInt32(ref EquipSelectSelectId);
            break;
          }
          case 120: {
            input.ReadInt32(ref ItembagSelectSelectId);
            break;
          }
          case 130: {
            // Tag 130 is field 16, length-delimited, and the first field here whose tag needs two
            // bytes on the wire.
            input.ReadMessage(DialogDescription);
            break;
          }
          case 136: {
            // Tags 136 and 144 are fields 17 and 18 as varints.
            input.ReadInt32(ref DialogItembagItemId);
            break;
          }
          case 144: {
            input.ReadInt32(ref DialogItembagItemkind);
            break;
          }
          case 154: {
            input.ReadMessage(DialogItembagConfirm);
            break;
          }
          case 162: {
            input.ReadMessage(DialogItembagYes);
            break;
          }
          case 170: {
            input.ReadMessage(DialogItembagNo);
            break;
          }
        }
      }
      
      
    }
    
    public override void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in ascending number order, skipping enum, bool and int values equal to
      // their defaults.
      if (Mode != Types.Mode.StateNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (Skill != Types.Skill.StateSkillNone) {
        output.WriteEnum(2, (int) Skill, Skill);
      }
      if (SkillEquimentEnable != false) {
        output.WriteBool(3, SkillEquimentEnable);
      }
      // A non-null nested message is written even when all its own fields are default. An empty
      // one still costs at least a tag byte and a zero length byte.
      if (this.RpgUIItemBag != null) {
        output.WriteMessage(4, this.RpgUIItemBag);
      }
      if (RpgUIEquipment != null) {
        output.WriteMessage(5, RpgUIEquipment);
      }
      if (this.FlashAnim != null) {
        output.WriteMessageArray(6, this.FlashAnim);
      }
      if (DialogFlashAnim != null) {
        output.WriteMessageArray(7, DialogFlashAnim);
      }
      if (CharaPackageV3 != null) {
        output.WriteMessageArray(8, CharaPackageV3);
      }
      if (CharaPackage_1 != null) {
        output.WriteMessageArray(9, CharaPackage_1);
      }
      if (CharaPackage_2 != null) {
        output.WriteMessageArray(10, CharaPackage_2);
      }
      if (CharaSelectHasCharaPackage_1 != false) {
        output.WriteBool(11, CharaSelectHasCharaPackage_1);
      }
      if (CharaSelectHasCharaPackage_2 != false) {
        output.WriteBool(12, CharaSelectHasCharaPackage_2);
      }
      if (CharaSelectSelectId != 0) {
        output.WriteInt32(13, CharaSelectSelectId);
      }
      if (EquipSelectSelectId != 0) {
        output.WriteInt32(14, EquipSelectSelectId);
      }
      if (ItembagSelectSelectId != 0) {
        output.WriteInt32(15, ItembagSelectSelectId);
      }
      // Fields 16 and up carry two-byte tags; the size calculation accounts for this through its
      // Compute calls.
      if (DialogDescription != null) {
        output.WriteMessage(16, DialogDescription);
      }
      if (DialogItembagItemId != 0) {
        output.WriteInt32(17, DialogItembagItemId);
      }
      if (DialogItembagItemkind != 0) {
        output.WriteInt32(18, DialogItembagItemkind);
      }
      if (DialogItembagConfirm != null) {
        output.WriteMessage(19, DialogItembagConfirm);
      }
      if (DialogItembagYes != null) {
        output.WriteMessage(20, DialogItembagYes);
      }
      if (DialogItembagNo != null) {
        output.WriteMessage(21, DialogItembagNo);
      }
    }

    public override int SerializedSize {
        get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Must mirror every condition in WriteTo so the predicted size matches the bytes written.
    /// Example: Mode = StateSelectWait (18) adds 1 tag byte plus 1 value byte, 2 in total.
    /// DialogItembagItemId = 200 adds a 2-byte tag (136) plus a 2-byte varint, 4 in total.
    /// </summary>
    private int CalcSerializedSize() {
      int n = 0;
      if (Mode != Types.Mode.StateNone) {
        n += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (Skill != Types.Skill.StateSkillNone) {
        n += pb::CodedOutputStream.ComputeEnumSize(2, (int) Skill);
      }
      // A true bool costs 2 bytes, one for the tag and one for the value; false costs nothing.
      if (SkillEquimentEnable != false) {
        n += pb::CodedOutputStream.ComputeBoolSize(3, SkillEquimentEnable);
      }
      if (this.RpgUIItemBag != null) {
        n += pb::CodedOutputStream.ComputeMessageSize(4, this.RpgUIItemBag);
      }
      if (RpgUIEquipment != null) {
        n += pb::CodedOutputStream.ComputeMessageSize(5, RpgUIEquipment);
      }
      if (this.FlashAnim != null) {
        // Each element is sized with its own tag and length prefix, so an empty list adds 0 and
        // three elements add three prefixes.
        foreach (FlashAnim element in this.FlashAnim) {
          n += pb::CodedOutputStream.ComputeMessageSize(6, element);
        }
      }
      if (DialogFlashAnim != null) {
        foreach (FlashAnim element in DialogFlashAnim) {
          n += pb::CodedOutputStream.ComputeMessageSize(7, element);
        }
      }
      if (CharaPackageV3 != null) {
        foreach (CharaSelectInfo element in CharaPackageV3) {
          n += pb::CodedOutputStream.ComputeMessageSize(8, element);
        }
      }
      if (CharaPackage_1 != null) {
        foreach (CharaSelectInfo element in CharaPackage_1) {
          n += pb::CodedOutputStream.ComputeMessageSize(9, element);
        }
      }
      if (CharaPackage_2 != null) {
        foreach (CharaSelectInfo element in CharaPackage_2) {
          n += pb::CodedOutputStream.ComputeMessageSize(10, element);
        }
      }
      // Fields 11 and 12 still have one-byte tags, because 12 << 3 is 96, below 128.
      if (CharaSelectHasCharaPackage_1 != false) {
        n += pb::CodedOutputStream.ComputeBoolSize(11, CharaSelectHasCharaPackage_1);
      }
      if (CharaSelectHasCharaPackage_2 != false) {
        n += pb::CodedOutputStream.ComputeBoolSize(12, CharaSelectHasCharaPackage_2);
      }
      if (CharaSelectSelectId != 0) {
        n += pb::CodedOutputStream.ComputeInt32Size(13, CharaSelectSelectId);
      }
      if (EquipSelectSelectId != 0) {
        n += pb::CodedOutputStream.ComputeInt32Size(14, EquipSelectSelectId);
      }
      if (ItembagSelectSelectId != 0) {
        n += pb::CodedOutputStream.ComputeInt32Size(15, ItembagSelectSelectId);
      }
      if (DialogDescription != null) {
        n += pb::CodedOutputStream.ComputeMessageSize(16, DialogDescription);
      }
      if (DialogItembagItemId != 0) {
        n += pb::CodedOutputStream.ComputeInt32Size(17, DialogItembagItemId);
      }
      if (DialogItembagItemkind != 0) {
        n += pb::CodedOutputStream.ComputeInt32Size(18, DialogItembagItemkind);
      }
      if (DialogItembagConfirm != null) {
        n += pb::CodedOutputStream.ComputeMessageSize(19, DialogItembagConfirm);
      }
      if (DialogItembagYes != null) {
        n += pb::CodedOutputStream.ComputeMessageSize(20, DialogItembagYes);
      }
      if (DialogItembagNo != null) {
        n += pb::CodedOutputStream.ComputeMessageSize(21, DialogItembagNo);
      }
      return n;
    }

	}
}

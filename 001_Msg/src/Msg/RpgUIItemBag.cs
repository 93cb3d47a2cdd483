/*
 * Encodes and decodes an item-bag state message with four fields: a mode enum, a selected item
 * kind, an emptiness flag and a nested CurrentItemSelectInfoPackage. ParseFrom builds an instance
 * with CreateInstance and merges the input into it through MergeFrom. WriteTo and
 * CalcSerializedSize apply the same skip-if-default rules, so the predicted size matches the
 * written bytes. RpgBaseCampStatusMenuUi embeds this message as its field 4.
 */
using Google.ProtocolBuffers;
using System.IO;
using pb = global::Google.ProtocolBuffers;

namespace Msg {
  public sealed class RpgUIItemBag : Message {
    private static readonly RpgUIItemBag defaultInstance = new RpgUIItemBag();
    public static RpgUIItemBag DefaultInstance {
        get { return defaultInstance; }
    }
    public static class Types {
      public enum Mode {
        None = 0,
        WaitLoad = 1,
        Closed = 2,
        ProcessFirstIn = 3,
        Process = 4,
        Decide = 5,
        ClosedDialog = 6
      }

    }
    #region Static Methods
    /// <summary>
    /// Runs Finish on the new object, unlike CreateEmpty. Finish is empty here, so the two give the
    /// same state.
    /// </summary>
    public static RpgUIItemBag CreateInstance() {
        RpgUIItemBag a = new RpgUIItemBag();
        a.Finish();
        return a;
    }
    public static RpgUIItemBag CreateEmpty() {
        return new RpgUIItemBag();
    }
    
    public static RpgUIItemBag ParseFrom(byte[] data) {
        RpgUIItemBag a = CreateInstance();
        a.MergeFrom(data);
        return a;
    }

    public static RpgUIItemBag ParseFrom(Stream input) {
        RpgUIItemBag a = CreateInstance();
        a.MergeFrom(input);
        return a;
    }

    public static RpgUIItemBag ParseFrom(CodedInputStream input) {
        RpgUIItemBag a = CreateInstance();
        a.MergeFrom(input);
        return a;
    }
    #endregion

    /// <summary>
    /// Created up front because MergeFrom reads the nested message into this existing object.
    /// </summary>
    public CurrentItemSelectInfoPackage CurrentItemPackage = new CurrentItemSelectInfoPackage();
    public RpgUIItemBag.Types.Mode Mode;
    public int CurrentSelectItemKind;
    public bool IsEmpty;

    public override void Init() {
    }
    public override void Finish() {
    }

    public override void MergeFrom(CodedInputStream input) {
      uint tag = 0;
      // Tags 8, 16 and 24 are fields 1 to 3 as varints, and 34 is field 4 length-delimited (4 << 3
      // | 2). A zero tag throws.
      while (input.ReadTag(ref tag)) {
        switch(tag) {
          case 0: {
            throw InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            // An end-group tag ends this message when it is embedded as a group; other unknown
            // tags are skipped.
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
            input.ReadInt32(ref CurrentSelectItemKind);
            break;
          }
          case 24: {
            input.ReadBool(ref IsEmpty);
            break;
          }
          case 34: {
            input.ReadMessage(CurrentItemPackage);
            break;
          }
        }
      }
      
      
    }
    
    public override void WriteTo(pb::CodedOutputStream output) {
      // Default values are not written. IsEmpty = false therefore produces no bytes, and on decode
      // it is the same as an absent field.
      if (Mode != Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (CurrentSelectItemKind != 0) {
        output.WriteInt32(2, CurrentSelectItemKind);
      }
      if (IsEmpty != false) {
        output.WriteBool(3, IsEmpty);
      }
      if (CurrentItemPackage != null) {
        output.WriteMessage(4, CurrentItemPackage);
      }
    }

    public override int SerializedSize {
        get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Must apply the same conditions as WriteTo. Example: Mode = Decide (5) and IsEmpty = true
    /// each add 2 bytes, so 4 in total, plus whatever the nested package contributes.
    /// </summary>
    private int CalcSerializedSize() {
      int n = 0;
      if (Mode != Types.Mode.None) {
        n += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (CurrentSelectItemKind != 0) {
        n += pb::CodedOutputStream.ComputeInt32Size(2, CurrentSelectItemKind);
      }
      if (IsEmpty != false) {
        n += pb::CodedOutputStream.ComputeBoolSize(3, IsEmpty);
      }
      if (CurrentItemPackage != null) {
        n += pb::CodedOutputStream.ComputeMessageSize(4, CurrentItemPackage);
      }
      return n;
    }

	}
}

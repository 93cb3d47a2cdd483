/*
 * Holds a UI mode, three selection counters, a list of item packages and a current item package,
 * and converts them to and from the protocol buffer wire format. ParseFrom makes an instance with
 * CreateInstance and merges the encoded input into it through MergeFrom, which dispatches on each
 * tag. WriteTo emits fields 1 to 6 in ascending order. CalcSerializedSize predicts how many bytes
 * WriteTo will produce. Field numbers and the skip-if-default rules must match across MergeFrom,
 * WriteTo and CalcSerializedSize, or encoded data no longer round-trips.
 */
using Google.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;
using pb = global::Google.ProtocolBuffers;

namespace Msg {
  public sealed class RpgUiEquipment : Message {
    /// <summary>
    /// One shared instance, built by the constructor alone, so Finish is never run on it.
    /// </summary>
    private static readonly RpgUiEquipment defaultInstance = new RpgUiEquipment();
    public static RpgUiEquipment DefaultInstance {
        get { return defaultInstance; }
    }
    public static class Types {
      public enum Mode {
        None = 0,
        WaitLoad = 1,
        Closed = 2,
        WaitLoadIcon = 3,
        Process = 4,
        Question = 5
      }

    }
    #region Static Methods
    /// <summary>
    /// Unlike CreateEmpty, this runs Finish on the new object. Finish is empty here, so both
    /// factories currently give the same state.
    /// </summary>
    public static RpgUiEquipment CreateInstance() {
        RpgUiEquipment a = new RpgUiEquipment();
        a.Finish();
        return a;
    }
    public static RpgUiEquipment CreateEmpty() {
        return new RpgUiEquipment();
    }
    
    /// <summary>
    /// Each overload merges into a fresh instance, so fields absent from the input keep their
    /// initial values: zero, None, or the empty objects from the field initializers. The byte[] and
    /// Stream MergeFrom overloads come from the Message base class.
    /// </summary>
    public static RpgUiEquipment ParseFrom(byte[] data) {
        RpgUiEquipment a = CreateInstance();
        a.MergeFrom(data);
        return a;
    }

    public static RpgUiEquipment ParseFrom(Stream input) {
        RpgUiEquipment a = CreateInstance();
        a.MergeFrom(input);
        return a;
    }

    public static RpgUiEquipment ParseFrom(CodedInputStream input) {
        RpgUiEquipment a = CreateInstance();
        a.MergeFrom(input);
        return a;
    }
    #endregion

    /// <summary>
    /// Nested message and list fields start non-null because MergeFrom reads into the existing
    /// objects rather than assigning new ones.
    /// </summary>
    public List<ItemSelectInfoPackage> ItemPackage = new List<ItemSelectInfoPackage>();
    public CurrentItemSelectInfoPackage CurrentItemPackage = new CurrentItemSelectInfoPackage();
    public RpgUiEquipment.Types.Mode Mode;
    public int CurrentSelectItemKind;
    public int CurrentSelectCharaId;
    public int CurrentSelectCount;

    public override void Init() {
    }
    public override void Finish() {
    }

    public override void MergeFrom(CodedInputStream input) {
      // A tag is the field number shifted left by three, ORed with the wire type. For example, 8
      // is field 1 as a varint, 18 is field 2 length-delimited (2 << 3 | 2), and 50 is field 6
      // length-delimited.
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
          // A zero tag can encode no field, so the input is rejected with an exception.
          case 0: {
            throw InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            // An end-group tag ends this message when it is embedded as a group, so reading stops
            // there. Any other unrecognised tag has its value skipped and is otherwise ignored.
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
          case 18: {
            // The public list can be set to null from outside, so it is recreated before elements
            // are read into it.
            if (ItemPackage == null) {
              ItemPackage = new List<ItemSelectInfoPackage>();
            }
            input.ReadMessageArray<ItemSelectInfoPackage>(tag, ItemPackage, ItemSelectInfoPackage.CreateInstance);
            break;
          }
          case 24: {
            input.ReadInt32(ref CurrentSelectItemKind);
            break;
          }
          case 32: {
            input.ReadInt32(ref CurrentSelectCharaId);
            break;
          }
          case 40: {
            input.ReadInt32(ref CurrentSelectCount);
            break;
          }
          case 50: {
            // Merges the encoded bytes into the existing CurrentItemPackage object instead of
            // replacing it.
            input.ReadMessage(CurrentItemPackage);
            break;
          }
        }
      }
      
      
    }
    
    public override void WriteTo(pb::CodedOutputStream output) {
      // Scalars equal to their default (None or 0) are not written at all. A reader that starts
      // from a fresh instance gets the same default back.
      if (Mode != Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (ItemPackage != null) {
        output.WriteMessageArray(2, ItemPackage);
      }
      if (CurrentSelectItemKind != 0) {
        output.WriteInt32(3, CurrentSelectItemKind);
      }
      if (CurrentSelectCharaId != 0) {
        output.WriteInt32(4, CurrentSelectCharaId);
      }
      if (CurrentSelectCount != 0) {
        output.WriteInt32(5, CurrentSelectCount);
      }
      if (CurrentItemPackage != null) {
        output.WriteMessage(6, CurrentItemPackage);
      }
    }

    /// <summary>
    /// Recomputed on every read; nothing is cached, so the result always reflects the current field
    /// values.
    /// </summary>
    public override int SerializedSize {
        get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Must test exactly the conditions WriteTo uses. Example: CurrentSelectCount = 300 adds 1 tag
    /// byte plus 2 varint bytes, 3 in total, while 0 adds nothing.
    /// </summary>
    private int CalcSerializedSize() {
      int n = 0;
      if (Mode != Types.Mode.None) {
        n += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (ItemPackage != null) {
        // Each element is counted with its own tag and length prefix, so an empty list adds 0.
        foreach (ItemSelectInfoPackage element in ItemPackage) {
          n += pb::CodedOutputStream.ComputeMessageSize(2, element);
        }
      }
      if (CurrentSelectItemKind != 0) {
        n += pb::CodedOutputStream.ComputeInt32Size(3, CurrentSelectItemKind);
      }
      if (CurrentSelectCharaId != 0) {
        n += pb::CodedOutputStream.ComputeInt32Size(4, CurrentSelectCharaId);
      }
      if (CurrentSelectCount != 0) {
        n += pb::CodedOutputStream.ComputeInt32Size(5, CurrentSelectCount);
      }
      if (CurrentItemPackage != null) {
        n += pb::CodedOutputStream.ComputeMessageSize(6, CurrentItemPackage);
      }
      return n;
    }

	}
}

/*
 * Encodes an in-game progress UI state as protobuf fields: Mode as field 1, the IsOneWay flag as
 * field 2 and a DrsVector2 PlayerPos as field 3. MergeFrom maps tags 8, 16 and 26 to those fields
 * and skips the rest. WriteTo omits Mode when it is None and IsOneWay when it is false, and
 * CalcSerializedSize applies the same tests to give the exact length.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
public sealed class SuccessInGameProgressUi : pb::Message {
  public static class Types {
    /// <summary>
    /// Each member has an explicit number and only that number is sent, so Mode Done goes out as
    /// varint 3.
    /// </summary>
    public enum Mode {
      None = 0,
      Process = 1, // 進行中
      WaitDecide = 2, // 進行待ち
      Done = 3, // 完了
      CourseView = 4,
    }

  }
  #region Fields
  public SuccessInGameProgressUi.Types.Mode Mode;
  public bool IsOneWay;
  public DrsVector2 PlayerPos = new DrsVector2();
  #endregion

  #region Singleton
  public SuccessInGameProgressUi() {
  }

  public static SuccessInGameProgressUi CreateInstance() {
    SuccessInGameProgressUi instance = new SuccessInGameProgressUi();
    instance.Finish();
    return instance;
  }

  public static SuccessInGameProgressUi CreateEmpty() {
    return new SuccessInGameProgressUi();
  }

  public static SuccessInGameProgressUi DefaultInstance {
    get { return defaultInstance; }
  }
  private static readonly SuccessInGameProgressUi defaultInstance = new SuccessInGameProgressUi();
  #endregion

  #region Initialpb
  public override void Init() {
  }

  public override void Finish() {
  }
  #endregion
  #region Utility methods
  public static SuccessInGameProgressUi ParseFrom(byte[] data) {
    SuccessInGameProgressUi instance = CreateInstance();
    instance.MergeFrom(data);
    return instance;
  }

  public static SuccessInGameProgressUi ParseFrom(global::System.IO.Stream input) {
    SuccessInGameProgressUi instance = CreateInstance();
    instance.MergeFrom(input);
    return instance;
  }

  public static SuccessInGameProgressUi ParseFrom(pb::CodedInputStream input) {
    SuccessInGameProgressUi instance = CreateInstance();
    instance.MergeFrom(input);
    return instance;
  }
  #endregion

  #region Merge from methods
  public override void MergeFrom(pb::CodedInputStream input) {
    uint tag = 0;
    // Tag 16 is field 2 with wire type 0. Tag 26 is field 3 with wire type 2, the length-delimited
    // form used for nested messages.
    while (input.ReadTag(ref tag)) {
      switch (tag) {
        case 0: {
          throw pb::InvalidProtocolBufferException.InvalidTag();
        }
        default: {
          if (pb::WireFormat.IsEndGroupTag(tag)) {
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
          input.ReadBool(ref IsOneWay);
          break;
        }
        case 26: {
          input.ReadMessage(PlayerPos);
          break;
        }
      }
    }
  }
  #endregion

  #region Serialize
  public override void WriteTo(pb::CodedOutputStream output) {
    if ((Mode) != SuccessInGameProgressUi.Types.Mode.None) {
      output.WriteEnum(1, (int) Mode, Mode);
    }
    // False is the default and is omitted, so only true puts field 2 on the wire, as tag 16
    // followed by byte 1.
    if (IsOneWay != false) {
      output.WriteBool(2, IsOneWay);
    }
    if (PlayerPos != null) {
      output.WriteMessage(3, PlayerPos);
    }
  }

  public override int SerializedSize {
    get { return CalcSerializedSize(); }
  }

  private int CalcSerializedSize() {
    int size = 0;
    // With Mode Process, IsOneWay true and a PlayerPos body of 4 bytes, the size is 2 + 2 + (1 + 1
    // + 4) = 10 bytes.
    if ((Mode) != SuccessInGameProgressUi.Types.Mode.None) {
      size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
    }
    if (IsOneWay != false) {
      size += pb::CodedOutputStream.ComputeBoolSize(2, IsOneWay);
    }
    if (PlayerPos != null) {
      size += pb::CodedOutputStream.ComputeMessageSize(3, PlayerPos);
    }
    return size;
  }
  #endregion

}
}

#endregion Designer generated code

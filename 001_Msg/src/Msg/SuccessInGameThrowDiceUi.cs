/*
 * Encodes a dice-throw UI Mode as protobuf field 1 and decodes it again. ParseFrom builds a fresh
 * instance and hands it to MergeFrom, which stores tag 8 in Mode and skips any other field.
 * WriteTo and CalcSerializedSize both skip Mode when it is None.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
public sealed class SuccessInGameThrowDiceUi : pb::Message {
  public static class Types {
    /// <summary>
    /// Values run from 0 to 6, all within one varint byte, so a set Mode costs exactly 2 bytes.
    /// </summary>
    public enum Mode {
      None = 0,
      Process = 1, // 進行中
      Decided = 2, // 決定
      Cancel = 3, // キャンセル
      KakeraProcess = 4, // カケラ使用の進行中
      KakeraDecided = 5, // カケラ使用の決定
      KakeraCancel = 6, // カケラ使用のキャンセル
    }

  }
  #region Fields
  public SuccessInGameThrowDiceUi.Types.Mode Mode;
  #endregion

  #region Singleton
  public SuccessInGameThrowDiceUi() {
  }

  public static SuccessInGameThrowDiceUi CreateInstance() {
    SuccessInGameThrowDiceUi instance = new SuccessInGameThrowDiceUi();
    instance.Finish();
    return instance;
  }

  public static SuccessInGameThrowDiceUi CreateEmpty() {
    return new SuccessInGameThrowDiceUi();
  }

  public static SuccessInGameThrowDiceUi DefaultInstance {
    get { return defaultInstance; }
  }
  /// <summary>
  /// Callers receive this same object each time, so assigning its Mode changes it for all of them.
  /// </summary>
  private static readonly SuccessInGameThrowDiceUi defaultInstance = new SuccessInGameThrowDiceUi();
  #endregion

  #region Initialpb
  public override void Init() {
  }

  public override void Finish() {
  }
  #endregion
  #region Utility methods
  public static SuccessInGameThrowDiceUi ParseFrom(byte[] data) {
    SuccessInGameThrowDiceUi instance = CreateInstance();
    instance.MergeFrom(data);
    return instance;
  }

  public static SuccessInGameThrowDiceUi ParseFrom(global::System.IO.Stream input) {
    SuccessInGameThrowDiceUi instance = CreateInstance();
    instance.MergeFrom(input);
    return instance;
  }

  public static SuccessInGameThrowDiceUi ParseFrom(pb::CodedInputStream input) {
    SuccessInGameThrowDiceUi instance = CreateInstance();
    instance.MergeFrom(input);
    return instance;
  }
  #endregion

  #region Merge from methods
  public override void MergeFrom(pb::CodedInputStream input) {
    uint tag = 0;
    // On an instance already in use, Mode is overwritten only if field 1 appears in the input;
    // otherwise the previous Mode remains.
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
      }
    }
  }
  #endregion

  #region Serialize
  /// <summary>
  /// Writes nothing for None, so an empty message decodes back to None on a fresh instance.
  /// </summary>
  public override void WriteTo(pb::CodedOutputStream output) {
    if ((Mode) != SuccessInGameThrowDiceUi.Types.Mode.None) {
      output.WriteEnum(1, (int) Mode, Mode);
    }
  }

  public override int SerializedSize {
    get { return CalcSerializedSize(); }
  }

  /// <summary>
  /// Mode KakeraCancel, value 6, takes 1 byte for tag 8 plus 1 for the value, a total of 2.
  /// </summary>
  private int CalcSerializedSize() {
    int size = 0;
    if ((Mode) != SuccessInGameThrowDiceUi.Types.Mode.None) {
      size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
    }
    return size;
  }
  #endregion

}
}

#endregion Designer generated code

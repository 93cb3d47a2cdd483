/*
 * Encodes an end-of-all-turns UI Mode as protobuf field 1 and back. ParseFrom makes an instance
 * and MergeFrom reads tag 8 into Mode, skipping other fields. WriteTo writes Mode only when it is
 * not None, the same test CalcSerializedSize uses, so SerializedSize agrees with WriteTo.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
public sealed class SuccessInGameEndAllTurnUi : pb::Message {
  public static class Types {
    /// <summary>
    /// Setup, Message and NextState are 1 to 3 on the wire. None is 0, and it is what a freshly
    /// parsed message holds when field 1 is absent.
    /// </summary>
    public enum Mode {
      None = 0,
      Setup = 1, // 初期セットアップ
      Message = 2,
      NextState = 3,
    }

  }
  #region Fields
  public SuccessInGameEndAllTurnUi.Types.Mode Mode;
  #endregion

  #region Singleton
  public SuccessInGameEndAllTurnUi() {
  }

  /// <summary>
  /// The ParseFrom overloads all start from this method, so whatever Finish does takes place before
  /// any bytes are read.
  /// </summary>
  public static SuccessInGameEndAllTurnUi CreateInstance() {
    SuccessInGameEndAllTurnUi instance = new SuccessInGameEndAllTurnUi();
    instance.Finish();
    return instance;
  }

  public static SuccessInGameEndAllTurnUi CreateEmpty() {
    return new SuccessInGameEndAllTurnUi();
  }

  public static SuccessInGameEndAllTurnUi DefaultInstance {
    get { return defaultInstance; }
  }
  private static readonly SuccessInGameEndAllTurnUi defaultInstance = new SuccessInGameEndAllTurnUi();
  #endregion

  #region Initialpb
  public override void Init() {
  }

  public override void Finish() {
  }
  #endregion
  #region Utility methods
  public static SuccessInGameEndAllTurnUi ParseFrom(byte[] data) {
    SuccessInGameEndAllTurnUi instance = CreateInstance();
    instance.MergeFrom(data);
    return instance;
  }

  public static SuccessInGameEndAllTurnUi ParseFrom(global::System.IO.Stream input) {
    SuccessInGameEndAllTurnUi instance = CreateInstance();
    instance.MergeFrom(input);
    return instance;
  }

  public static SuccessInGameEndAllTurnUi ParseFrom(pb::CodedInputStream input) {
    SuccessInGameEndAllTurnUi instance = CreateInstance();
    instance.MergeFrom(input);
    return instance;
  }
  #endregion

  #region Merge from methods
  public override void MergeFrom(pb::CodedInputStream input) {
    uint tag = 0;
    while (input.ReadTag(ref tag)) {
      switch (tag) {
        case 0: {
          // Tag 0 cannot name a field, so the input is treated as corrupt and parsing stops with
          // an exception.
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
  public override void WriteTo(pb::CodedOutputStream output) {
    if ((Mode) != SuccessInGameEndAllTurnUi.Types.Mode.None) {
      output.WriteEnum(1, (int) Mode, Mode);
    }
  }

  public override int SerializedSize {
    get { return CalcSerializedSize(); }
  }

  /// <summary>
  /// Returns 0 for Mode None and 2 for any other declared Mode, since every value fits in one
  /// varint byte.
  /// </summary>
  private int CalcSerializedSize() {
    int size = 0;
    if ((Mode) != SuccessInGameEndAllTurnUi.Types.Mode.None) {
      size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
    }
    return size;
  }
  #endregion

}
}

#endregion Designer generated code

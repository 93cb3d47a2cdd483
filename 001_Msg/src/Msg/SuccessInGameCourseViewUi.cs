/*
 * Encodes a single course-view Mode as protobuf field 1 and decodes it back. MergeFrom reads tag 8
 * into Mode and skips other fields. WriteTo and CalcSerializedSize both drop the field when Mode
 * is None, so a default instance encodes to zero bytes.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
public sealed class SuccessInGameCourseViewUi : pb::Message {
  public static class Types {
    /// <summary>
    /// Only the numeric values travel. Renaming a member leaves the wire format unchanged, but
    /// changing a number changes what already encoded bytes decode to.
    /// </summary>
    public enum Mode {
      None = 0,
      OutDefUI = 1, // デフォルトUI外し
      Process = 2, // 進行中
      WaitFinish = 3, // 進行待ち
      Finish = 4, // 進行終わり
    }

  }
  #region Fields
  public SuccessInGameCourseViewUi.Types.Mode Mode;
  #endregion

  #region Singleton
  public SuccessInGameCourseViewUi() {
  }

  public static SuccessInGameCourseViewUi CreateInstance() {
    SuccessInGameCourseViewUi instance = new SuccessInGameCourseViewUi();
    instance.Finish();
    return instance;
  }

  public static SuccessInGameCourseViewUi CreateEmpty() {
    return new SuccessInGameCourseViewUi();
  }

  public static SuccessInGameCourseViewUi DefaultInstance {
    get { return defaultInstance; }
  }
  /// <summary>
  /// Built with the plain constructor rather than CreateInstance, which gives the same result while
  /// Finish stays empty. All callers share this one object.
  /// </summary>
  private static readonly SuccessInGameCourseViewUi defaultInstance = new SuccessInGameCourseViewUi();
  #endregion

  #region Initialpb
  public override void Init() {
  }

  public override void Finish() {
  }
  #endregion
  #region Utility methods
  public static SuccessInGameCourseViewUi ParseFrom(byte[] data) {
    SuccessInGameCourseViewUi instance = CreateInstance();
    instance.MergeFrom(data);
    return instance;
  }

  public static SuccessInGameCourseViewUi ParseFrom(global::System.IO.Stream input) {
    SuccessInGameCourseViewUi instance = CreateInstance();
    instance.MergeFrom(input);
    return instance;
  }

  public static SuccessInGameCourseViewUi ParseFrom(pb::CodedInputStream input) {
    SuccessInGameCourseViewUi instance = CreateInstance();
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
          throw pb::InvalidProtocolBufferException.InvalidTag();
        }
        default: {
          // An end-group tag makes the method return at once, leaving the rest of the input to
          // whoever reads next.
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
    if ((Mode) != SuccessInGameCourseViewUi.Types.Mode.None) {
      output.WriteEnum(1, (int) Mode, Mode);
    }
  }

  public override int SerializedSize {
    get { return CalcSerializedSize(); }
  }

  private int CalcSerializedSize() {
    int size = 0;
    // Mode Finish, value 4, takes 1 tag byte plus 1 value byte, so the whole message is 2 bytes.
    if ((Mode) != SuccessInGameCourseViewUi.Types.Mode.None) {
      size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
    }
    return size;
  }
  #endregion

}
}

#endregion Designer generated code

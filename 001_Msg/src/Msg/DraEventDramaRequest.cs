/*
 * Packs six request values into protobuf fields 1 to 6: a data-request flag, an int32 play value,
 * a nested SuccessScriptChoiceRequest, an end flag, a Lang and a close flag. Each scalar is left
 * off the wire when it is false, zero or None. EventChoiceReq starts non-null, so a CreateInstance
 * result with nothing else set encodes to field 3 alone.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
public sealed class DraEventDramaRequest : pb::Message {
  public static class Types {
    /// <summary>
    /// None is zero, the default that WriteTo omits. JaJp to ZhTw go out as 1 to 3, each a single
    /// varint byte.
    /// </summary>
    public enum Lang {
      None = 0,
      JaJp = 1,
      EnUs = 2,
      ZhTw = 3,
    }

  }
  #region Fields
  public bool EventsDataReq;
  public int EventPlayReq;
  public bool EventEndReq;
  public DraEventDramaRequest.Types.Lang EventDramaLangReq;
  public bool EventDramaCloseReq;
  public SuccessScriptChoiceRequest EventChoiceReq = new SuccessScriptChoiceRequest();
  #endregion

  #region Singleton
  public DraEventDramaRequest() {
  }

  public static DraEventDramaRequest CreateInstance() {
    DraEventDramaRequest instance = new DraEventDramaRequest();
    instance.Finish();
    return instance;
  }

  public static DraEventDramaRequest CreateEmpty() {
    return new DraEventDramaRequest();
  }

  public static DraEventDramaRequest DefaultInstance {
    get { return defaultInstance; }
  }
  private static readonly DraEventDramaRequest defaultInstance = new DraEventDramaRequest();
  #endregion

  #region Initialpb
  public override void Init() {
  }

  public override void Finish() {
  }
  #endregion
  #region Utility methods
  public static DraEventDramaRequest ParseFrom(byte[] data) {
    DraEventDramaRequest instance = CreateInstance();
    instance.MergeFrom(data);
    return instance;
  }

  public static DraEventDramaRequest ParseFrom(global::System.IO.Stream input) {
    DraEventDramaRequest instance = CreateInstance();
    instance.MergeFrom(input);
    return instance;
  }

  public static DraEventDramaRequest ParseFrom(pb::CodedInputStream input) {
    DraEventDramaRequest instance = CreateInstance();
    instance.MergeFrom(input);
    return instance;
  }
  #endregion

  #region Merge from methods
  public override void MergeFrom(pb::CodedInputStream input) {
    uint tag = 0;
    // Each tag is the field number times 8 plus the wire type. So 16 is field 2 as a varint, 26 is
    // field 3 length-delimited, and 32, 40 and 48 are fields 4 to 6 as varints. The switch accepts
    // them in any order.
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
          input.ReadBool(ref EventsDataReq);
          break;
        }
        case 16: {
          input.ReadInt32(ref EventPlayReq);
          break;
        }
        case 26: {
          input.ReadMessage(EventChoiceReq);
          break;
        }
        case 32: {
          input.ReadBool(ref EventEndReq);
          break;
        }
        case 40: {
          input.ReadEnum(ref EventDramaLangReq);
          break;
        }
        case 48: {
          input.ReadBool(ref EventDramaCloseReq);
          break;
        }
      }
    }
  }
  #endregion

  #region Serialize
  /// <summary>
  /// Fields go out in ascending field number, with EventChoiceReq as field 3 between 2 and 4, even
  /// though it is declared last.
  /// </summary>
  public override void WriteTo(pb::CodedOutputStream output) {
    if (EventsDataReq != false) {
      output.WriteBool(1, EventsDataReq);
    }
    if ((EventPlayReq) != 0) {
      output.WriteInt32(2, EventPlayReq);
    }
    if (EventChoiceReq != null) {
      output.WriteMessage(3, EventChoiceReq);
    }
    if (EventEndReq != false) {
      output.WriteBool(4, EventEndReq);
    }
    if ((EventDramaLangReq) != DraEventDramaRequest.Types.Lang.None) {
      output.WriteEnum(5, (int) EventDramaLangReq, EventDramaLangReq);
    }
    if (EventDramaCloseReq != false) {
      output.WriteBool(6, EventDramaCloseReq);
    }
  }

  public override int SerializedSize {
    get { return CalcSerializedSize(); }
  }

  private int CalcSerializedSize() {
    int size = 0;
    // A set bool costs 2 bytes, a tag plus one value byte. With every bool set and EventPlayReq
    // equal to 5, fields 1, 2, 4 and 6 add 8 bytes before fields 3 and 5 are counted.
    if (EventsDataReq != false) {
      size += pb::CodedOutputStream.ComputeBoolSize(1, EventsDataReq);
    }
    if ((EventPlayReq) != 0) {
      size += pb::CodedOutputStream.ComputeInt32Size(2, EventPlayReq);
    }
    if (EventChoiceReq != null) {
      size += pb::CodedOutputStream.ComputeMessageSize(3, EventChoiceReq);
    }
    if (EventEndReq != false) {
      size += pb::CodedOutputStream.ComputeBoolSize(4, EventEndReq);
    }
    if ((EventDramaLangReq) != DraEventDramaRequest.Types.Lang.None) {
      size += pb::CodedOutputStream.ComputeEnumSize(5, (int) EventDramaLangReq);
    }
    if (EventDramaCloseReq != false) {
      size += pb::CodedOutputStream.ComputeBoolSize(6, EventDramaCloseReq);
    }
    return size;
  }
  #endregion

}
}

#endregion Designer generated code

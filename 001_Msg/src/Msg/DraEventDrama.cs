/*
 * Carries a drama state as protobuf fields 1 to 3: a Mode, a list of EventPair entries that each
 * pair an int32 Hash with a DraEvent, and a SuccessScriptChoice. EventPair is a full message
 * nested inside this one, so its own MergeFrom parses each list entry, and each entry is written
 * as one length-delimited field 2 record. Parsing goes through ParseFrom and then MergeFrom.
 * Writing goes through WriteTo, and CalcSerializedSize mirrors its conditions so the reported size
 * is exact. Fields equal to zero or None are left off the wire.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
public sealed class DraEventDrama : pb::Message {
  public static class Types {
    /// <summary>
    /// Nested message for one entry of EventsData, with Hash as int32 field 1 and the embedded
    /// DraEvent as field 2.
    /// </summary>
    public sealed class EventPair : pb::Message {
      #region Fields
      public int Hash;
      public DraEvent DraEvent = new DraEvent();
      #endregion

      #region Singleton
      public EventPair() {
      }

      public static EventPair CreateInstance() {
        EventPair instance = new EventPair();
        instance.Finish();
        return instance;
      }

      public static EventPair CreateEmpty() {
        return new EventPair();
      }

      public static EventPair DefaultInstance {
        get { return defaultInstance; }
      }
      /// <summary>
      /// One object shared by all callers. Its fields are public, so a change made through
      /// DefaultInstance is seen by every later reader of it.
      /// </summary>
      private static readonly EventPair defaultInstance = new EventPair();
      #endregion

      #region Initialpb
      public override void Init() {
      }

      public override void Finish() {
      }
      #endregion
      #region Utility methods
      public static EventPair ParseFrom(byte[] data) {
        EventPair instance = CreateInstance();
        instance.MergeFrom(data);
        return instance;
      }

      public static EventPair ParseFrom(global::System.IO.Stream input) {
        EventPair instance = CreateInstance();
        instance.MergeFrom(input);
        return instance;
      }

      public static EventPair ParseFrom(pb::CodedInputStream input) {
        EventPair instance = CreateInstance();
        instance.MergeFrom(input);
        return instance;
      }
      #endregion

      #region Merge from methods
      public override void MergeFrom(pb::CodedInputStream input) {
        uint tag = 0;
        // When MergeFrom runs on an instance that already holds data, fields absent from the input
        // keep their current values. Field 2 is read into the existing DraEvent object rather than
        // a new one.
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
              input.ReadInt32(ref Hash);
              break;
            }
            case 18: {
              input.ReadMessage(DraEvent);
              break;
            }
          }
        }
      }
      #endregion

      #region Serialize
      public override void WriteTo(pb::CodedOutputStream output) {
        // The zero check matches the one in CalculateSize. The two checks must change
        // together or the length prefix will be wrong.
        if ((Hash) != 0) {
          output.WriteInt32(1, Hash);
        }
        if (DraEvent != null) {
          output.WriteMessage(2, DraEvent);
        }
      }

      public override int SerializedSize {
        get { return CalcSerializedSize(); }
      }

      private int CalcSerializedSize() {
        int size = 0;
        // Int32 uses a varint of the sign-extended value. Hash 300 costs 1 tag byte plus 2 value
        // bytes, while any negative Hash costs 1 plus 10.
        if ((Hash) != 0) {
          size += pb::CodedOutputStream.ComputeInt32Size(1, Hash);
        }
        if (DraEvent != null) {
          size += pb::CodedOutputStream.ComputeMessageSize(2, DraEvent);
        }
        return size;
      }
      #endregion

    }

    /// <summary>
    /// None is zero and is never written, so a freshly parsed message without field 1 reports None.
    /// </summary>
    public enum Mode {
      None = 0,
      Ready = 1,
      RunEvent = 2,
      Reload = 3,
    }

  }
  #region Fields
  public DraEventDrama.Types.Mode Mode;
  /// <summary>
  /// Repeated field 2. An empty list writes nothing and adds nothing to the size, because each
  /// element is counted on its own.
  /// </summary>
  public scg::List<DraEventDrama.Types.EventPair> EventsData = new scg::List<DraEventDrama.Types.EventPair>();
  public SuccessScriptChoice EventChoice = new SuccessScriptChoice();
  #endregion

  #region Singleton
  public DraEventDrama() {
  }

  public static DraEventDrama CreateInstance() {
    DraEventDrama instance = new DraEventDrama();
    instance.Finish();
    return instance;
  }

  public static DraEventDrama CreateEmpty() {
    return new DraEventDrama();
  }

  public static DraEventDrama DefaultInstance {
    get { return defaultInstance; }
  }
  private static readonly DraEventDrama defaultInstance = new DraEventDrama();
  #endregion

  #region Initialpb
  public override void Init() {
  }

  public override void Finish() {
  }
  #endregion
  #region Utility methods
  public static DraEventDrama ParseFrom(byte[] data) {
    DraEventDrama instance = CreateInstance();
    instance.MergeFrom(data);
    return instance;
  }

  public static DraEventDrama ParseFrom(global::System.IO.Stream input) {
    DraEventDrama instance = CreateInstance();
    instance.MergeFrom(input);
    return instance;
  }

  public static DraEventDrama ParseFrom(pb::CodedInputStream input) {
    DraEventDrama instance = CreateInstance();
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
        case 18: {
          // Restores the list if a caller set it to null, so ReadMessageArray always gets a list
          // to fill. Entries already in the list are not cleared here.
          if (EventsData == null) EventsData = new scg::List<DraEventDrama.Types.EventPair>();
          // Each element is made with EventPair.CreateInstance and then filled from the stream.
          input.ReadMessageArray(tag, EventsData, DraEventDrama.Types.EventPair.CreateInstance);
          break;
        }
        case 26: {
          input.ReadMessage(EventChoice);
          break;
        }
      }
    }
  }
  #endregion

  #region Serialize
  public override void WriteTo(pb::CodedOutputStream output) {
    if ((Mode) != DraEventDrama.Types.Mode.None) {
      output.WriteEnum(1, (int) Mode, Mode);
    }
    if (EventsData != null) {
      // Each element is written as its own field 2 entry, not packed. This matches the per-element
      // loop in CalculateSize.
      output.WriteMessageArray(2, EventsData);
    }
    if (EventChoice != null) {
      output.WriteMessage(3, EventChoice);
    }
  }

  public override int SerializedSize {
    get { return CalcSerializedSize(); }
  }

  private int CalcSerializedSize() {
    int size = 0;
    if ((Mode) != DraEventDrama.Types.Mode.None) {
      size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
    }
    if (EventsData != null) {
      // Each element adds its own tag, length prefix and body. Two entries whose bodies are 4 and
      // 6 bytes add 1+1+4 plus 1+1+6, or 14 bytes.
      foreach (DraEventDrama.Types.EventPair element in EventsData) {
        size += pb::CodedOutputStream.ComputeMessageSize(2, element);
      }
    }
    if (EventChoice != null) {
      size += pb::CodedOutputStream.ComputeMessageSize(3, EventChoice);
    }
    return size;
  }
  #endregion

}
}

#endregion Designer generated code

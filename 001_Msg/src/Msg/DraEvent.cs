/*
 * Holds an event Kind and a UnicodeString Name as protobuf fields 1 and 2, and converts them to
 * and from the wire format. ParseFrom builds a fresh instance and hands the input to MergeFrom,
 * which acts on each tag in turn. WriteTo and CalcSerializedSize apply the same skip-if-default
 * tests, so the size they report equals the bytes written. A Kind of Individual is never put on
 * the wire, so a message parsed without field 1 reads back as Individual.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
public sealed class DraEvent : pb::Message {
  public static class Types {
    /// <summary>
    /// Individual is the zero value, so it is both the field default and the only kind that WriteTo
    /// leaves out.
    /// </summary>
    public enum Kind {
      Individual = 0,
      IndividualA3 = 1,
      Season = 2,
      Happen = 3,
      Friend = 4,
      Story = 5,
      Rpg = 6,
      Test = 7,
    }
  }
  #region Fields
  public DraEvent.Types.Kind Kind;
  public UnicodeString Name = new UnicodeString();
  #endregion

  #region Singleton
  public DraEvent() {
  }

  public static DraEvent CreateInstance() {
    DraEvent instance = new DraEvent();
    instance.Finish();
    return instance;
  }

  public static DraEvent CreateEmpty() {
    return new DraEvent();
  }

  public static DraEvent DefaultInstance {
    get { return defaultInstance; }
  }
  private static readonly DraEvent defaultInstance = new DraEvent();
  #endregion

  #region Initialpb
  public override void Init() {
  }

  public override void Finish() {
  }
  #endregion
  #region Utility methods
  public static DraEvent ParseFrom(byte[] data) {
    DraEvent instance = CreateInstance();
    instance.MergeFrom(data);
    return instance;
  }

  public static DraEvent ParseFrom(global::System.IO.Stream input) {
    DraEvent instance = CreateInstance();
    instance.MergeFrom(input);
    return instance;
  }

  public static DraEvent ParseFrom(pb::CodedInputStream input) {
    DraEvent instance = CreateInstance();
    instance.MergeFrom(input);
    return instance;
  }
  #endregion

  #region Merge from methods
  public override void MergeFrom(pb::CodedInputStream input) {
    uint tag = 0;
    // Tag 8 is field 1 as a varint and 18 is field 2 as length-delimited. Any other tag is
    // skipped, so unknown fields in the input do not stop the read.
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
          input.ReadEnum(ref Kind);
          break;
        }
        case 18: {
          input.ReadMessage(Name);
          break;
        }
      }
    }
  }
  #endregion

  #region Serialize
  public override void WriteTo(pb::CodedOutputStream output) {
    if ((Kind) != DraEvent.Types.Kind.Individual) {
      output.WriteEnum(1, (int) Kind, Kind);
    }
    if (Name != null) {
      output.WriteMessage(2, Name);
    }
  }

  public override int SerializedSize {
    get { return CalcSerializedSize(); }
  }

  private int CalcSerializedSize() {
    int size = 0;
    if ((Kind) != DraEvent.Types.Kind.Individual) {
      size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Kind);
    }
    if (Name != null) {
      size += pb::CodedOutputStream.ComputeMessageSize(2, Name);
    }
    return size;
  }
  #endregion

}
}

#endregion Designer generated code

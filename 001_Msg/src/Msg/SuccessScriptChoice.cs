#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Msg {
  public sealed class SuccessScriptChoice : pb::Message {
    public SuccessScriptChoice() {
    }
    /// <summary>
    /// One object is shared by every caller of DefaultInstance, and Mode is a public writable
    /// field, so a change made through it is seen by all of them.
    /// </summary>
    private static readonly SuccessScriptChoice defaultInstance = new SuccessScriptChoice();
    public Types.Mode Mode;
    public static SuccessScriptChoice CreateInstance()
    {
      var result = new SuccessScriptChoice();
      result.Finish();
      return result;
    }
    /// <summary>
    /// Skips Finish, which has an empty body here, so this currently yields the same state as
    /// CreateInstance.
    /// </summary>
    public static SuccessScriptChoice CreateEmpty()
    {
      return new SuccessScriptChoice();
    }
    
    public static SuccessScriptChoice DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static SuccessScriptChoice ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static SuccessScriptChoice ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static SuccessScriptChoice ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Reads tags until ReadTag reports end of input. If field 1 appears more than once, each read
    /// overwrites Mode, so the last value on the wire wins.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0: {
            // A key of 0 never names a field, because field numbers start at 1, so it is rejected
            // as corrupt input rather than skipped.
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            // An end-group tag ends this message when it is read as a group inside an outer one.
            // Any other tag without a case is skipped, so fields this type does not declare are
            // dropped.
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          // Tag 8 is field 1 with wire type 0 (varint): (1 << 3) | 0.
          case 8: {
            input.ReadEnum(ref Mode);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      // Ready is 0 and is never written. ChoiceWait writes tag byte 8 and then value 1, two bytes
      // in all.
      if ((int) Mode != 0) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      // Mirrors the test in WriteTo: ComputeEnumSize(1, 1) counts one tag byte plus one value
      // byte, so the total is 2 for ChoiceWait and 0 for Ready.
      if ((int) Mode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #endregion
    #region Nested types
    public static class Types {
      public enum Mode {
        Ready = 0,
        ChoiceWait = 1,
      }
    }
    #endregion
  }

  public sealed class SuccessScriptChoiceRequest : pb::Message {
    public SuccessScriptChoiceRequest() {
    }
    private static readonly SuccessScriptChoiceRequest defaultInstance = new SuccessScriptChoiceRequest();
    public int ChoiceSelectRes;
    public static SuccessScriptChoiceRequest CreateInstance()
    {
      var result = new SuccessScriptChoiceRequest();
      result.Finish();
      return result;
    }
    public static SuccessScriptChoiceRequest CreateEmpty()
    {
      return new SuccessScriptChoiceRequest();
    }
    
    public static SuccessScriptChoiceRequest DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static SuccessScriptChoiceRequest ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static SuccessScriptChoiceRequest ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static SuccessScriptChoiceRequest ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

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
            input.ReadInt32(ref ChoiceSelectRes);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      // Zero is omitted, so a request holding 0 encodes to nothing and parses back as 0. Under
      // protobuf varint rules a negative int32 is sign-extended, so -1 costs ten value bytes plus
      // the tag byte.
      if (ChoiceSelectRes != 0) {
        output.WriteInt32(1, ChoiceSelectRes);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (ChoiceSelectRes != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, ChoiceSelectRes);
      }
      return size;
    }
    #endregion
  }

}

#endregion Messages


#endregion Designer generated code

/*
 * Defines two message types that are read from and written to the Protocol Buffers wire format,
 * and each passes its contents to the GameManager singleton when Process is called. UpdateFrame
 * holds five nested messages as length-delimited fields 1 to 5, and FrameInfo holds an enum in
 * field 1 and a string in field 2. Each ParseFrom overload builds a fresh object and fills it
 * through MergeFrom, which dispatches on each raw tag and skips unknown fields. WriteTo and
 * CalcSerializedSize apply the same skip conditions. Process reads the fields as they stand, so it
 * follows parsing.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Msg {
  /// <summary>
  /// Game state of one frame, handed to the game views.
  /// </summary>
  public sealed class UpdateFrame : pb::Message, IMessageProcessor {
    public UpdateFrame() {
    }
    /// <summary>
    /// One shared instance, returned by DefaultInstance and built once with every nested message
    /// freshly created.
    /// </summary>
    private static readonly UpdateFrame defaultInstance = new UpdateFrame();
    /// <summary>
    /// Each nested message starts as a new object, so MergeFrom reads into these existing instances
    /// rather than assigning new ones. WriteTo emits all five unless a field is set to null, so an
    /// empty ControllerData still costs two bytes: tag 10 plus a zero length.
    /// </summary>
    public ControllerData ControlPad = new ControllerData();
    public DraEventDrama DraEventDrama = new DraEventDrama();
    public SpDebugRemoteMenuControl SpDebugRemoteMenuControl = new SpDebugRemoteMenuControl();
    public TrialKotodama TrialKotodama = new TrialKotodama();
    public WrdScriptManager WrdScriptManager = new WrdScriptManager();
    /// <summary>
    /// CreateInstance runs Finish on the new object before returning it, while CreateEmpty returns
    /// it without that step.
    /// </summary>
    public static UpdateFrame CreateInstance()
    {
      var result = new UpdateFrame();
      result.Finish();
      return result;
    }
    public static UpdateFrame CreateEmpty()
    {
      return new UpdateFrame();
    }
    
    public static UpdateFrame DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    /// <summary>
    /// Every overload starts from CreateInstance and delegates to a MergeFrom for the same input
    /// type, so fields absent from the input keep their initial values.
    /// </summary>
    public static UpdateFrame ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static UpdateFrame ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static UpdateFrame ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Each tag is the field number shifted left three bits with the wire type in the low bits. Tag
    /// 10 is field 1 with wire type 2 (length-delimited), 18 is field 2, and so on up to 42 for
    /// field 5.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          // A zero tag is rejected, an end-group tag stops reading this message, and any other
          // unmatched tag is skipped so that unknown fields do not stop the parse.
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
          case 10: {
            input.ReadMessage(ControlPad);
            break;
          }
          case 18: {
            input.ReadMessage(DraEventDrama);
            break;
          }
          case 26: {
            input.ReadMessage(SpDebugRemoteMenuControl);
            break;
          }
          case 34: {
            input.ReadMessage(TrialKotodama);
            break;
          }
          case 42: {
            input.ReadMessage(WrdScriptManager);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// Each field is written under the number that MergeFrom expects, 1 to 5 in order. The null
    /// checks must stay in step with CalcSerializedSize, because a message that nests this one uses
    /// that size as its length prefix.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (ControlPad != null) {
        output.WriteMessage(1, ControlPad);
      }
      if (DraEventDrama != null) {
        output.WriteMessage(2, DraEventDrama);
      }
      if (SpDebugRemoteMenuControl != null) {
        output.WriteMessage(3, SpDebugRemoteMenuControl);
      }
      if (TrialKotodama != null) {
        output.WriteMessage(4, TrialKotodama);
      }
      if (WrdScriptManager != null) {
        output.WriteMessage(5, WrdScriptManager);
      }
    }

    /// <summary>
    /// Recomputed on every read with no cached value, so it reflects later changes to the fields.
    /// </summary>
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (ControlPad != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(1, ControlPad);
      }
      if (DraEventDrama != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(2, DraEventDrama);
      }
      if (SpDebugRemoteMenuControl != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(3, SpDebugRemoteMenuControl);
      }
      if (TrialKotodama != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(4, TrialKotodama);
      }
      if (WrdScriptManager != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(5, WrdScriptManager);
      }
      return size;
    }
    #endregion

    /// <summary>
    /// Passes this object itself to the GameManager singleton.
    /// </summary>
    public void Process() {
      SerializedMonoSingleton<GameManager>.Instance.UpdateFrame(this);
    }
  }

  public sealed class FrameInfo : pb::Message, IMessageProcessor {
    public FrameInfo() {
    }
    private static readonly FrameInfo defaultInstance = new FrameInfo();
    /// <summary>
    /// Left at its default of zero, which is FrameStart, when the input has no field 1.
    /// </summary>
    public Types.Type Type;
    public string Name = "";
    public static FrameInfo CreateInstance()
    {
      var result = new FrameInfo();
      result.Finish();
      return result;
    }
    public static FrameInfo CreateEmpty()
    {
      return new FrameInfo();
    }
    
    public static FrameInfo DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static FrameInfo ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static FrameInfo ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static FrameInfo ParseFrom(pb::CodedInputStream input) {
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
          // Tag 8 is field 1 as a varint holding the enum; tag 18 is field 2, the length-delimited
          // string.
          case 8: {
            input.ReadEnum(ref Type);
            break;
          }
          case 18: {
            input.ReadString(ref Name);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      // Zero is FrameStart, the only named value, so a FrameStart frame writes no Type field and
      // reads back as FrameStart through the default.
      if ((int) Type != 0) {
        output.WriteEnum(1, (int) Type, Type);
      }
      // An empty Name is omitted, and reading a message without field 2 leaves Name at its initial
      // empty string.
      if (Name != "") {
        output.WriteString(2, Name);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if ((int) Type != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Type);
      }
      if (Name != "") {
        size += pb::CodedOutputStream.ComputeStringSize(2, Name);
      }
      return size;
    }
    #endregion

    /// <summary>
    /// Hands the type and name, not the message object, to the GameManager singleton.
    /// </summary>
    public void Process() {
      SerializedMonoSingleton<GameManager>.Instance.FrameInfo(Type, Name);
    }
    #region Nested types
    public static class Types {
      public enum Type {
        FrameStart = 0,
      }
    }
    #endregion
  }

}

#endregion Messages


#endregion Designer generated code

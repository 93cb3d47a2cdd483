/*
 * Defines three message types whose only fields are strings, read and written in the protocol
 * buffer wire format: I18nMessage carries Id, DebugMenuInfo carries Name, Action and Shortcut, and
 * SpRemoteDebug carries Name. Each is built by ParseFrom through CreateInstance and filled by
 * MergeFrom, which walks the tags until the input ends. WriteTo and CalcSerializedSize test the
 * same empty-string condition per field, so SerializedSize matches the bytes WriteTo emits. An
 * empty string is never written and reads back as the "" default.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Master {
  public sealed class I18nMessage : pb::Message {
    public I18nMessage() {
    }
    /// <summary>
    /// One static instance is shared by every caller of DefaultInstance; its fields are public, so
    /// a change made through it is seen by all of them.
    /// </summary>
    private static readonly I18nMessage defaultInstance = new I18nMessage();
    public string Id = "";
    /// <summary>
    /// Runs Finish on the new message, which CreateEmpty skips; Finish has no body here, so both
    /// give the same state.
    /// </summary>
    public static I18nMessage CreateInstance()
    {
      var result = new I18nMessage();
      result.Finish();
      return result;
    }
    public static I18nMessage CreateEmpty()
    {
      return new I18nMessage();
    }
    
    public static I18nMessage DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static I18nMessage ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static I18nMessage ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static I18nMessage ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Reads tags until the stream reports none left; a repeated tag overwrites the earlier value,
    /// and a field absent from the input keeps the value the message already held.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          // A zero tag is not a valid field key, so the read stops with an exception.
          case 0: {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            // An end-group tag ends this message without reading further, leaving the stream at
            // the group's end for the enclosing reader.
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            // Unknown fields are read past and discarded, so WriteTo will not carry them on.
            input.SkipField();
            break;
          }
          // Tag 10 is field 1 with the length-delimited wire type: (1 << 3) | 2.
          case 10: {
            input.ReadString(ref Id);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      // Skipped when empty, matching the size test below.
      if (Id != "") {
        output.WriteString(1, Id);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      // For a three-character ASCII Id this is 1 tag byte, 1 length byte and 3 data bytes, so 5.
      if (Id != "") {
        size += pb::CodedOutputStream.ComputeStringSize(1, Id);
      }
      return size;
    }
    #endregion
  }

  public sealed class DebugMenuInfo : pb::Message {
    public DebugMenuInfo() {
    }
    private static readonly DebugMenuInfo defaultInstance = new DebugMenuInfo();
    public string Name = "";
    public string Action = "";
    public string Shortcut = "";
    public static DebugMenuInfo CreateInstance()
    {
      var result = new DebugMenuInfo();
      result.Finish();
      return result;
    }
    public static DebugMenuInfo CreateEmpty()
    {
      return new DebugMenuInfo();
    }
    
    public static DebugMenuInfo DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static DebugMenuInfo ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static DebugMenuInfo ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static DebugMenuInfo ParseFrom(pb::CodedInputStream input) {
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
          case 10: {
            input.ReadString(ref Name);
            break;
          }
          // This is field 2, length-delimited: (2 << 3) | 2 = 18; tag 26 below is field 3 in the
          // same way.
          case 18: {
            input.ReadString(ref Action);
            break;
          }
          case 26: {
            input.ReadString(ref Shortcut);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// Fields go out in number order 1 to 3, each only when it is non-empty.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Name != "") {
        output.WriteString(1, Name);
      }
      if (Action != "") {
        output.WriteString(2, Action);
      }
      if (Shortcut != "") {
        output.WriteString(3, Shortcut);
      }
    }

    /// <summary>
    /// Recomputed on each read; nothing is cached.
    /// </summary>
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (Name != "") {
        size += pb::CodedOutputStream.ComputeStringSize(1, Name);
      }
      if (Action != "") {
        size += pb::CodedOutputStream.ComputeStringSize(2, Action);
      }
      if (Shortcut != "") {
        size += pb::CodedOutputStream.ComputeStringSize(3, Shortcut);
      }
      return size;
    }
    #endregion
  }

  public sealed class SpRemoteDebug : pb::Message {
    public SpRemoteDebug() {
    }
    private static readonly SpRemoteDebug defaultInstance = new SpRemoteDebug();
    public string Name = "";
    public static SpRemoteDebug CreateInstance()
    {
      var result = new SpRemoteDebug();
      result.Finish();
      return result;
    }
    public static SpRemoteDebug CreateEmpty()
    {
      return new SpRemoteDebug();
    }
    
    public static SpRemoteDebug DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static SpRemoteDebug ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static SpRemoteDebug ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static SpRemoteDebug ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Same loop as the other two types: tag 10 fills Name, and other non-group tags are skipped.
    /// </summary>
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
          case 10: {
            input.ReadString(ref Name);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Name != "") {
        output.WriteString(1, Name);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      // An empty Name adds nothing, so a fresh SpRemoteDebug has size 0 and writes no bytes.
      if (Name != "") {
        size += pb::CodedOutputStream.ComputeStringSize(1, Name);
      }
      return size;
    }
    #endregion
  }

}

#endregion Messages


#endregion Designer generated code

/*
 * Defines five messages read and written in the protocol buffer wire format. Progress and DebugLog
 * have no fields, so they read past every tag and write nothing; Progress also nests the ePROGRESS
 * enum, and DebugLog holds a static LogEnabled switch that lives outside any message.
 * SpDebugRemoteMenuControlRequest holds three int32 values, while DebugSaveDataRequest and
 * CarddessSceneMainRequest hold flags. In every type WriteTo and CalcSerializedSize test the same
 * conditions, so a zero number or a false flag is never written and reads back as its default.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Msg {
  /// <summary>
  /// Carries no data of its own; its only nested member is the ePROGRESS enum.
  /// </summary>
  public sealed class Progress : pb::Message {
    public Progress() {
    }
    private static readonly Progress defaultInstance = new Progress();
    public static Progress CreateInstance()
    {
      var result = new Progress();
      result.Finish();
      return result;
    }
    public static Progress CreateEmpty()
    {
      return new Progress();
    }
    
    public static Progress DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static Progress ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static Progress ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static Progress ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Every tag other than 0 and an end-group tag is skipped, so any input, even one with fields,
    /// parses to the same empty message.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          // A zero tag still throws, so malformed input fails here even though no field is read.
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
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// Writes no bytes; SerializedSize below is always 0 to match.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
    #region Nested types
    public static class Types {
      /// <summary>
      /// Numbering starts at 1, so default(ePROGRESS), which is 0, matches no named member.
      /// </summary>
      public enum ePROGRESS {
        ProgressAinoriMode = 1,
        ProgressRpgMode = 2,
        ProgressSuccessMode = 3,
      }
    }
    #endregion
  }

  public sealed class DebugLog : pb::Message {
    public DebugLog() {
    }
    private static readonly DebugLog defaultInstance = new DebugLog();
    public static DebugLog CreateInstance()
    {
      var result = new DebugLog();
      result.Finish();
      return result;
    }
    public static DebugLog CreateEmpty()
    {
      return new DebugLog();
    }
    
    public static DebugLog DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static DebugLog ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static DebugLog ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static DebugLog ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Same as Progress: the loop only acts on tag 0 and end-group tags and skips the rest.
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
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Fixed at 0, since DebugLog has no serialized content.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion

    /// <summary>
    /// Being static, it belongs to the type rather than to any DebugLog message; WriteTo and
    /// MergeFrom never touch it, and it starts false.
    /// </summary>
    public static bool LogEnabled;
  }

  public sealed class SpDebugRemoteMenuControlRequest : pb::Message {
    public SpDebugRemoteMenuControlRequest() {
    }
    /// <summary>
    /// Shared by every DefaultInstance caller, like the other types; its public fields can be
    /// changed through it.
    /// </summary>
    private static readonly SpDebugRemoteMenuControlRequest defaultInstance = new SpDebugRemoteMenuControlRequest();
    /// <summary>
    /// The three int32 values are fields 1 to 3, read from varint tags 8, 16 and 24.
    /// </summary>
    public int SpCursorLocate;
    public int SpCursorLocate2;
    public int SpCursorLocate3;
    public static SpDebugRemoteMenuControlRequest CreateInstance()
    {
      var result = new SpDebugRemoteMenuControlRequest();
      result.Finish();
      return result;
    }
    public static SpDebugRemoteMenuControlRequest CreateEmpty()
    {
      return new SpDebugRemoteMenuControlRequest();
    }
    
    public static SpDebugRemoteMenuControlRequest DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    /// <summary>
    /// Starts from CreateInstance, so any field absent from the data stays 0.
    /// </summary>
    public static SpDebugRemoteMenuControlRequest ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static SpDebugRemoteMenuControlRequest ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static SpDebugRemoteMenuControlRequest ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Tag n × 8 here means field n with the varint wire type; a repeated tag overwrites the
    /// earlier value.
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
          case 8: {
            input.ReadInt32(ref SpCursorLocate);
            break;
          }
          case 16: {
            input.ReadInt32(ref SpCursorLocate2);
            break;
          }
          case 24: {
            input.ReadInt32(ref SpCursorLocate3);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      // A negative value is still non-zero and is written; as an int32 varint it sign-extends to
      // ten bytes.
      if (SpCursorLocate != 0) {
        output.WriteInt32(1, SpCursorLocate);
      }
      if (SpCursorLocate2 != 0) {
        output.WriteInt32(2, SpCursorLocate2);
      }
      if (SpCursorLocate3 != 0) {
        output.WriteInt32(3, SpCursorLocate3);
      }
    }

    /// <summary>
    /// Recomputed on each read with no cache, so it follows later changes to the three values.
    /// </summary>
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (SpCursorLocate != 0) {
        // ComputeInt32Size counts the tag byte plus the varint: 300 gives 1 + 2 = 3 bytes, and -1
        // gives 1 + 10 = 11.
        size += pb::CodedOutputStream.ComputeInt32Size(1, SpCursorLocate);
      }
      if (SpCursorLocate2 != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(2, SpCursorLocate2);
      }
      if (SpCursorLocate3 != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(3, SpCursorLocate3);
      }
      return size;
    }
    #endregion
  }

  public sealed class DebugSaveDataRequest : pb::Message {
    public DebugSaveDataRequest() {
    }
    private static readonly DebugSaveDataRequest defaultInstance = new DebugSaveDataRequest();
    /// <summary>
    /// Three flags on fields 1 to 3; nothing in this type stops SupplyMax and SupplyZero from both
    /// being true.
    /// </summary>
    public bool AllOpen;
    public bool SupplyMax;
    public bool SupplyZero;
    public static DebugSaveDataRequest CreateInstance()
    {
      var result = new DebugSaveDataRequest();
      result.Finish();
      return result;
    }
    public static DebugSaveDataRequest CreateEmpty()
    {
      return new DebugSaveDataRequest();
    }
    
    public static DebugSaveDataRequest DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static DebugSaveDataRequest ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static DebugSaveDataRequest ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static DebugSaveDataRequest ParseFrom(pb::CodedInputStream input) {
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
            // Tag 8 is field 1 as a varint, read into a bool; SupplyMax and SupplyZero follow at
            // tags 16 and 24.
            input.ReadBool(ref AllOpen);
            break;
          }
          case 16: {
            input.ReadBool(ref SupplyMax);
            break;
          }
          case 24: {
            input.ReadBool(ref SupplyZero);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      // Only true flags are written, so a request with all three false serializes to zero bytes.
      if (AllOpen) {
        output.WriteBool(1, AllOpen);
      }
      if (SupplyMax) {
        output.WriteBool(2, SupplyMax);
      }
      if (SupplyZero) {
        output.WriteBool(3, SupplyZero);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      // Each true flag costs a one-byte tag and a one-byte value, so all three true gives 6.
      if (AllOpen) {
        size += pb::CodedOutputStream.ComputeBoolSize(1, AllOpen);
      }
      if (SupplyMax) {
        size += pb::CodedOutputStream.ComputeBoolSize(2, SupplyMax);
      }
      if (SupplyZero) {
        size += pb::CodedOutputStream.ComputeBoolSize(3, SupplyZero);
      }
      return size;
    }
    #endregion
  }

  /// <summary>
  /// Eight independent flags on fields 1 to 8, each read from varint tag field × 8, from 8 for
  /// DebugCoinMax to 64 for DebugAllCardInitiulize.
  /// </summary>
  public sealed class CarddessSceneMainRequest : pb::Message {
    public CarddessSceneMainRequest() {
    }
    private static readonly CarddessSceneMainRequest defaultInstance = new CarddessSceneMainRequest();
    public bool DebugCoinMax;
    public bool DebugCoinZero;
    public bool DebugTicketSMax;
    public bool DebugTicketSZero;
    public bool DebugTicketUMax;
    public bool DebugTicketUZero;
    public bool DebugAllCardUnlock;
    public bool DebugAllCardInitiulize;
    public static CarddessSceneMainRequest CreateInstance()
    {
      var result = new CarddessSceneMainRequest();
      result.Finish();
      // Finish has no body, so this gives the same state as CreateEmpty.
      return result;
    }
    public static CarddessSceneMainRequest CreateEmpty()
    {
      return new CarddessSceneMainRequest();
    }
    
    public static CarddessSceneMainRequest DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static CarddessSceneMainRequest ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static CarddessSceneMainRequest ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static CarddessSceneMainRequest ParseFrom(pb::CodedInputStream input) {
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
          // Each case sets only its own flag, so one request may carry a Max flag and the matching
          // Zero flag at once.
          case 8: {
            input.ReadBool(ref DebugCoinMax);
            break;
          }
          case 16: {
            input.ReadBool(ref DebugCoinZero);
            break;
          }
          case 24: {
            input.ReadBool(ref DebugTicketSMax);
            break;
          }
          case 32: {
            input.ReadBool(ref DebugTicketSZero);
            break;
          }
          case 40: {
            input.ReadBool(ref DebugTicketUMax);
            break;
          }
          case 48: {
            input.ReadBool(ref DebugTicketUZero);
            break;
          }
          case 56: {
            input.ReadBool(ref DebugAllCardUnlock);
            break;
          }
          case 64: {
            input.ReadBool(ref DebugAllCardInitiulize);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      // Fields go out in number order, 1 to 8, and false flags are left out.
      if (DebugCoinMax) {
        output.WriteBool(1, DebugCoinMax);
      }
      if (DebugCoinZero) {
        output.WriteBool(2, DebugCoinZero);
      }
      if (DebugTicketSMax) {
        output.WriteBool(3, DebugTicketSMax);
      }
      if (DebugTicketSZero) {
        output.WriteBool(4, DebugTicketSZero);
      }
      if (DebugTicketUMax) {
        output.WriteBool(5, DebugTicketUMax);
      }
      if (DebugTicketUZero) {
        output.WriteBool(6, DebugTicketUZero);
      }
      if (DebugAllCardUnlock) {
        output.WriteBool(7, DebugAllCardUnlock);
      }
      if (DebugAllCardInitiulize) {
        output.WriteBool(8, DebugAllCardInitiulize);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      // The same two bytes per true flag as above: all eight true gives 16, and none gives 0.
      if (DebugCoinMax) {
        size += pb::CodedOutputStream.ComputeBoolSize(1, DebugCoinMax);
      }
      if (DebugCoinZero) {
        size += pb::CodedOutputStream.ComputeBoolSize(2, DebugCoinZero);
      }
      if (DebugTicketSMax) {
        size += pb::CodedOutputStream.ComputeBoolSize(3, DebugTicketSMax);
      }
      if (DebugTicketSZero) {
        size += pb::CodedOutputStream.ComputeBoolSize(4, DebugTicketSZero);
      }
      if (DebugTicketUMax) {
        size += pb::CodedOutputStream.ComputeBoolSize(5, DebugTicketUMax);
      }
      if (DebugTicketUZero) {
        size += pb::CodedOutputStream.ComputeBoolSize(6, DebugTicketUZero);
      }
      if (DebugAllCardUnlock) {
        size += pb::CodedOutputStream.ComputeBoolSize(7, DebugAllCardUnlock);
      }
      if (DebugAllCardInitiulize) {
        size += pb::CodedOutputStream.ComputeBoolSize(8, DebugAllCardInitiulize);
      }
      // Tags 8 to 64 all fit in one byte, so no field here needs a two-byte tag.
      return size;
    }
    #endregion
  }

}

#endregion Messages


#endregion Designer generated code

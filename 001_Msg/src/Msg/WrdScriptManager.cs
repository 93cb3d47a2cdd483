/*
 * Reads and writes a nested state record in protobuf wire format. WrdScriptManager holds two
 * enums, three flags and a TansakuFlashManager. That holds an AdvFlashManager and an
 * AinoriFlashManager, and each of those wraps one AdvTansaku with a single enum. Every type is
 * built by CreateInstance and filled by MergeFrom, which walks the tags until the input ends or an
 * end-group tag appears, setting the matching field and skipping unknown ones. WriteTo leaves out
 * zero enums and false flags but writes every non-null nested message, and CalcSerializedSize
 * tests the same conditions so a parent's length prefix matches its child's bytes.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Msg {
  /// <summary>
  /// Field numbers 1 to 6 map to Mode, TechouMode, CanOpenTechou, TechouKotodamaFlg, HelpFlashOpen
  /// and TansakuFlashManager in that order. The numbers must match on both writer and reader, or
  /// values land in the wrong field or are skipped.
  /// </summary>
  public sealed class WrdScriptManager : pb::Message {
    public WrdScriptManager() {
    }
    /// <summary>
    /// Shared by every caller of DefaultInstance, and its fields are public, so writing to them
    /// changes what every later caller sees.
    /// </summary>
    private static readonly WrdScriptManager defaultInstance = new WrdScriptManager();
    /// <summary>
    /// Field 1. The value 0 has no name in Types.Mode and counts as unset, so WriteTo never writes
    /// it.
    /// </summary>
    public Types.Mode Mode;
    public Types.TechouMode TechouMode;
    /// <summary>
    /// Fields 3 to 5. A false flag is left out of the output, so a reader cannot tell false from
    /// absent.
    /// </summary>
    public bool CanOpenTechou;
    public bool TechouKotodamaFlg;
    public bool HelpFlashOpen;
    /// <summary>
    /// Field 6. It starts as a new object rather than null, so it is written even when everything
    /// inside it is unset, and MergeFrom fills this same object.
    /// </summary>
    public TansakuFlashManager TansakuFlashManager = new TansakuFlashManager();
    /// <summary>
    /// Runs Finish after construction, and every ParseFrom overload builds through here before
    /// merging. CreateEmpty below skips that Finish call.
    /// </summary>
    public static WrdScriptManager CreateInstance()
    {
      var result = new WrdScriptManager();
      result.Finish();
      return result;
    }
    public static WrdScriptManager CreateEmpty()
    {
      return new WrdScriptManager();
    }
    
    public static WrdScriptManager DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    /// <summary>
    /// The three overloads differ only in the input handed to MergeFrom. Each starts from a fresh
    /// instance, so no earlier state carries over.
    /// </summary>
    public static WrdScriptManager ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static WrdScriptManager ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static WrdScriptManager ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Each tag is the field number shifted left three bits plus the wire type. So 8 is field 1 as
    /// a varint, 40 is field 5, and 50 is field 6 length-delimited (6 &lt;&lt; 3 | 2). An enum or
    /// flag seen twice keeps the last value read.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          // No field encodes to tag 0, so it stops parsing with an exception.
          case 0: {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            // An end-group tag ends this MergeFrom without error and leaves any remaining input
            // unread.
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            // Unknown fields, or known numbers with another wire type, are skipped rather than
            // rejected.
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum(ref Mode);
            break;
          }
          case 16: {
            input.ReadEnum(ref TechouMode);
            break;
          }
          case 24: {
            input.ReadBool(ref CanOpenTechou);
            break;
          }
          case 32: {
            input.ReadBool(ref TechouKotodamaFlg);
            break;
          }
          case 40: {
            input.ReadBool(ref HelpFlashOpen);
            break;
          }
          // ReadMessage receives the existing object instead of replacing it, so the nested fields
          // are filled in place.
          case 50: {
            input.ReadMessage(TansakuFlashManager);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// Fields are written in number order, and only when set. For example, Mode = WrdScriptAinori
    /// and CanOpenTechou = true add the bytes 8,1 and 24,1 ahead of the nested field 6.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if ((int) Mode != 0) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if ((int) TechouMode != 0) {
        output.WriteEnum(2, (int) TechouMode, TechouMode);
      }
      if (CanOpenTechou) {
        output.WriteBool(3, CanOpenTechou);
      }
      if (TechouKotodamaFlg) {
        output.WriteBool(4, TechouKotodamaFlg);
      }
      if (HelpFlashOpen) {
        output.WriteBool(5, HelpFlashOpen);
      }
      if (TansakuFlashManager != null) {
        output.WriteMessage(6, TansakuFlashManager);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Must test exactly the same conditions as WriteTo, because a parent's ComputeMessageSize uses
    /// this as the length of the nested bytes. For a fresh instance: AdvTansaku is 0 bytes;
    /// AdvFlashManager and AinoriFlashManager are 2 each (tag plus length 0); TansakuFlashManager
    /// is 4 + 4 = 8; field 6 here is 1 + 1 + 8 = 10.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if ((int) Mode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if ((int) TechouMode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(2, (int) TechouMode);
      }
      if (CanOpenTechou) {
        size += pb::CodedOutputStream.ComputeBoolSize(3, CanOpenTechou);
      }
      if (TechouKotodamaFlg) {
        size += pb::CodedOutputStream.ComputeBoolSize(4, TechouKotodamaFlg);
      }
      if (HelpFlashOpen) {
        size += pb::CodedOutputStream.ComputeBoolSize(5, HelpFlashOpen);
      }
      if (TansakuFlashManager != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(6, TansakuFlashManager);
      }
      return size;
    }
    #endregion
    #region Nested types
    /// <summary>
    /// Each enum names only 1. The default, 0, has no name and is treated as unset when writing.
    /// </summary>
    public static class Types {
      public enum Mode {
        WrdScriptAinori = 1,
      }

      public enum TechouMode {
        EWrdTechouOpen = 1,
      }
    }
    #endregion
  }

  /// <summary>
  /// Holds field 1, an AdvFlashManager, and field 2, an AinoriFlashManager, with the same read,
  /// write and size pattern as WrdScriptManager.
  /// </summary>
  public sealed class TansakuFlashManager : pb::Message {
    public TansakuFlashManager() {
    }
    private static readonly TansakuFlashManager defaultInstance = new TansakuFlashManager();
    /// <summary>
    /// Both start as new objects, so both are always written unless set to null; with fresh
    /// contents they take 4 bytes each.
    /// </summary>
    public AdvFlashManager AdvFlashManager = new AdvFlashManager();
    public AinoriFlashManager AinoriFlashManager = new AinoriFlashManager();
    public static TansakuFlashManager CreateInstance()
    {
      var result = new TansakuFlashManager();
      result.Finish();
      return result;
    }
    public static TansakuFlashManager CreateEmpty()
    {
      return new TansakuFlashManager();
    }
    
    public static TansakuFlashManager DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static TansakuFlashManager ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static TansakuFlashManager ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static TansakuFlashManager ParseFrom(pb::CodedInputStream input) {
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
          // Tag 10 is field 1 length-delimited (1 << 3 | 2) and 18 is field 2. A varint under
          // either number falls to default and is skipped.
          case 10: {
            input.ReadMessage(AdvFlashManager);
            break;
          }
          case 18: {
            input.ReadMessage(AinoriFlashManager);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      if (AdvFlashManager != null) {
        output.WriteMessage(1, AdvFlashManager);
      }
      if (AinoriFlashManager != null) {
        output.WriteMessage(2, AinoriFlashManager);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (AdvFlashManager != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(1, AdvFlashManager);
      }
      if (AinoriFlashManager != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(2, AinoriFlashManager);
      }
      return size;
    }
    #endregion
  }

  /// <summary>
  /// Wraps one AdvTansaku as field 1. AinoriFlashManager has the same layout under another field
  /// name, so bytes written by one parse as the other.
  /// </summary>
  public sealed class AdvFlashManager : pb::Message {
    public AdvFlashManager() {
    }
    private static readonly AdvFlashManager defaultInstance = new AdvFlashManager();
    public AdvTansaku AdvTansaku = new AdvTansaku();
    public static AdvFlashManager CreateInstance()
    {
      var result = new AdvFlashManager();
      result.Finish();
      return result;
    }
    public static AdvFlashManager CreateEmpty()
    {
      return new AdvFlashManager();
    }
    
    public static AdvFlashManager DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static AdvFlashManager ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static AdvFlashManager ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static AdvFlashManager ParseFrom(pb::CodedInputStream input) {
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
            input.ReadMessage(AdvTansaku);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// An AdvTansaku with TansakuMapMode 0 writes nothing itself, so this writes only the tag and a
    /// zero length, 2 bytes.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (AdvTansaku != null) {
        output.WriteMessage(1, AdvTansaku);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (AdvTansaku != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(1, AdvTansaku);
      }
      return size;
    }
    #endregion
  }

  public sealed class AinoriFlashManager : pb::Message {
    public AinoriFlashManager() {
    }
    private static readonly AinoriFlashManager defaultInstance = new AinoriFlashManager();
    public AdvTansaku AinoriAdvTansaku = new AdvTansaku();
    public static AinoriFlashManager CreateInstance()
    {
      var result = new AinoriFlashManager();
      result.Finish();
      return result;
    }
    public static AinoriFlashManager CreateEmpty()
    {
      return new AinoriFlashManager();
    }
    
    public static AinoriFlashManager DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static AinoriFlashManager ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static AinoriFlashManager ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static AinoriFlashManager ParseFrom(pb::CodedInputStream input) {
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
            input.ReadMessage(AinoriAdvTansaku);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      if (AinoriAdvTansaku != null) {
        output.WriteMessage(1, AinoriAdvTansaku);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (AinoriAdvTansaku != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(1, AinoriAdvTansaku);
      }
      return size;
    }
    #endregion
  }

  /// <summary>
  /// Leaf message with one enum as field 1. With TansakuMapMode left at 0 it serializes to no bytes
  /// at all.
  /// </summary>
  public sealed class AdvTansaku : pb::Message {
    public AdvTansaku() {
    }
    private static readonly AdvTansaku defaultInstance = new AdvTansaku();
    public Types.AdvTansakuMap TansakuMapMode;
    public static AdvTansaku CreateInstance()
    {
      var result = new AdvTansaku();
      result.Finish();
      return result;
    }
    public static AdvTansaku CreateEmpty()
    {
      return new AdvTansaku();
    }
    
    public static AdvTansaku DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static AdvTansaku ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static AdvTansaku ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static AdvTansaku ParseFrom(pb::CodedInputStream input) {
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
            input.ReadEnum(ref TansakuMapMode);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// AtmMapBig (1) writes tag 8 and then value 1, 2 bytes in total.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if ((int) TansakuMapMode != 0) {
        output.WriteEnum(1, (int) TansakuMapMode, TansakuMapMode);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if ((int) TansakuMapMode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) TansakuMapMode);
      }
      return size;
    }
    #endregion
    #region Nested types
    public static class Types {
      public enum AdvTansakuMap {
        AtmMapBig = 1,
      }
    }
    #endregion
  }

}

#endregion Messages


#endregion Designer generated code

/*
 * Defines three message types encoded with the Google.ProtocolBuffers wire format. DebugTitle
 * holds a single Mode state. DebugTitleRequest holds a menu cursor and a Casino choice.
 * SpDebugRemoteMenuControl holds focus, cursor positions, start chapter and scene settings and
 * three string lists. Each type follows one pattern: CreateInstance builds a zero-valued object
 * and calls Finish, ParseFrom starts from such an object and fills it with MergeFrom, and WriteTo
 * emits only the fields that differ from their zero value. CalcSerializedSize repeats the field
 * checks of WriteTo, so the two must change together whenever a field is added, renumbered or
 * given a new skip rule.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  #region Messages
  /// <summary>
  /// Message carrying one state value; the integer value of the enum is what goes on the wire as
  /// field 1.
  /// </summary>
  public sealed class DebugTitle : pb::Message, IStateMachineProto {
    public global::Msg.DebugTitle.Types.Mode Mode;
    
    public DebugTitle() { }
    /// <summary>
    /// One shared object built when the type is first used, with Mode at WaitLoad; DefaultInstance
    /// returns this same object on every call.
    /// </summary>
    private static readonly DebugTitle defaultInstance = new DebugTitle();
    
    /// <summary>
    /// Builds a fresh object and runs Finish on it; every ParseFrom overload starts from here, so
    /// parsing begins from zero values rather than from DefaultInstance.
    /// </summary>
    public static DebugTitle CreateInstance() {
      var me = new DebugTitle();
      me.Finish();
      return me;
    }
    
    /// <summary>
    /// Returns a fresh object without calling Finish; with Finish empty in this class, the result
    /// has the same field values as CreateInstance.
    /// </summary>
    public static DebugTitle CreateEmpty()
    => new DebugTitle();
    
    public static DebugTitle DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    #region enum Types
    public static class Types {
      /// <summary>
      /// Members are written and read as plain integers, so renumbering or reordering them changes
      /// how existing encoded data is decoded; WaitLoad (0) is the one value that WriteTo leaves
      /// out.
      /// </summary>
      public enum Mode {
        WaitLoad = 0,
        TitleFrameIn = 1,
        TitleWait = 2,
        TitleToMenu = 3,
        MenuSelect = 4,
        MenuFadeOut = 5,
        MenuToTitle = 6,
        MenuToFile = 7,
        FileSelect = 8,
        FileToMenu = 9,
        FileFadeOut = 10,
        MenuToMinigame = 11,
        MinigameSelect = 12,
        MinigameReturn = 13,
        MinigameToMenu = 14,
        MinigameToRironStage = 15,
        RironStageSelect = 16,
        RironReturn = 17,
        RironStageToMinigame = 18,
        MinigameToBrainStage = 19,
        BrainStageSelect = 20,
        BrainReturn = 21,
        BrainStageToMinigame = 22,
        MinigameToAnagramStage = 23,
        AnagramStageSelect = 24,
        AnagramReturn = 25,
        AnagramStageToMinigame = 26,
        MinigameToImaginationStage = 27,
        ImaginationStageSelect = 28,
        ImaginationReturn = 29,
        ImaginationStageToMinigame = 30,
        MinigameToCasino = 31,
        CasinoSelect = 32,
        CasinoReturn = 33,
        CasinoToMinigame = 34,
        MenuToProduct = 35,
        ProductSelect = 36,
        ProductToMenu = 37,
        Exit = 38
      }
      
    }
    #endregion
    
    /// <summary>
    /// True unless Mode is WaitLoad or CasinoSelect. For example, MenuSelect (4) gives true, while
    /// CasinoSelect (32) gives false even though it lies well past WaitLoad.
    /// </summary>
    public bool IsActive {
      get { return (Mode == DebugTitle.Types.Mode.WaitLoad
               || Mode == DebugTitle.Types.Mode.CasinoSelect) == false; }
    }
    
    /// <summary>
    /// Writes field 1 only when Mode is not WaitLoad, so an object in WaitLoad encodes to zero
    /// bytes and still decodes back to WaitLoad, because parsing starts from zero values.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.DebugTitle.Types.Mode.WaitLoad) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    
    /// <summary>
    /// Mirrors the check in WriteTo. Example: Mode = ProductSelect (36) costs 2 bytes, one for the
    /// tag and one for the value, since 36 is below 128; WaitLoad costs 0.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.DebugTitle.Types.Mode.WaitLoad) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    
    /// <summary>
    /// Each overload creates a fresh instance and merges the input into it; the byte[] and Stream
    /// forms call MergeFrom overloads inherited from pb::Message.
    /// </summary>
    public static DebugTitle ParseFrom(byte[] data) {
      var me = CreateInstance();
      me.MergeFrom(data);
      return me;
    }
    public static DebugTitle ParseFrom(global::System.IO.Stream input) {
      var me = CreateInstance();
      me.MergeFrom(input);
      return me;
    }
    public static DebugTitle ParseFrom (pb::CodedInputStream input) {
      var me = CreateInstance();
      me.MergeFrom(input);
      return me;
    }
    
    /// <summary>
    /// Reads tags until the input ends or an end-group tag appears. A field seen twice keeps its
    /// last value, and fields absent from the input keep what the object already held.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          // A zero tag is never valid in the wire format, so it is rejected with an exception
          // instead of being skipped.
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          default:
            // An end-group tag ends this message when it is read nested inside a group; any other
            // unmatched tag is skipped, so input carrying extra fields can still be read.
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          // Tag 8 is field 1 with varint wire type (1 << 3 | 0).
          case 8:
            input.ReadEnum<global::Msg.DebugTitle.Types.Mode>(ref Mode);
            break;
        }
      }
    }
  }

  /// <summary>
  /// Carries a menu cursor index as field 1 and a Casino selection as field 2; both are left out of
  /// the encoding when zero.
  /// </summary>
  public sealed class DebugTitleRequest : pb::Message {
    public int MenuCursor;
    public global::Msg.DebugTitleRequest.Types.Casino Casino;
    
    public DebugTitleRequest() { }
    private static readonly DebugTitleRequest defaultInstance = new DebugTitleRequest();
    
    public static DebugTitleRequest CreateInstance() {
      var me = new DebugTitleRequest();
      me.Finish();
      return me;
    }
    
    public static DebugTitleRequest CreateEmpty()
    => new DebugTitleRequest();
    
    public static DebugTitleRequest DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    #region enum Types
    public static class Types {
      /// <summary>
      /// CasinoNum (10) follows CasinoSlot10 (9). As with the other enums, the numbers themselves
      /// are encoded, so existing members must keep their values.
      /// </summary>
      public enum Casino {
        CasinoNone = 0,
        CasinoCoinExchange = 1,
        CasinoPrizeExchange = 2,
        CasinoTowaRun = 3,
        CasinoSakeNoTukamidori = 4,
        CasinoMonolith = 5,
        CasinoSlot00 = 6,
        CasinoSlot01 = 7,
        CasinoSlot02 = 8,
        CasinoSlot10 = 9,
        CasinoNum = 10,
      }
      
    }
    #endregion
    
    /// <summary>
    /// Writes fields in ascending field-number order; MenuCursor 0 and CasinoNone are both skipped,
    /// so a request with cursor 0 and no casino encodes to nothing.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (MenuCursor != 0) {
        output.WriteInt32(1, MenuCursor);
      }
      if (Casino != global::Msg.DebugTitleRequest.Types.Casino.CasinoNone) {
        output.WriteEnum(2, (int) Casino, Casino);
      }
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    
    /// <summary>
    /// Example: MenuCursor = 3 and Casino = CasinoSlot00 (6) each cost one tag byte and one value
    /// byte, giving 4. A negative MenuCursor is sign-extended into a ten-byte varint.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (MenuCursor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, MenuCursor);
      }
      if (Casino != global::Msg.DebugTitleRequest.Types.Casino.CasinoNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(2, (int) Casino);
      }
      return size;
    }
    
    public static DebugTitleRequest ParseFrom(byte[] data) {
      var me = CreateInstance();
      me.MergeFrom(data);
      return me;
    }
    public static DebugTitleRequest ParseFrom(global::System.IO.Stream input) {
      var me = CreateInstance();
      me.MergeFrom(input);
      return me;
    }
    public static DebugTitleRequest ParseFrom (pb::CodedInputStream input) {
      var me = CreateInstance();
      me.MergeFrom(input);
      return me;
    }
    
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          default:
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          case 8:
            input.ReadInt32(ref MenuCursor);
            break;
          // Tag 16 is field 2 (2 << 3) with varint wire type.
          case 16:
            input.ReadEnum<global::Msg.DebugTitleRequest.Types.Casino>(ref Casino);
            break;
        }
      }
    }
  }

  /// <summary>
  /// Carries remote debug menu state: a focus, three cursor positions, start chapter and scene
  /// settings, a Finished flag and three string lists. IsActive here is a plain serialized field,
  /// unlike the computed property on DebugTitle.
  /// </summary>
  public sealed class SpDebugRemoteMenuControl : pb::Message {
    public bool IsActive;
    public global::Msg.SpDebugRemoteMenuControl.Types.SpFocus SpFocus;
    public int SpCursorLocate;
    public int SpCursorLocate2;
    public int SpCursorLocate3;
    public bool DebugStartEnabled;
    public int DebugStartChapter;
    public int DebugStartScene;
    public bool Finished;
    /// <summary>
    /// The lists start empty rather than null, and each string becomes its own repeated entry on
    /// the wire under fields 4, 6 and 8.
    /// </summary>
    public scg::List<string> TreeNames = new scg::List<string>();
    public scg::List<string> ParameterNames = new scg::List<string>();
    public scg::List<string> ValueNames = new scg::List<string>();
    
    public SpDebugRemoteMenuControl() { }
    private static readonly SpDebugRemoteMenuControl defaultInstance = new SpDebugRemoteMenuControl();
    
    public static SpDebugRemoteMenuControl CreateInstance() {
      var me = new SpDebugRemoteMenuControl();
      me.Finish();
      return me;
    }
    
    public static SpDebugRemoteMenuControl CreateEmpty()
    => new SpDebugRemoteMenuControl();
    
    public static SpDebugRemoteMenuControl DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    #region enum Types
    public static class Types {
      public enum SpFocus {
        FocusTree = 0,
        FocusPage = 1,
        FocusValue = 2,
      }
    }
    #endregion
    
    /// <summary>
    /// Field numbers differ from the declaration order. TreeNames (4) is written between
    /// SpCursorLocate (3) and SpCursorLocate2 (5), ParameterNames (6) and ValueNames (8) follow the
    /// same pattern, and writing stays in ascending field order.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (IsActive) {
        output.WriteBool(1, IsActive);
      }
      if (SpFocus != global::Msg.SpDebugRemoteMenuControl.Types.SpFocus.FocusTree) {
        output.WriteEnum(2, (int) SpFocus, SpFocus);
      }
      if (SpCursorLocate != 0) {
        output.WriteInt32(3, SpCursorLocate);
      }
      // Lists are checked only for null, so an empty list still reaches WriteStringArray;
      // CalcSerializedSize adds nothing for it, because its loop has no elements.
      if (TreeNames != null) {
        output.WriteStringArray(4, TreeNames);
      }
      if (SpCursorLocate2 != 0) {
        output.WriteInt32(5, SpCursorLocate2);
      }
      if (ParameterNames != null) {
        output.WriteStringArray(6, ParameterNames);
      }
      if (SpCursorLocate3 != 0) {
        output.WriteInt32(7, SpCursorLocate3);
      }
      if (ValueNames != null) {
        output.WriteStringArray(8, ValueNames);
      }
      if (DebugStartEnabled) {
        output.WriteBool(9, DebugStartEnabled);
      }
      if (DebugStartChapter != 0) {
        output.WriteInt32(10, DebugStartChapter);
      }
      if (DebugStartScene != 0) {
        output.WriteInt32(11, DebugStartScene);
      }
      if (Finished) {
        output.WriteBool(12, Finished);
      }
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (IsActive) {
        size += pb::CodedOutputStream.ComputeBoolSize(1, IsActive);
      }
      if (SpFocus != global::Msg.SpDebugRemoteMenuControl.Types.SpFocus.FocusTree) {
        size += pb::CodedOutputStream.ComputeEnumSize(2, (int) SpFocus);
      }
      if (SpCursorLocate != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(3, SpCursorLocate);
      }
      // Sums one tag, length prefix and UTF-8 body per element. Example: TreeNames = ["a", "bc"]
      // adds 3 + 4 = 7 bytes.
      if (TreeNames != null) {
        foreach (string element in TreeNames) {
          size += pb::CodedOutputStream.ComputeStringSize(4, element);
        }
      }
      if (SpCursorLocate2 != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(5, SpCursorLocate2);
      }
      if (ParameterNames != null) {
        foreach (string element in ParameterNames) {
          size += pb::CodedOutputStream.ComputeStringSize(6, element);
        }
      }
      if (SpCursorLocate3 != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(7, SpCursorLocate3);
      }
      if (ValueNames != null) {
        foreach (string element in ValueNames) {
          size += pb::CodedOutputStream.ComputeStringSize(8, element);
        }
      }
      if (DebugStartEnabled) {
        size += pb::CodedOutputStream.ComputeBoolSize(9, DebugStartEnabled);
      }
      if (DebugStartChapter != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(10, DebugStartChapter);
      }
      if (DebugStartScene != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(11, DebugStartScene);
      }
      if (Finished) {
        size += pb::CodedOutputStream.ComputeBoolSize(12, Finished);
      }
      return size;
    }
    
    public static SpDebugRemoteMenuControl ParseFrom(byte[] data) {
      var me = CreateInstance();
      me.MergeFrom(data);
      return me;
    }
    public static SpDebugRemoteMenuControl ParseFrom(global::System.IO.Stream input) {
      var me = CreateInstance();
      me.MergeFrom(input);
      return me;
    }
    public static SpDebugRemoteMenuControl ParseFrom (pb::CodedInputStream input) {
      var me = CreateInstance();
      me.MergeFrom(input);
      return me;
    }
    
    /// <summary>
    /// Each tag is the field number times 8 plus the wire type. Varint fields use n*8 (8, 16, 24,
    /// 40, 56, 72, 80, 88, 96), and the string lists use n*8 + 2 (34, 50, 66).
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          default:
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          case 8:
            input.ReadBool(ref IsActive);
            break;
          case 16:
            input.ReadEnum<global::Msg.SpDebugRemoteMenuControl.Types.SpFocus>(ref SpFocus);
            break;
          case 24:
            input.ReadInt32(ref SpCursorLocate);
            break;
          case 34:
            // The list is recreated if a caller set it to null. This method passes the existing
            // list to ReadStringArray instead of replacing it.
            if (TreeNames == null) {
              TreeNames = new scg::List<string>();
            }
            input.ReadStringArray(tag, TreeNames);
            break;
          case 40:
            input.ReadInt32(ref SpCursorLocate2);
            break;
          case 50:
            if (ParameterNames == null) {
              ParameterNames = new scg::List<string>();
            }
            input.ReadStringArray(tag, ParameterNames);
            break;
          case 56:
            input.ReadInt32(ref SpCursorLocate3);
            break;
          case 66:
            if (ValueNames == null) {
              ValueNames = new scg::List<string>();
            }
            input.ReadStringArray(tag, ValueNames);
            break;
          case 72:
            input.ReadBool(ref DebugStartEnabled);
            break;
          case 80:
            input.ReadInt32(ref DebugStartChapter);
            break;
          case 88:
            input.ReadInt32(ref DebugStartScene);
            break;
          // Tag 96 is field 12 (12 * 8) with varint wire type, matching the Finished flag that
          // WriteTo writes last.
          case 96:
            input.ReadBool(ref Finished);
            break;
        }
      }
    }
  }

  #endregion
  
}

#endregion Designer generated code

/*
 * Defines two message types encoded with the Google.ProtocolBuffers wire format. TrialKotodama
 * holds a Mode state, selection indices, a FlashLabel and nested UnicodeString and TrialBullet
 * messages. DebugSceneJumpRequest holds a Mode, a chapter and scene, two ePROGRESS values from
 * Progress.Types and several boolean switches. Both follow one pattern: CreateInstance and
 * ParseFrom start from zero-valued objects, MergeFrom reads tagged fields and skips unmatched
 * ones, and WriteTo emits fields in ascending field-number order, with CalcSerializedSize
 * repeating its checks. Scalars are skipped when zero, but nested messages are written whenever
 * they are non-null, even when empty.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  #region Messages
  /// <summary>
  /// Message holding a state value plus display data. Name, Desc and TrialBullet are created along
  /// with the object, so they stay non-null unless a caller clears them.
  /// </summary>
  public sealed class TrialKotodama : pb::Message, IInputProto, IStateMachineProto {
    public global::Msg.TrialKotodama.Types.Mode Mode;
    public int KotodamaSelect;
    public int SceneSelect;
    public global::Msg.TrialKotodama.Types.FlashLabel FlashLabel;
    /// <summary>
    /// Starts empty; each element becomes a separate length-delimited entry under field 2.
    /// </summary>
    public scg::List<global::Msg.UnicodeString> Kotodama = new scg::List<global::Msg.UnicodeString>();
    /// <summary>
    /// Created with the object, so WriteTo emits field 6 for it even when it holds only defaults,
    /// unless a caller sets it to null.
    /// </summary>
    public global::Msg.TrialBullet TrialBullet = new global::Msg.TrialBullet();
    public global::Msg.UnicodeString Name = new global::Msg.UnicodeString();
    public global::Msg.UnicodeString Desc = new global::Msg.UnicodeString();
    
    public TrialKotodama() { }
    /// <summary>
    /// Single shared object with all scalars at zero and its own nested objects; DefaultInstance
    /// returns this same object on every call.
    /// </summary>
    private static readonly TrialKotodama defaultInstance = new TrialKotodama();
    
    /// <summary>
    /// Finish is empty here, so this method and CreateEmpty give objects with the same field
    /// values; every ParseFrom overload starts from this method.
    /// </summary>
    public static TrialKotodama CreateInstance() {
      var me = new TrialKotodama();
      me.Finish();
      return me;
    }
    
    public static TrialKotodama CreateEmpty()
    => new TrialKotodama();
    
    public static TrialKotodama DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    #region enum Types
    public static class Types {
      /// <summary>
      /// Members are encoded as their integers, so existing members must keep their numbers. Non
      /// (0) is the one value WriteTo leaves out and the one for which IsActive is false.
      /// </summary>
      public enum Mode {
        Non = 0,
        SelectLoad = 1,
        SelectLoadWait = 2,
        Select = 3,
        SelectEnd = 4,
        StartLoad = 5,
        StartLoadWait = 6,
        StartLoadEnd = 7,
        StartInit = 8,
        StartWait = 9,
        AnimInit = 10,
        AnimWait = 11,
        NonstopInit = 12,
        BulletIn = 13,
        BulletOut = 14,
        Nonstop = 15,
        NonstopEnd = 16,
        LaunchWait = 17,
        LaunchEnd = 18,
        NonstopL = 19,
        NonstopLEnd = 20,
        NonstopAllEnd = 21,
      }
      
      /// <summary>
      /// Stop (0) is left out of the encoding; Max (30) follows the last label, OutKoko (29).
      /// </summary>
      public enum FlashLabel {
        Stop = 0,
        In = 1,
        Out = 2,
        Open = 3,
        OpenOut = 4,
        Close = 5,
        Change = 6,
        Shot = 7,
        GironGrow = 8,
        GironLWait = 9,
        GironLChange = 10,
        Shrink = 11,
        LIn = 12,
        LOut = 13,
        InShoot = 14,
        OnTop = 15,
        OnBottom = 16,
        OffTop = 17,
        OffBottom = 18,
        L = 19,
        R = 20,
        ChangeUso = 21,
        ShotUso = 22,
        OutUso = 23,
        UsoIn = 24,
        UsoOut = 25,
        UsoShot = 26,
        InKoko = 27,
        ShotKoko = 28,
        OutKoko = 29,
        Max = 30,
      }
      
    }
    #endregion
    
    /// <summary>
    /// Compares by underlying integer. Every named value from SelectLoad (1) to NonstopAllEnd (21)
    /// gives true, while Non (0) or any negative integer cast into Mode gives false.
    /// </summary>
    public bool IsActive { get { return Mode > TrialKotodama.Types.Mode.Non; } }
    
    /// <summary>
    /// True only in Select (3); the neighbouring SelectLoadWait (2) and SelectEnd (4) give false.
    /// </summary>
    public bool IsMain {
      get { return Mode == TrialKotodama.Types.Mode.Select; }
    }
    
    /// <summary>
    /// Field numbers follow this write order rather than the declaration order: Kotodama is field 2
    /// although it is declared after the scalars, and the nested messages are fields 6 to 8.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.TrialKotodama.Types.Mode.Non) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (Kotodama != null) {
        output.WriteMessageArray<global::Msg.UnicodeString>(2, Kotodama);
      }
      if (KotodamaSelect != 0) {
        output.WriteInt32(3, KotodamaSelect);
      }
      if (SceneSelect != 0) {
        output.WriteInt32(4, SceneSelect);
      }
      if (FlashLabel != global::Msg.TrialKotodama.Types.FlashLabel.Stop) {
        output.WriteEnum(5, (int) FlashLabel, FlashLabel);
      }
      // Nested messages are tested only for null, so an empty TrialBullet, Name or Desc is still
      // written as a tag plus a length prefix; CalcSerializedSize makes the same choice.
      if (TrialBullet != null) {
        output.WriteMessage(6, TrialBullet);
      }
      if (Name != null) {
        output.WriteMessage(7, Name);
      }
      if (Desc != null) {
        output.WriteMessage(8, Desc);
      }
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    
    /// <summary>
    /// Example: Mode = Select (3) and SceneSelect = 5 add 2 bytes each, one tag byte and one value
    /// byte. Each nested message adds its tag byte, the varint of its own size, and that size.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.TrialKotodama.Types.Mode.Non) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (Kotodama != null) {
        foreach (global::Msg.UnicodeString element in Kotodama) {
          size += pb::CodedOutputStream.ComputeMessageSize(2, element);
        }
      }
      if (KotodamaSelect != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(3, KotodamaSelect);
      }
      if (SceneSelect != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(4, SceneSelect);
      }
      if (FlashLabel != global::Msg.TrialKotodama.Types.FlashLabel.Stop) {
        size += pb::CodedOutputStream.ComputeEnumSize(5, (int) FlashLabel);
      }
      if (TrialBullet != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(6, TrialBullet);
      }
      if (Name != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(7, Name);
      }
      if (Desc != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(8, Desc);
      }
      return size;
    }
    
    public static TrialKotodama ParseFrom(byte[] data) {
      var me = CreateInstance();
      me.MergeFrom(data);
      return me;
    }
    public static TrialKotodama ParseFrom(global::System.IO.Stream input) {
      var me = CreateInstance();
      me.MergeFrom(input);
      return me;
    }
    public static TrialKotodama ParseFrom (pb::CodedInputStream input) {
      var me = CreateInstance();
      me.MergeFrom(input);
      return me;
    }
    
    /// <summary>
    /// Each tag is the field number times 8 plus the wire type. Varint fields use 8, 24, 32 and 40,
    /// while the list and nested messages use length-delimited type 2, giving 18, 50, 58 and 66.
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
            input.ReadEnum<global::Msg.TrialKotodama.Types.Mode>(ref Mode);
            break;
          case 18:
            if (Kotodama == null) {
              Kotodama = new scg::List<global::Msg.UnicodeString>();
            }
            // Reads into the existing list, with UnicodeString.CreateInstance supplying new
            // elements; MergeFrom itself does not replace the list.
            input.ReadMessageArray<global::Msg.UnicodeString>(tag, Kotodama, global::Msg.UnicodeString.CreateInstance);
            break;
          case 24:
            input.ReadInt32(ref KotodamaSelect);
            break;
          case 32:
            input.ReadInt32(ref SceneSelect);
            break;
          case 40:
            input.ReadEnum<global::Msg.TrialKotodama.Types.FlashLabel>(ref FlashLabel);
            break;
          case 50:
            // Reads into the existing TrialBullet object instead of allocating one, so it must be
            // non-null, as CreateInstance leaves it. Name and Desc below work the same way.
            input.ReadMessage(TrialBullet);
            break;
          case 58:
            input.ReadMessage(Name);
            break;
          case 66:
            input.ReadMessage(Desc);
            break;
        }
      }
    }
  }

  /// <summary>
  /// Request naming a target chapter and scene, plus flags and two ePROGRESS values. Every field is
  /// left out when zero or false, so an all-default request encodes to nothing.
  /// </summary>
  public sealed class DebugSceneJumpRequest : pb::Message {
    public global::Msg.DebugSceneJumpRequest.Types.Mode Mode;
    public int Chapter;
    public int Scene;
    /// <summary>
    /// Typed with the enum from Progress.Types, so its numbers are defined there; WriteTo compares
    /// it with 0 rather than with a named member.
    /// </summary>
    public global::Msg.Progress.Types.ePROGRESS DebugStartOmakeGame;
    public bool StopPreparation;
    public bool SkipSuccessOpening;
    public bool SkipSuccessInGame;
    public global::Msg.Progress.Types.ePROGRESS DebugStartGallery;
    public bool StopKotodamaSelect;
    public bool GoDraEventDrama;
    
    public DebugSceneJumpRequest() { }
    private static readonly DebugSceneJumpRequest defaultInstance = new DebugSceneJumpRequest();
    
    public static DebugSceneJumpRequest CreateInstance() {
      var me = new DebugSceneJumpRequest();
      me.Finish();
      return me;
    }
    
    public static DebugSceneJumpRequest CreateEmpty()
    => new DebugSceneJumpRequest();
    
    public static DebugSceneJumpRequest DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    #region enum Types
    public static class Types {
      /// <summary>
      /// None (0) is left out of the encoding; Load (1) and InProgress (2) are written as field 1.
      /// </summary>
      public enum Mode {
        None = 0,
        Load = 1,
        InProgress = 2,
      }
      
    }
    #endregion
    
    /// <summary>
    /// Writes the ten fields in field-number order, which here matches the declaration order; each
    /// is guarded by the same zero test that CalcSerializedSize uses.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.DebugSceneJumpRequest.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (Chapter != 0) {
        output.WriteInt32(2, Chapter);
      }
      if (Scene != 0) {
        output.WriteInt32(3, Scene);
      }
      if (DebugStartOmakeGame != 0) {
        output.WriteEnum(4, (int) DebugStartOmakeGame, DebugStartOmakeGame);
      }
      if (StopPreparation) {
        output.WriteBool(5, StopPreparation);
      }
      if (SkipSuccessOpening) {
        output.WriteBool(6, SkipSuccessOpening);
      }
      if (SkipSuccessInGame) {
        output.WriteBool(7, SkipSuccessInGame);
      }
      if (DebugStartGallery != 0) {
        output.WriteEnum(8, (int) DebugStartGallery, DebugStartGallery);
      }
      if (StopKotodamaSelect) {
        output.WriteBool(9, StopKotodamaSelect);
      }
      if (GoDraEventDrama) {
        output.WriteBool(10, GoDraEventDrama);
      }
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    
    /// <summary>
    /// Example: Chapter = 2, Scene = 10 and StopPreparation = true add 2 bytes each, giving 6. A
    /// negative Chapter or Scene would take the ten-byte sign-extended varint form.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.DebugSceneJumpRequest.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (Chapter != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(2, Chapter);
      }
      if (Scene != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(3, Scene);
      }
      if (DebugStartOmakeGame != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(4, (int) DebugStartOmakeGame);
      }
      if (StopPreparation) {
        size += pb::CodedOutputStream.ComputeBoolSize(5, StopPreparation);
      }
      if (SkipSuccessOpening) {
        size += pb::CodedOutputStream.ComputeBoolSize(6, SkipSuccessOpening);
      }
      if (SkipSuccessInGame) {
        size += pb::CodedOutputStream.ComputeBoolSize(7, SkipSuccessInGame);
      }
      if (DebugStartGallery != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(8, (int) DebugStartGallery);
      }
      if (StopKotodamaSelect) {
        size += pb::CodedOutputStream.ComputeBoolSize(9, StopKotodamaSelect);
      }
      if (GoDraEventDrama) {
        size += pb::CodedOutputStream.ComputeBoolSize(10, GoDraEventDrama);
      }
      return size;
    }
    
    public static DebugSceneJumpRequest ParseFrom(byte[] data) {
      var me = CreateInstance();
      me.MergeFrom(data);
      return me;
    }
    public static DebugSceneJumpRequest ParseFrom(global::System.IO.Stream input) {
      var me = CreateInstance();
      me.MergeFrom(input);
      return me;
    }
    public static DebugSceneJumpRequest ParseFrom (pb::CodedInputStream input) {
      var me = CreateInstance();
      me.MergeFrom(input);
      return me;
    }
    
    /// <summary>
    /// Every field here uses varint wire type, so each tag is its field number times 8, from 8 for
    /// Mode up to 80 for GoDraEventDrama. An unmatched tag is skipped unless it ends a group.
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
            input.ReadEnum<global::Msg.DebugSceneJumpRequest.Types.Mode>(ref Mode);
            break;
          case 16:
            input.ReadInt32(ref Chapter);
            break;
          case 24:
            input.ReadInt32(ref Scene);
            break;
          case 32:
            // Fields 4 and 8 are both read as Progress.Types.ePROGRESS, so renumbering that enum
            // changes how both are decoded.
            input.ReadEnum<global::Msg.Progress.Types.ePROGRESS>(ref DebugStartOmakeGame);
            break;
          case 40:
            input.ReadBool(ref StopPreparation);
            break;
          case 48:
            input.ReadBool(ref SkipSuccessOpening);
            break;
          case 56:
            input.ReadBool(ref SkipSuccessInGame);
            break;
          case 64:
            input.ReadEnum<global::Msg.Progress.Types.ePROGRESS>(ref DebugStartGallery);
            break;
          case 72:
            input.ReadBool(ref StopKotodamaSelect);
            break;
          case 80:
            input.ReadBool(ref GoDraEventDrama);
            break;
        }
      }
    }
  }

  #endregion
  
}

#endregion Designer generated code

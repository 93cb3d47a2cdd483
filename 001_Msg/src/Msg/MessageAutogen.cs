#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  
  #region Messages
  public sealed partial class HelpManager : pb::Message
  {
    /// <summary>
    /// Shared instance returned by DefaultInstance. Its setters stay public, so any change made
    /// through it is seen by every caller that reads DefaultInstance.
    /// </summary>
    private static readonly HelpManager defaultInstance = new HelpManager();
    
    /// <summary>
    /// Starts at EStatusNone (0), which is also the value WriteTo omits. An unset mode and an
    /// explicit EStatusNone therefore both serialize to zero bytes and decode back as EStatusNone.
    /// </summary>
    private Types.Mode mode_ = global::Msg.HelpManager.Types.Mode.EStatusNone;
    public Types.Mode Mode {
      get { return mode_; }
      set { mode_ = value; }
    }
    
    /// <summary>
    /// The enum numbers are what travels on the wire as field 1. Renumbering a member changes how
    /// existing encoded data decodes.
    /// </summary>
    public static class Types {
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusWaitFlashLoad = 2,
        EStatusWaitFlashCopy = 3,
        EStatusStart = 4,
        EStatusStartWait = 5,
        EStatusMain = 6,
        EStatusEndStart = 7,
        EStatusEnd = 8,
        
      }
      
    }
    
    
    /// <summary>
    /// Builds a new instance and runs Finish on it. Finish is empty here, so the result equals
    /// CreateEmpty's, but ParseFrom goes through this path, so any setup placed in Finish also
    /// applies to parsed messages.
    /// </summary>
    public static HelpManager CreateInstance() {
      HelpManager result = new HelpManager();
            result.Finish();
            return result;
    }

    /// <summary>
    /// Returns a new instance without calling Finish. Fields hold their initializers, with Mode at
    /// EStatusNone.
    /// </summary>
    public static HelpManager CreateEmpty() {
      return new HelpManager();
    }
    
    public static HelpManager DefaultInstance {
      get { return defaultInstance; }
    }

    
    public override void Init() {
        
    }
    public override void Finish () {}
    
    /// <summary>
    /// Parsing starts from a fresh CreateInstance object, so any field missing from data keeps its
    /// initial value. For example, an empty array yields Mode EStatusNone.
    /// </summary>
    public static HelpManager ParseFrom(byte[] data) {
      HelpManager result = CreateInstance();
      result.MergeFrom(data);
      return (HelpManager) result;
    }
    
    public static HelpManager ParseFrom(global::System.IO.Stream input) {
      HelpManager result = CreateInstance();
      result.MergeFrom(input);
      return (HelpManager) result;
    }
    
    public static HelpManager ParseFrom(pb::CodedInputStream input) {
      HelpManager result = CreateInstance();
      result.MergeFrom(input);
      return (HelpManager) result;
    }
    
    /// <summary>
    /// Reads tags until ReadTag returns false. Each tag packs field number and wire type as (field
    /// &lt;&lt; 3) | type, so 8 is field 1 encoded as a varint. Values are assigned into this
    /// instance, so calling it on a populated object overwrites only the fields present in the
    /// input.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
          case 0: {
            // A zero tag is never valid, because field number 0 is reserved in the encoding. The
            // parse stops with an exception.
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            // An end-group tag ends this message when it was embedded as a group. Any other tag
            // this class does not define is passed to SkipField, so decoding continues past it.
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum(ref this.mode_);
            break;
          }
        }
      }
    }
    
    public override void WriteTo(pb::CodedOutputStream output) {
      // Skipping the default keeps a fresh instance at zero bytes. With Mode EStatusMain (6) the
      // field encodes as tag byte 8 then varint 6, two bytes in all.
      if (Mode != global::Msg.HelpManager.Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }
    
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Applies the same conditions as WriteTo. For Mode EStatusEnd (8) this gives 1 tag byte plus 1
    /// value byte, a total of 2.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.HelpManager.Types.Mode.EStatusNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
  }
  
  public sealed partial class CarddessSceneMain : pb::Message
  {
    private static readonly CarddessSceneMain defaultInstance = new CarddessSceneMain();
    
    /// <summary>
    /// None (0) is the default and is not written. A message without field 1 decodes as None.
    /// </summary>
    private Types.Mode mode_ = global::Msg.CarddessSceneMain.Types.Mode.None;
    public Types.Mode Mode {
      get { return mode_; }
      set { mode_ = value; }
    }
    
    /// <summary>
    /// Child messages start as empty, non-null objects. MergeFrom reads into them in place, and
    /// WriteTo emits them even when they hold only defaults.
    /// </summary>
    private global::Msg.CarddessUIMenu carddessUIMenu_ = new global::Msg.CarddessUIMenu();
    public global::Msg.CarddessUIMenu CarddessUIMenu {
      get { return carddessUIMenu_; }
      set { carddessUIMenu_ = value; }
    }
    
    private global::Msg.CarddessUIDialog carddessUIDialog_ = new global::Msg.CarddessUIDialog();
    public global::Msg.CarddessUIDialog CarddessUIDialog {
      get { return carddessUIDialog_; }
      set { carddessUIDialog_ = value; }
    }
    
    private global::Msg.SuccessCharacterSelectUi successCharacterSelectUi_ = new global::Msg.SuccessCharacterSelectUi();
    public global::Msg.SuccessCharacterSelectUi SuccessCharacterSelectUi {
      get { return successCharacterSelectUi_; }
      set { successCharacterSelectUi_ = value; }
    }
    
    public static class Types {
      /// <summary>
      /// Every value from 0 to 49 fits in one varint byte, since a varint holds up to 127 in a
      /// single byte. Field 1 therefore always costs two bytes when written.
      /// </summary>
      public enum Mode {
        None = 0,
        Load = 1,
        Fade = 2,
        In = 3,
        Menu = 4,
        MenuChangeBox = 5,
        MenuSelect = 6,
        MenuOut = 7,
        ExitFOut = 8,
        Exit = 9,
        DebMenuInit = 10,
        DebMenu = 11,
        DebMenuExit = 12,
        DialogIn = 13,
        DialogWait = 14,
        DialogSelect = 15,
        DialogOut = 16,
        BackMenu = 17,
        BackMenuInInit = 18,
        BackMenuIn = 19,
        DrawLots = 20,
        CardDrowInit = 21,
        CardDrowLoad = 22,
        CardDrowIn = 23,
        CardDrowWait = 24,
        CardDrowOut = 25,
        ViewListInit = 26,
        ViewListIn = 27,
        ViewListWait = 28,
        ViewListOut = 29,
        ChangeMatInit = 30,
        ChangeMatIn = 31,
        ChangeMatWait = 32,
        ChangeMatOut = 33,
        CListFOut = 34,
        CListFIn = 35,
        CListIn = 36,
        CListWaitPkg = 37,
        CListWaitWait = 38,
        CListWait = 39,
        CListOut = 40,
        CListOutFOut = 41,
        CListInfoInit = 42,
        CListInfoLoad = 43,
        CListInfo = 44,
        CListInfoClose = 45,
        RetryStartSaveMessage = 46,
        RetryWaitDecideSaveMessage = 47,
        RetryWaitSelectSaveMessage = 48,
        RetryWaitCloseSaveMessage = 49,
        
      }
      
    }
    
    
    public static CarddessSceneMain CreateInstance() {
      CarddessSceneMain result = new CarddessSceneMain();
            result.Finish();
            return result;
    }

    public static CarddessSceneMain CreateEmpty() {
      return new CarddessSceneMain();
    }
    
    public static CarddessSceneMain DefaultInstance {
      get { return defaultInstance; }
    }

    
    public override void Init() {
        
    }
    public override void Finish () {}
    
    public static CarddessSceneMain ParseFrom(byte[] data) {
      CarddessSceneMain result = CreateInstance();
      result.MergeFrom(data);
      return (CarddessSceneMain) result;
    }
    
    public static CarddessSceneMain ParseFrom(global::System.IO.Stream input) {
      CarddessSceneMain result = CreateInstance();
      result.MergeFrom(input);
      return (CarddessSceneMain) result;
    }
    
    public static CarddessSceneMain ParseFrom(pb::CodedInputStream input) {
      CarddessSceneMain result = CreateInstance();
      result.MergeFrom(input);
      return (CarddessSceneMain) result;
    }
    
    /// <summary>
    /// Tags 18, 26 and 34 are fields 2, 3 and 4 with wire type 2 (length-delimited), the encoding
    /// used for nested messages.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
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
            input.ReadEnum(ref this.mode_);
            break;
          }
          case 18: {
             // Reads into the existing carddessUIMenu_ object instead of creating a new one. A
             // child object assigned through the setter before parsing receives the parsed values.
             input.ReadMessage(carddessUIMenu_);
            break;
          }
          case 26: {
             input.ReadMessage(carddessUIDialog_);
            break;
          }
          case 34: {
             input.ReadMessage(successCharacterSelectUi_);
            break;
          }
        }
      }
    }
    
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.CarddessSceneMain.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      // A child is skipped only when a caller has set it to null. With the initial empty
      // CarddessUIMenu, the field is written as tag 18 followed by a zero length, two bytes.
      if (CarddessUIMenu != null) {
        if (true) output.WriteMessage(2, CarddessUIMenu);
      }
      if (CarddessUIDialog != null) {
        if (true) output.WriteMessage(3, CarddessUIDialog);
      }
      if (SuccessCharacterSelectUi != null) {
        if (true) output.WriteMessage(4, SuccessCharacterSelectUi);
      }
    }
    
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// ComputeMessageSize counts the tag, the length prefix and the child's own size. Three empty
    /// children with Mode None therefore give 2 + 2 + 2 = 6 bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.CarddessSceneMain.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (CarddessUIMenu != null) {
        if (true) size += pb::CodedOutputStream.ComputeMessageSize(2, CarddessUIMenu);
      }
      if (CarddessUIDialog != null) {
        if (true) size += pb::CodedOutputStream.ComputeMessageSize(3, CarddessUIDialog);
      }
      if (SuccessCharacterSelectUi != null) {
        if (true) size += pb::CodedOutputStream.ComputeMessageSize(4, SuccessCharacterSelectUi);
      }
      return size;
    }
  }
  
  public sealed partial class CarddessUIMenu : pb::Message
  {
    private static readonly CarddessUIMenu defaultInstance = new CarddessUIMenu();
    
    /// <summary>
    /// None (0) is the default and is omitted by WriteTo.
    /// </summary>
    private Types.Mode mode_ = global::Msg.CarddessUIMenu.Types.Mode.None;
    public Types.Mode Mode {
      get { return mode_; }
      set { mode_ = value; }
    }
    
    public static class Types {
      public enum Mode {
        None = 0,
        Load = 1,
        Cloas = 2,
        In = 3,
        Open = 4,
        Out = 5,
        Max = 6,
        
      }
      
    }
    
    
    public static CarddessUIMenu CreateInstance() {
      CarddessUIMenu result = new CarddessUIMenu();
            result.Finish();
            return result;
    }

    public static CarddessUIMenu CreateEmpty() {
      return new CarddessUIMenu();
    }
    
    public static CarddessUIMenu DefaultInstance {
      get { return defaultInstance; }
    }

    
    public override void Init() {
        
    }
    public override void Finish () {}
    
    public static CarddessUIMenu ParseFrom(byte[] data) {
      CarddessUIMenu result = CreateInstance();
      result.MergeFrom(data);
      return (CarddessUIMenu) result;
    }
    
    public static CarddessUIMenu ParseFrom(global::System.IO.Stream input) {
      CarddessUIMenu result = CreateInstance();
      result.MergeFrom(input);
      return (CarddessUIMenu) result;
    }
    
    public static CarddessUIMenu ParseFrom(pb::CodedInputStream input) {
      CarddessUIMenu result = CreateInstance();
      result.MergeFrom(input);
      return (CarddessUIMenu) result;
    }
    
    /// <summary>
    /// Only field 1 is read. Any other field is skipped, so input carrying more fields still parses
    /// into this class.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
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
            input.ReadEnum(ref this.mode_);
            break;
          }
        }
      }
    }
    
    /// <summary>
    /// An instance in None writes nothing. As a child of CarddessSceneMain it then appears only as
    /// its tag and a zero length.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.CarddessUIMenu.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }
    
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.CarddessUIMenu.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
  }
  
  public sealed partial class CarddessUIDialog : pb::Message
  {
    private static readonly CarddessUIDialog defaultInstance = new CarddessUIDialog();
    
    private Types.Mode mode_ = global::Msg.CarddessUIDialog.Types.Mode.None;
    public Types.Mode Mode {
      get { return mode_; }
      set { mode_ = value; }
    }
    
    /// <summary>
    /// Defaults to Yn (0), which WriteTo omits. A message with no field 2 therefore decodes as Yn.
    /// </summary>
    private Types.DialogType dialogType_ = global::Msg.CarddessUIDialog.Types.DialogType.Yn;
    public Types.DialogType DialogType {
      get { return dialogType_; }
      set { dialogType_ = value; }
    }
    
    public static class Types {
      public enum Mode {
        None = 0,
        Load = 1,
        Cloas = 2,
        In = 3,
        Open = 4,
        Out = 5,
        Select = 6,
        SelectFin = 7,
        Max = 8,
        
      }
      /// <summary>
      /// DialogType is kept apart from Mode and sent as its own field 2, so the dialog's kind and
      /// its progress state change independently.
      /// </summary>
      public enum DialogType {
        Yn = 0,
        Confirm = 1,
        
      }
      
    }
    
    
    public static CarddessUIDialog CreateInstance() {
      CarddessUIDialog result = new CarddessUIDialog();
            result.Finish();
            return result;
    }

    public static CarddessUIDialog CreateEmpty() {
      return new CarddessUIDialog();
    }
    
    public static CarddessUIDialog DefaultInstance {
      get { return defaultInstance; }
    }

    
    public override void Init() {
        
    }
    public override void Finish () {}
    
    public static CarddessUIDialog ParseFrom(byte[] data) {
      CarddessUIDialog result = CreateInstance();
      result.MergeFrom(data);
      return (CarddessUIDialog) result;
    }
    
    public static CarddessUIDialog ParseFrom(global::System.IO.Stream input) {
      CarddessUIDialog result = CreateInstance();
      result.MergeFrom(input);
      return (CarddessUIDialog) result;
    }
    
    public static CarddessUIDialog ParseFrom(pb::CodedInputStream input) {
      CarddessUIDialog result = CreateInstance();
      result.MergeFrom(input);
      return (CarddessUIDialog) result;
    }
    
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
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
            input.ReadEnum(ref this.mode_);
            break;
          }
          // Tag 16 is field 2 encoded as a varint, which holds DialogType.
          case 16: {
            input.ReadEnum(ref this.dialogType_);
            break;
          }
        }
      }
    }
    
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.CarddessUIDialog.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      // Mode Open (4) with DialogType Confirm (1) writes 8, 4, 16, 1, four bytes. With DialogType
      // Yn only the first two bytes appear.
      if (DialogType != global::Msg.CarddessUIDialog.Types.DialogType.Yn) {
        output.WriteEnum(2, (int) DialogType, DialogType);
      }
    }
    
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.CarddessUIDialog.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      // Mirrors the DialogType check in WriteTo, so a Yn dialog adds nothing to the size.
      if (DialogType != global::Msg.CarddessUIDialog.Types.DialogType.Yn) {
        size += pb::CodedOutputStream.ComputeEnumSize(2, (int) DialogType);
      }
      return size;
    }
  }
  
  /// <summary>
  /// エクストラガチャのステートマシンを動かすための通信を行う際に利用する Protocol Buffer
  /// </summary>
  public sealed partial class ExtraTop : pb::Message, global::Msg.IInputProto, global::Msg.IStateMachineProto
  {
    private static readonly ExtraTop defaultInstance = new ExtraTop();
    
    private Types.Mode mode_ = global::Msg.ExtraTop.Types.Mode.EStatusNone;
    public Types.Mode Mode {
      get { return mode_; }
      set { mode_ = value; }
    }
    
    /// <summary>
    /// Repeated field 2. Each UnicodeString is written as its own length-delimited entry tagged 18.
    /// </summary>
    private scg::List<global::Msg.UnicodeString> names_ = new scg::List<global::Msg.UnicodeString>();
    public scg::List<global::Msg.UnicodeString> Names {
      get { return names_; }
      set { names_ = value; }
    }
    
    /// <summary>
    /// Child message for field 3. It starts non-null and is read in place by MergeFrom.
    /// </summary>
    private global::Msg.FlashAnim flashAnim_ = new global::Msg.FlashAnim();
    public global::Msg.FlashAnim FlashAnim {
      get { return flashAnim_; }
      set { flashAnim_ = value; }
    }
    
    /// <summary>
    /// Int32 field 4. Only 0 is treated as the default and skipped on write.
    /// </summary>
    private int selectCursor_;
    public int SelectCursor {
      get { return selectCursor_; }
      set { selectCursor_ = value; }
    }
    
    /// <summary>
    /// Repeated bool field 5. MergeFrom accepts it either as one value per tag or in the packed,
    /// length-delimited form.
    /// </summary>
    private scg::List<bool> newFlag_ = new scg::List<bool>();
    public scg::List<bool> NewFlag {
      get { return newFlag_; }
      set { newFlag_ = value; }
    }
    
    /// <summary>
    /// True for every declared Mode from EStatusInitialize upward, including EStatusEnd and
    /// EStatusMax. Only EStatusNone reads as inactive.
    /// </summary>
    public bool IsActive {
        get {
            return mode_ >= Types.Mode.EStatusInitialize;
        }
    }
    
    /// <summary>
    /// True only in EStatusMain (8). The save-window and ending states count as active but not
    /// main.
    /// </summary>
    public bool IsMain {
        get {
            return mode_ == Types.Mode.EStatusMain;
        }
    }
    
    public static class Types {
      /// <summary>
      /// ステートマシンを動かすための Enum
      /// </summary>
      public enum Mode {
        /// <summary>
        /// なし
        /// </summary>
        EStatusNone = 0,
        /// <summary>
        /// 初期化
        /// </summary>
        EStatusInitialize = 1,
        /// <summary>
        /// ロード画面挟み
        /// </summary>
        EStatusLoadWait = 2,
        /// <summary>
        /// SE初期化挟み
        /// </summary>
        EStatusSeLoadWait = 3,
        /// <summary>
        /// 開始演出開始
        /// </summary>
        EStatusStart = 4,
        /// <summary>
        /// 開始演出待機
        /// </summary>
        EStatusStartWait = 5,
        /// <summary>
        /// 開始演出（選択）開始
        /// </summary>
        EStatusStartSelect = 6,
        /// <summary>
        /// 開始演出（選択）待機
        /// </summary>
        EStatusStartSelectWait = 7,
        /// <summary>
        /// 表示状態
        /// </summary>
        EStatusMain = 8,
        /// <summary>
        /// 保存確認ウィンドウ開始
        /// </summary>
        EStatusSaveStartWinmdow = 9,
        /// <summary>
        /// 保存確認ウィンドウ待機
        /// </summary>
        EStatusSaveWaitWinmdow = 10,
        /// <summary>
        /// Yesを押したときの待機中
        /// </summary>
        EStatusSave = 11,
        /// <summary>
        /// 終了開始（Yesを押した時）
        /// </summary>
        EStatusEndOkStart = 12,
        /// <summary>
        /// 終了開始（Noを押した時）
        /// </summary>
        EStatusEndOkCansel = 13,
        /// <summary>
        /// 終了開始（キャンセルを押した時）
        /// </summary>
        EStatusEndCanselStart = 14,
        /// <summary>
        /// 終了演出待機
        /// </summary>
        EStatusEnd = 15,
        /// <summary>
        /// EStatusMax equals the number of states declared before it (0 through 15).
        /// </summary>
        EStatusMax = 16,
        
      }
      
    }
    
    
    public static ExtraTop CreateInstance() {
      ExtraTop result = new ExtraTop();
            result.Finish();
            return result;
    }

    public static ExtraTop CreateEmpty() {
      return new ExtraTop();
    }
    
    public static ExtraTop DefaultInstance {
      get { return defaultInstance; }
    }

    
    public override void Init() {
        
    }
    public override void Finish () {}
    
    public static ExtraTop ParseFrom(byte[] data) {
      ExtraTop result = CreateInstance();
      result.MergeFrom(data);
      return (ExtraTop) result;
    }
    
    public static ExtraTop ParseFrom(global::System.IO.Stream input) {
      ExtraTop result = CreateInstance();
      result.MergeFrom(input);
      return (ExtraTop) result;
    }
    
    public static ExtraTop ParseFrom(pb::CodedInputStream input) {
      ExtraTop result = CreateInstance();
      result.MergeFrom(input);
      return (ExtraTop) result;
    }
    
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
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
            input.ReadEnum(ref this.mode_);
            break;
          }
          case 18: {
             // The list is rebuilt only if a caller set it to null. It is not cleared before
             // reading, so entries already present are not removed here.
             if (this.names_ == null) {
               this.names_ = new scg::List<global::Msg.UnicodeString>();
             }
             // CreateInstance is passed as the element factory, so each name is built the same way
             // ParseFrom builds a top-level message.
             input.ReadMessageArray(tag, this.names_, global::Msg.UnicodeString.CreateInstance);
            break;
          }
          case 26: {
             input.ReadMessage(flashAnim_);
            break;
          }
          case 32: {
            // Tag 32 is field 4 as a varint. SelectCursor 3 arrives as the two bytes 32, 3.
            input.ReadInt32(ref this.selectCursor_);
            break;
          }
          // Tag 40 is field 5 as a single varint, and 42 is field 5 length-delimited, the packed
          // form. Both reach ReadBoolArray along with the tag, so the reader can tell which layout
          // follows.
          case 42:
          case 40: {
            // Same null guard as for names_. The list is recreated only when null and is otherwise
            // read into as is.
            if (this.newFlag_ == null) {
              this.newFlag_ = new scg::List<bool>();
            }
            input.ReadBoolArray(tag, this.newFlag_);
            break;
          }
        }
      }
    }
    
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.ExtraTop.Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      // The lists are guarded only against null, not against being empty. Empty lists are still
      // handed to WriteMessageArray and WriteBoolArray.
      if (names_ != null) {
        output.WriteMessageArray(2, names_);
      }
      if (FlashAnim != null) {
        if (true) output.WriteMessage(3, FlashAnim);
      }
      // Only 0 is skipped, so a negative cursor is still written. A cursor of 3 gives tag 32 and
      // value 3, two bytes.
      if (SelectCursor != 0) {
        output.WriteInt32(4, SelectCursor);
      }
      if (newFlag_ != null) {
        output.WriteBoolArray(5, newFlag_);
      }
    }
    
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.ExtraTop.Types.Mode.EStatusNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      // Adds one tagged entry per name. Two names whose own sizes are 5 and 0 add (1+1+5) +
      // (1+1+0) = 9 bytes.
      if (names_ != null) {
        foreach (global::Msg.UnicodeString i in names_){
            size += pb::CodedOutputStream.ComputeMessageSize(2, i);
        }
      }
      if (FlashAnim != null) {
        if (true) size += pb::CodedOutputStream.ComputeMessageSize(3, FlashAnim);
      }
      if (SelectCursor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(4, SelectCursor);
      }
      // Counts each flag as a separate field-5 entry of 2 bytes (tag 40 plus one value byte).
      // Three flags add 6 bytes whatever their values.
      if (newFlag_ != null) {
        foreach (bool flag in newFlag_) {
            size += pb::CodedOutputStream.ComputeBoolSize(5, flag);
        }
      }
      return size;
    }
  }
  
  /// <summary>
  /// アナグラムモードの状態遷移管理を行います。
  /// </summary>
  public sealed partial class Anagram : pb::Message, global::Msg.IInputProto, global::Msg.IStateMachineProto
  {
    private static readonly Anagram defaultInstance = new Anagram();
    
    /// <summary>
    /// EStatusBoot (0) is both the starting state and the default omitted on write. IsActive treats
    /// it as inactive.
    /// </summary>
    private Types.Mode mode_ = global::Msg.Anagram.Types.Mode.EStatusBoot;
    public Types.Mode Mode {
      get { return mode_; }
      set { mode_ = value; }
    }
    
    /// <summary>
    /// Bool fields 2 and 3 are written only when true, so false and absent decode the same way.
    /// </summary>
    private bool dispQuestion_;
    public bool DispQuestion {
      get { return dispQuestion_; }
      set { dispQuestion_ = value; }
    }
    
    private bool helpOpen_;
    public bool HelpOpen {
      get { return helpOpen_; }
      set { helpOpen_ = value; }
    }
    
    /// <summary>
    /// Any state after EStatusBoot counts as active, EStatusExit (19) included.
    /// </summary>
    public bool IsActive {
        get {
            return (int)mode_ > 0;
        }
    }
    
    /// <summary>
    /// Covers the five states EStatusPlaying through EStatusCatch (5 to 9). States such as
    /// EStatusHelp or EStatusTimeUp return false even though they are active.
    /// </summary>
    public bool IsMain {
        get {
            switch (mode_) {
                case Types.Mode.EStatusPlaying:
                case Types.Mode.EStatusSpot:
                case Types.Mode.EStatusConcentration:
                case Types.Mode.EStatusConcentrationSpot:
                case Types.Mode.EStatusCatch:
                    return true;
                default:
                    return false;
            }
        }
    }
    
    public static class Types {
      public enum Mode {
        EStatusBoot = 0,
        EStatusLoading = 1,
        EStatusGameStart = 2,
        EStatusInitialA = 3,
        EStatusPlayStart = 4,
        EStatusPlaying = 5,
        EStatusSpot = 6,
        EStatusConcentration = 7,
        EStatusConcentrationSpot = 8,
        EStatusCatch = 9,
        EStatusMonokuma = 10,
        EStatusHelp = 11,
        EStatusSucceed = 12,
        EStatusKai = 13,
        EStatusCapture = 14,
        EStatusTimeUp = 15,
        EStatusGameOver = 16,
        EStatusGameEnd = 17,
        EStatusDestroy = 18,
        EStatusExit = 19,
        
      }
      
    }
    
    
    public static Anagram CreateInstance() {
      Anagram result = new Anagram();
            result.Finish();
            return result;
    }

    public static Anagram CreateEmpty() {
      return new Anagram();
    }
    
    public static Anagram DefaultInstance {
      get { return defaultInstance; }
    }

    
    public override void Init() {
        
    }
    public override void Finish () {}
    
    public static Anagram ParseFrom(byte[] data) {
      Anagram result = CreateInstance();
      result.MergeFrom(data);
      return (Anagram) result;
    }
    
    public static Anagram ParseFrom(global::System.IO.Stream input) {
      Anagram result = CreateInstance();
      result.MergeFrom(input);
      return (Anagram) result;
    }
    
    public static Anagram ParseFrom(pb::CodedInputStream input) {
      Anagram result = CreateInstance();
      result.MergeFrom(input);
      return (Anagram) result;
    }
    
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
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
            input.ReadEnum(ref this.mode_);
            break;
          }
          // Tags 16 and 24 are fields 2 and 3 as varints, holding DispQuestion and HelpOpen.
          case 16: {
            input.ReadBool(ref this.dispQuestion_);
            break;
          }
          case 24: {
            input.ReadBool(ref this.helpOpen_);
            break;
          }
        }
      }
    }
    
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.Anagram.Types.Mode.EStatusBoot) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      // With Mode EStatusPlaying (5) and both flags true, WriteTo emits 8, 5, 16, 1, 24, 1, six
      // bytes. With both flags false only the first two bytes remain.
      if (DispQuestion != false) {
        output.WriteBool(2, DispQuestion);
      }
      if (HelpOpen != false) {
        output.WriteBool(3, HelpOpen);
      }
    }
    
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.Anagram.Types.Mode.EStatusBoot) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (DispQuestion != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(2, DispQuestion);
      }
      if (HelpOpen != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(3, HelpOpen);
      }
      return size;
    }
  }
  
  public sealed partial class TheoryArmingGameMain : pb::Message, global::Msg.IInputProto, global::Msg.IStateMachineProto
  {
    private static readonly TheoryArmingGameMain defaultInstance = new TheoryArmingGameMain();
    
    /// <summary>
    /// EGameStatusNone (0) is the default, is not written, and is the only state IsActive reports
    /// as inactive.
    /// </summary>
    private Types.Mode mode_ = global::Msg.TheoryArmingGameMain.Types.Mode.EGameStatusNone;
    public Types.Mode Mode {
      get { return mode_; }
      set { mode_ = value; }
    }
    
    /// <summary>
    /// Child messages for fields 2 and 4 start non-null and are read in place. WriteTo emits them
    /// unless a caller sets them to null.
    /// </summary>
    private global::Msg.TheoryArmingMusic theoryArmingMusic_ = new global::Msg.TheoryArmingMusic();
    public global::Msg.TheoryArmingMusic TheoryArmingMusic {
      get { return theoryArmingMusic_; }
      set { theoryArmingMusic_ = value; }
    }
    
    private bool isHelpOpen_;
    public bool IsHelpOpen {
      get { return isHelpOpen_; }
      set { isHelpOpen_ = value; }
    }
    
    private global::Msg.TheoryArmingLq theoryArmingLq_ = new global::Msg.TheoryArmingLq();
    public global::Msg.TheoryArmingLq TheoryArmingLq {
      get { return theoryArmingLq_; }
      set { theoryArmingLq_ = value; }
    }
    
    /// <summary>
    /// Inactive only in EGameStatusNone (0). Pause and end states still count as active.
    /// </summary>
    public bool IsActive {
        get {
            return (int)mode_ > 0;
        }
    }
    
    /// <summary>
    /// Only the regular phase-game state counts here. The last phase is reported separately by
    /// IsLastPhaseGame, so a caller that needs both must check each.
    /// </summary>
    public bool IsMain {
        get {
            return mode_ == Types.Mode.EGameStatusPhaseGame;
        }
    }
    
    public bool IsLastPhaseGame {
        get {
            return mode_ == Types.Mode.EGameStatusLastPhaseGame;
        }
    }
    
    public static class Types {
      public enum Mode {
        EGameStatusNone = 0,
        EGameStatusInitialzie = 1,
        EGameStatusPhaseStart = 2,
        EGameStatusPhaseStartWait = 3,
        EGameStatusPhaseGame = 4,
        EGameStatusPhaseBreak = 5,
        EGameStatusPhaseEnd = 6,
        EGameStatusLastPhaseStart = 7,
        EGameStatusLastPhaseGame = 8,
        EGameStatusLastPhaseEnd = 9,
        EGameStatusEnd = 10,
        EGameStatusPause = 11,
        
      }
      
    }
    
    
    public static TheoryArmingGameMain CreateInstance() {
      TheoryArmingGameMain result = new TheoryArmingGameMain();
            result.Finish();
            return result;
    }

    public static TheoryArmingGameMain CreateEmpty() {
      return new TheoryArmingGameMain();
    }
    
    public static TheoryArmingGameMain DefaultInstance {
      get { return defaultInstance; }
    }

    
    public override void Init() {
        
    }
    public override void Finish () {}
    
    public static TheoryArmingGameMain ParseFrom(byte[] data) {
      TheoryArmingGameMain result = CreateInstance();
      result.MergeFrom(data);
      return (TheoryArmingGameMain) result;
    }
    
    public static TheoryArmingGameMain ParseFrom(global::System.IO.Stream input) {
      TheoryArmingGameMain result = CreateInstance();
      result.MergeFrom(input);
      return (TheoryArmingGameMain) result;
    }
    
    public static TheoryArmingGameMain ParseFrom(pb::CodedInputStream input) {
      TheoryArmingGameMain result = CreateInstance();
      result.MergeFrom(input);
      return (TheoryArmingGameMain) result;
    }
    
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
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
            input.ReadEnum(ref this.mode_);
            break;
          }
          // Field 3 (tag 24) is a bool varint sitting between the two length-delimited child
          // messages at tags 18 and 34.
          case 18: {
             input.ReadMessage(theoryArmingMusic_);
            break;
          }
          case 24: {
            input.ReadBool(ref this.isHelpOpen_);
            break;
          }
          case 34: {
             input.ReadMessage(theoryArmingLq_);
            break;
          }
        }
      }
    }
    
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.TheoryArmingGameMain.Types.Mode.EGameStatusNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (TheoryArmingMusic != null) {
        if (true) output.WriteMessage(2, TheoryArmingMusic);
      }
      // IsHelpOpen is written only when true. With Mode EGameStatusPause (11) and the help flag
      // set, these two fields take 8, 11, 24, 1, four bytes before the children.
      if (IsHelpOpen != false) {
        output.WriteBool(3, IsHelpOpen);
      }
      if (TheoryArmingLq != null) {
        if (true) output.WriteMessage(4, TheoryArmingLq);
      }
    }
    
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Same conditions as WriteTo. The two children always add at least their tag and length byte
    /// while they are non-null.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.TheoryArmingGameMain.Types.Mode.EGameStatusNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (TheoryArmingMusic != null) {
        if (true) size += pb::CodedOutputStream.ComputeMessageSize(2, TheoryArmingMusic);
      }
      if (IsHelpOpen != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(3, IsHelpOpen);
      }
      if (TheoryArmingLq != null) {
        if (true) size += pb::CodedOutputStream.ComputeMessageSize(4, TheoryArmingLq);
      }
      return size;
    }
  }
  
  /// <summary>
  /// 理論武装で流れてくる単語のデータを定義するクラスです。
  /// </summary>
  public sealed partial class TheoryMusicWordData : pb::Message
  {
    private static readonly TheoryMusicWordData defaultInstance = new TheoryMusicWordData();
    
    /// <summary>
    /// Position is field 1 (tag 10) and is read into the existing DrsVector2 rather than replaced.
    /// </summary>
    private global::Msg.DrsVector2 position_ = new global::Msg.DrsVector2();
    public global::Msg.DrsVector2 Position {
      get { return position_; }
      set { position_ = value; }
    }
    
    /// <summary>
    /// Defaults to EInputTimingTypeDisable (0), which WriteTo omits.
    /// </summary>
    private Types.InputTimingType inputTimingType_ = global::Msg.TheoryMusicWordData.Types.InputTimingType.EInputTimingTypeDisable;
    public Types.InputTimingType InputTimingType {
      get { return inputTimingType_; }
      set { inputTimingType_ = value; }
    }
    
    private Types.SiteType siteType_ = global::Msg.TheoryMusicWordData.Types.SiteType.ESiteTypeNone;
    public Types.SiteType SiteType {
      get { return siteType_; }
      set { siteType_ = value; }
    }
    
    /// <summary>
    /// Depends only on SiteType. An InputTimingType of EInputTimingTypeEnableBarrage does not make
    /// this true by itself.
    /// </summary>
    public bool IsBarrage {
        get { return siteType_ == Types.SiteType.ESiteTypeBarrage; }
    }
    
    public static class Types {
      /// <summary>
      /// 判定受付タイミングタイプ
      /// </summary>
      public enum InputTimingType {
        /// <summary>
        /// 判定を受付対応していません。
        /// </summary>
        EInputTimingTypeDisable = 0,
        /// <summary>
        /// 弾幕のヒットの判定を受け付けます。　hitをもとに判定してもらいます
        /// </summary>
        EInputTimingTypeEnableBarrage = 1,
        /// <summary>
        /// ミス判定受けつけタイミング
        /// </summary>
        EInputTimingTypeMiss = 2,
        /// <summary>
        /// ヒットの判定を受け付けタイミング
        /// </summary>
        EInputTimingTypeHit = 3,
        /// <summary>
        /// クリティカルの判定を受け付けタイミング
        /// </summary>
        EInputTimingTypeCritical = 4,
        /// <summary>
        /// ミス判定受けつけタイミング
        /// </summary>
        EInputTimingTypeLpMiss = 5,
        /// <summary>
        /// ヒットの判定を受け付けタイミング
        /// </summary>
        EInputTimingTypeLpHit = 6,
        /// <summary>
        /// クリティカルの判定を受け付けタイミング
        /// </summary>
        EInputTimingTypeLpCritical = 7,
        /// <summary>
        /// EInputTimingTypeMax equals the number of timing types declared before it (0 through 7).
        /// </summary>
        EInputTimingTypeMax = 8,
        
      }
      /// <summary>
      /// サイトで定義されている選択肢
      /// </summary>
      public enum SiteType {
        /// <summary>
        /// ESiteTypeNone (0) is the default and is not written.
        /// </summary>
        ESiteTypeNone = 0,
        /// <summary>
        /// 通常サイト
        /// </summary>
        ESiteTypeNormal = 1,
        /// <summary>
        /// ロングプレスサイト
        /// </summary>
        ESiteTypeLongPress = 2,
        /// <summary>
        /// 弾幕サイト
        /// </summary>
        ESiteTypeBarrage = 3,
        /// <summary>
        /// ESiteTypeMax equals the number of site types declared before it (0 through 3).
        /// </summary>
        ESiteTypeMax = 4,
        
      }
      
    }
    
    
    public static TheoryMusicWordData CreateInstance() {
      TheoryMusicWordData result = new TheoryMusicWordData();
            result.Finish();
            return result;
    }

    public static TheoryMusicWordData CreateEmpty() {
      return new TheoryMusicWordData();
    }
    
    public static TheoryMusicWordData DefaultInstance {
      get { return defaultInstance; }
    }

    
    public override void Init() {
        
    }
    public override void Finish () {}
    
    public static TheoryMusicWordData ParseFrom(byte[] data) {
      TheoryMusicWordData result = CreateInstance();
      result.MergeFrom(data);
      return (TheoryMusicWordData) result;
    }
    
    public static TheoryMusicWordData ParseFrom(global::System.IO.Stream input) {
      TheoryMusicWordData result = CreateInstance();
      result.MergeFrom(input);
      return (TheoryMusicWordData) result;
    }
    
    public static TheoryMusicWordData ParseFrom(pb::CodedInputStream input) {
      TheoryMusicWordData result = CreateInstance();
      result.MergeFrom(input);
      return (TheoryMusicWordData) result;
    }
    
    /// <summary>
    /// The switch lists tag 16 before tag 10, but case order has no effect. Fields are handled in
    /// whatever order they arrive.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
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
          case 16: {
            input.ReadEnum(ref this.inputTimingType_);
            break;
          }
          case 10: {
             input.ReadMessage(position_);
            break;
          }
          case 24: {
            input.ReadEnum(ref this.siteType_);
            break;
          }
        }
      }
    }
    
    /// <summary>
    /// Writes fields in number order 1, 2, 3. Position goes out whenever it is non-null, while
    /// SiteType ESiteTypeBarrage adds tag 24 and value 3 after any timing type.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Position != null) {
        if (true) output.WriteMessage(1, Position);
      }
      if (InputTimingType != global::Msg.TheoryMusicWordData.Types.InputTimingType.EInputTimingTypeDisable) {
        output.WriteEnum(2, (int) InputTimingType, InputTimingType);
      }
      if (SiteType != global::Msg.TheoryMusicWordData.Types.SiteType.ESiteTypeNone) {
        output.WriteEnum(3, (int) SiteType, SiteType);
      }
    }
    
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Position always contributes its tag, its length prefix and its own size while it is
    /// non-null. The two enums add 2 bytes each only when they are not their defaults.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Position != null) {
        if (true) size += pb::CodedOutputStream.ComputeMessageSize(1, Position);
      }
      if (InputTimingType != global::Msg.TheoryMusicWordData.Types.InputTimingType.EInputTimingTypeDisable) {
        size += pb::CodedOutputStream.ComputeEnumSize(2, (int) InputTimingType);
      }
      if (SiteType != global::Msg.TheoryMusicWordData.Types.SiteType.ESiteTypeNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(3, (int) SiteType);
      }
      return size;
    }
  }
  #endregion
  
}

#endregion Designer generated code

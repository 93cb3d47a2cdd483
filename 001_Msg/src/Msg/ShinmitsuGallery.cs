/*
 * Defines protocol-buffer messages that each carry a Mode enum stepping through named states,
 * plus, in some, cursor positions, flags, text and nested animation messages. Every class follows
 * one pattern: ParseFrom builds an instance with CreateInstance and fills it through MergeFrom,
 * which switches on each wire tag. SerializedSize and WriteTo visit the same fields in
 * field-number order under the same tests, so the reported size matches the bytes written. Scalars
 * at their default (zero, false, the 0 enum member) are left out on write, while sub-message
 * fields are written whenever they are non-null. Nested messages and lists go through the same
 * reader and writer calls as their parent.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  
  /// <summary>
  /// Message with one field, Mode as field 1. An instance at EStatusNone serializes to zero bytes,
  /// and parsing zero bytes gives back EStatusNone, so the default round-trips.
  /// </summary>
  public sealed class ShinmitsuGallery : pb::Message {
    public ShinmitsuGallery() { }
    /// <summary>
    /// Shared by every caller of DefaultInstance; Mode is a public field, so a write through
    /// DefaultInstance is seen by all of them and it must be treated as read-only.
    /// </summary>
    private static readonly ShinmitsuGallery defaultInstance = new ShinmitsuGallery();
    
    /// <summary>
    /// Runs Finish after construction. ParseFrom goes through this path, so anything placed in
    /// Finish also reaches parsed messages.
    /// </summary>
    public static ShinmitsuGallery CreateInstance() {
      ShinmitsuGallery message = new ShinmitsuGallery();
      message.Finish();
      return message;
    }
    
    /// <summary>
    /// Skips Finish; since Finish is empty here, the object matches CreateInstance's and its Mode
    /// is EStatusNone.
    /// </summary>
    public static ShinmitsuGallery CreateEmpty() {
      return new ShinmitsuGallery();
    }

    public static ShinmitsuGallery DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    public static class Types {
      public enum Mode {
        /// <summary>
        /// EStatusMax equals the count of states before it (0 to 11). After EStatusMain the numbers
        /// differ from SoundGallery.Types.Mode (EStatusEndStart is 10 here, 6 there), so the two
        /// enums can't be converted by number.
        /// </summary>
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusLoadWait = 2,
        EStatusStart = 3,
        EStatusStartWait = 4,
        EStatusMain = 5,
        EStatusSeBankLoadWait = 6,
        EStatusScriptStartWait = 7,
        EStatusScript = 8,
        EStatusScriptEnd = 9,
        EStatusEndStart = 10,
        EStatusEnd = 11,
        EStatusMax = 12,
      }
      
    }
    
    public Types.Mode Mode;
    
    /// <summary>
    /// Starts from a fresh instance, so fields absent from the data keep their defaults; the array
    /// goes to the inherited MergeFrom overload.
    /// </summary>
    public static ShinmitsuGallery ParseFrom(byte[] data) {
      ShinmitsuGallery message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }

    public static ShinmitsuGallery ParseFrom(global::System.IO.Stream input) {
      ShinmitsuGallery message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    /// <summary>
    /// Parsing runs until ReadTag returns false, so the end or limit of the given stream decides
    /// where this message stops.
    /// </summary>
    public static ShinmitsuGallery ParseFrom(pb::CodedInputStream input) {
      ShinmitsuGallery message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    /// <summary>
    /// Reads tags until ReadTag returns false. Tag 0 is never valid and throws; an end-group tag
    /// returns at once, ending a message embedded as a group; any other unknown tag is skipped, so
    /// data carrying extra fields still parses. Tag 8 is field 1 with varint wire type (1 &lt;&lt;
    /// 3 | 0).
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
          case 0: {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          // Listed before case 8, but C# matches switch cases by value, not by order.
          default: {
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return ;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum(ref this.Mode);
            break;
          }
        }
      }
    }
    
    /// <summary>
    /// Recomputed on every read with nothing cached, so it stays correct after fields change.
    /// </summary>
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    /// <summary>
    /// Example: Mode = EStatusMain (5) gives one tag byte for field 1 plus one varint byte for 5,
    /// so 2; WriteTo then emits 0x08 0x05.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != Types.Mode.EStatusNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    /// <summary>
    /// Must test the same condition as CalcSerializedSize; a parent embedding this message writes
    /// the computed size as the length prefix ahead of these bytes.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }
  }
  
  /// <summary>
  /// Same shape as ShinmitsuGallery, with Mode as field 1, but a shorter state list in which
  /// EStatusMain is followed directly by EStatusEndStart.
  /// </summary>
  public sealed class SoundGallery : pb::Message {
    public SoundGallery() { }
    private static readonly SoundGallery defaultInstance = new SoundGallery();
    
    public static SoundGallery CreateInstance() {
      SoundGallery message = new SoundGallery();
      message.Finish();
      return message;
    }
    
    public static SoundGallery CreateEmpty() {
      return new SoundGallery();
    }

    public static SoundGallery DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    public static class Types {
      /// <summary>
      /// EStatusMax (8) equals the count of states 0 to 7.
      /// </summary>
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusLoadWait = 2,
        EStatusStart = 3,
        EStatusStartWait = 4,
        EStatusMain = 5,
        EStatusEndStart = 6,
        EStatusEnd = 7,
        EStatusMax = 8,
      }
      
    }
    
    public Types.Mode Mode;
    
    public static SoundGallery ParseFrom(byte[] data) {
      SoundGallery message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }

    public static SoundGallery ParseFrom(global::System.IO.Stream input) {
      SoundGallery message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    public static SoundGallery ParseFrom(pb::CodedInputStream input) {
      SoundGallery message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    /// <summary>
    /// Same tag handling as ShinmitsuGallery.MergeFrom: 0 throws, end-group returns, unknown tags
    /// are skipped, tag 8 reads Mode.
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
              return ;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum(ref this.Mode);
            break;
          }
        }
      }
    }
    
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    /// <summary>
    /// Mode is omitted at EStatusNone, so a default SoundGallery has SerializedSize 0 and writes
    /// nothing.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != Types.Mode.EStatusNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }
  }
  
  /// <summary>
  /// Holds a repeated list of ListInfo entries (field 1), one FlashAnim sub-message (field 2) and
  /// SelectCursor (field 3). Field numbers follow the wire format, not the order the fields are
  /// declared in.
  /// </summary>
  public sealed class ExtraCommonList : pb::Message {
    public ExtraCommonList() { }
    private static readonly ExtraCommonList defaultInstance = new ExtraCommonList();
    
    public static ExtraCommonList CreateInstance() {
      ExtraCommonList message = new ExtraCommonList();
      message.Finish();
      return message;
    }
    
    public static ExtraCommonList CreateEmpty() {
      return new ExtraCommonList();
    }

    public static ExtraCommonList DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    public static class Types {
      /// <summary>
      /// EListStatusUnknown (0) is the default and is never written by ListInfo.
      /// </summary>
      public enum EListStatus {
        EListStatusUnknown = 0,
        EListStatusOpen = 1,
        EListStatusNormal = 2,
        EListStatusMax = 3,
      }
      
      public enum FLASH {
        EFlashExtraCommonList = 0,
        EFlashExtraCommonListScroll = 1,
        EFlashExtraBikkuri = 2,
        EFlashMax = 3,
      }
      
      /// <summary>
      /// One list entry: MBNewFlg (field 1), M_ListStatus (field 2), MPTextBuffer (field 3, a
      /// nested UnicodeString) and M_Price (field 4).
      /// </summary>
      public sealed class ListInfo : pb::Message {
        public ListInfo() { }
        private static readonly ListInfo defaultInstance = new ListInfo();
        
        public static ListInfo CreateInstance() {
          ListInfo message = new ListInfo();
          message.Finish();
          return message;
        }
        
        public static ListInfo CreateEmpty() {
          return new ListInfo();
        }

        public static ListInfo DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override void Init() {
        }
        
        public override void Finish() {
        }
        
        public bool MBNewFlg;
        public global::Msg.ExtraCommonList.Types.EListStatus M_ListStatus;
        public int M_Price;
        /// <summary>
        /// Starts as an empty instance so MergeFrom can read into it; while it is non-null it is
        /// written on every serialization, even when empty.
        /// </summary>
        public Msg.UnicodeString MPTextBuffer = new Msg.UnicodeString();
        
        public static ListInfo ParseFrom(byte[] data) {
          ListInfo message = CreateInstance();
          message.MergeFrom(data);
          return message;
        }

        public static ListInfo ParseFrom(global::System.IO.Stream input) {
          ListInfo message = CreateInstance();
          message.MergeFrom(input);
          return message;
        }

        public static ListInfo ParseFrom(pb::CodedInputStream input) {
          ListInfo message = CreateInstance();
          message.MergeFrom(input);
          return message;
        }
        /// <summary>
        /// Tags by field: 8 is field 1 varint, 16 field 2 varint, 26 field 3 length-delimited (3
        /// &lt;&lt; 3 | 2), 32 field 4 varint. A scalar that appears twice keeps the last value
        /// read, while the text is read into the existing MPTextBuffer object rather than a new
        /// one.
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
                  return ;
                }
                input.SkipField();
                break;
              }
              case 8: {
                input.ReadBool(ref this.MBNewFlg);
                break;
              }
              case 16: {
                input.ReadEnum(ref this.M_ListStatus);
                break;
              }
              case 26: {
                input.ReadMessage(this.MPTextBuffer);
                break;
              }
              case 32: {
                input.ReadInt32(ref this.M_Price);
                break;
              }
            }
          }
        }
        
        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        /// <summary>
        /// Example: MBNewFlg true adds 2 (tag plus one byte), M_ListStatus Open (1) adds 2, M_Price
        /// 300 adds 3 (tag plus two varint bytes), plus the text field's tag, length and body. A
        /// negative M_Price takes ten varint bytes as Int32, so 11 in all.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (MBNewFlg) {
            size += pb::CodedOutputStream.ComputeBoolSize(1, MBNewFlg);
          }
          if (M_ListStatus != Msg.ExtraCommonList.Types.EListStatus.EListStatusUnknown) {
            size += pb::CodedOutputStream.ComputeEnumSize(2, (int) M_ListStatus);
          }
          if (MPTextBuffer != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(3, MPTextBuffer);
          }
          if (M_Price != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(4, M_Price);
          }
          return size;
        }
        /// <summary>
        /// Writes fields in number order 1 to 4 under the same tests as CalcSerializedSize; the two
        /// must change together.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (MBNewFlg) {
            output.WriteBool(1, MBNewFlg);
          }
          if (M_ListStatus != Msg.ExtraCommonList.Types.EListStatus.EListStatusUnknown) {
            output.WriteEnum(2, (int) M_ListStatus, M_ListStatus);
          }
          if (MPTextBuffer != null) {
            output.WriteMessage(3, MPTextBuffer);
          }
          if (M_Price != 0) {
            output.WriteInt32(4, M_Price);
          }
        }
      }
      
    }
    #region Properties
    
    /// <summary>
    /// Initialized so parsing has a list to fill; each element is written as its own field-1 entry
    /// with its own tag and length.
    /// </summary>
    public scg::List<Types.ListInfo> ListInfo = new scg::List<Types.ListInfo>();
    public int SelectCursor;
    /// <summary>
    /// A single sub-message that MergeFrom reads into in place; unlike the list, MergeFrom does not
    /// recreate it when it is null.
    /// </summary>
    public Msg.FlashAnim FlashAnim = new Msg.FlashAnim();
    
    #endregion
    public static ExtraCommonList ParseFrom(byte[] data) {
      ExtraCommonList message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }

    public static ExtraCommonList ParseFrom(global::System.IO.Stream input) {
      ExtraCommonList message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    public static ExtraCommonList ParseFrom(pb::CodedInputStream input) {
      ExtraCommonList message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    /// <summary>
    /// Tag 10 is field 1 length-delimited and carries a ListInfo; 18 is field 2 length-delimited
    /// (FlashAnim); 24 is field 3 varint (SelectCursor).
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
              return ;
            }
            input.SkipField();
            break;
          }
          case 10: {
            // Rebuilds the list only when a caller has set it to null; otherwise nothing here
            // clears it before reading, so entries already held stay in it.
            if (ListInfo == null) {
              ListInfo = new scg::List<Types.ListInfo>();
            }
            // Each new element comes from Types.ListInfo.CreateInstance, so it passes through
            // Finish just like a top-level parse.
            input.ReadMessageArray<Types.ListInfo>(tag, ListInfo, Types.ListInfo.CreateInstance);
            break;
          }
          case 18: {
            input.ReadMessage(FlashAnim);
            break;
          }
          case 24: {
            input.ReadInt32(ref this.SelectCursor);
            break;
          }
        }
      }
    }
    
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    /// <summary>
    /// Each list element adds its own tag, length prefix and body: three entries with 2 body bytes
    /// each cost 3 × (1 + 1 + 2) = 12. An empty list adds nothing.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (ListInfo != null) {
        foreach (Types.ListInfo message in ListInfo) {
          size += pb::CodedOutputStream.ComputeMessageSize(1, message);
        }
      }
      if (FlashAnim != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(2, FlashAnim);
      }
      if (SelectCursor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(3, SelectCursor);
      }
      return size;
    }
    public override void WriteTo(pb::CodedOutputStream output) {
      if (ListInfo != null) {
        // The bytes WriteMessageArray emits for field 1 must add up to the per-element sum
        // computed in CalcSerializedSize.
        output.WriteMessageArray(1, ListInfo);
      }
      if (FlashAnim != null) {
        output.WriteMessage(2, FlashAnim);
      }
      if (SelectCursor != 0) {
        output.WriteInt32(3, SelectCursor);
      }
    }
  }
  
  /// <summary>
  /// Holds IsActive (field 1), Mode (field 2), two FlashAnim sub-messages ListFlash and
  /// ListItemFlash (fields 3 and 4) and SelectCursor (field 5).
  /// </summary>
  public sealed class UltimateGallery : pb::Message {
    public UltimateGallery() { }
    private static readonly UltimateGallery defaultInstance = new UltimateGallery();
    
    public static UltimateGallery CreateInstance() {
      UltimateGallery message = new UltimateGallery();
      message.Finish();
      return message;
    }
    
    public static UltimateGallery CreateEmpty() {
      return new UltimateGallery();
    }

    public static UltimateGallery DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    public static class Types {
      /// <summary>
      /// None (0) is the default and is not written; Max (12) equals the count of states 0 to 11.
      /// </summary>
      public enum Mode {
        None = 0,
        Initialize = 1,
        LoadWait = 2,
        Start = 3,
        StartWait = 4,
        Main = 5,
        BuyWindowSelect = 6,
        ArtworkStartWait = 7,
        Artwork = 8,
        ArtworkEnd = 9,
        EndStart = 10,
        End = 11,
        Max = 12,
      }
      
    }
    #region Properties
    
    public bool IsActive;
    public Types.Mode Mode;
    /// <summary>
    /// Both flash fields start as empty instances, so MergeFrom reads into them in place and
    /// WriteTo emits them every time unless they are set to null.
    /// </summary>
    public Msg.FlashAnim ListFlash = new Msg.FlashAnim();
    public Msg.FlashAnim ListItemFlash = new Msg.FlashAnim();
    public int SelectCursor;
    
    #endregion
    public static UltimateGallery ParseFrom(byte[] data) {
      UltimateGallery message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }

    public static UltimateGallery ParseFrom(global::System.IO.Stream input) {
      UltimateGallery message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    public static UltimateGallery ParseFrom(pb::CodedInputStream input) {
      UltimateGallery message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    /// <summary>
    /// Tags: 8 field 1 varint, 16 field 2 varint, 26 and 34 fields 3 and 4 length-delimited, 40
    /// field 5 varint (5 &lt;&lt; 3 | 0).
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
              return ;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadBool(ref this.IsActive);
            break;
          }
          case 16: {
            input.ReadEnum(ref this.Mode);
            break;
          }
          case 26: {
            input.ReadMessage(ListFlash);
            break;
          }
          case 34: {
            input.ReadMessage(ListItemFlash);
            break;
          }
          case 40: {
            input.ReadInt32(ref this.SelectCursor);
            break;
          }
        }
      }
    }
    
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    /// <summary>
    /// Example: IsActive true, Mode Main (5) and SelectCursor 2 give 2 + 2 + 2 = 6 bytes, plus each
    /// flash field's tag, length and body; a SelectCursor of -1 instead costs 11 bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (IsActive) {
        size += pb::CodedOutputStream.ComputeBoolSize(1, IsActive);
      }
      if (Mode != Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(2, (int) Mode);
      }
      if (ListFlash != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(3, ListFlash);
      }
      if (ListItemFlash != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(4, ListItemFlash);
      }
      if (SelectCursor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(5, SelectCursor);
      }
      return size;
    }
    /// <summary>
    /// Field order and tests mirror CalcSerializedSize, field 1 through 5.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (IsActive) {
        output.WriteBool(1, IsActive);
      }
      if (Mode != Types.Mode.None) {
        output.WriteEnum(2, (int) Mode, Mode);
      }
      if (ListFlash != null) {
        output.WriteMessage(3, ListFlash);
      }
      if (ListItemFlash != null) {
        output.WriteMessage(4, ListItemFlash);
      }
      if (SelectCursor != 0) {
        output.WriteInt32(5, SelectCursor);
      }
    }
  }
  
  /// <summary>
  /// Holds Mode (field 1) and IsSaveData (field 2); both defaults are left out, so a fresh instance
  /// writes zero bytes.
  /// </summary>
  public sealed class SuccessTitleUi : pb::Message {
    public SuccessTitleUi() { }
    private static readonly SuccessTitleUi defaultInstance = new SuccessTitleUi();
    
    public static SuccessTitleUi CreateInstance() {
      SuccessTitleUi message = new SuccessTitleUi();
      message.Finish();
      return message;
    }
    
    public static SuccessTitleUi CreateEmpty() {
      return new SuccessTitleUi();
    }

    public static SuccessTitleUi DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    public static class Types {
      /// <summary>
      /// 24 states numbered 0 to 23, with no closing Max member unlike the gallery enums.
      /// </summary>
      public enum Mode {
        None = 0,
        Load = 1,
        FadeIn = 2,
        InInit = 3,
        In = 4,
        InMenu = 5,
        Select = 6,
        SelectYN = 7,
        SelectYnwait = 8,
        SelectYnout = 9,
        SelectOK = 10,
        SelectOkwait = 11,
        SelectOkclose = 12,
        Out = 13,
        FadeOut = 14,
        StartSetting = 15,
        LoadGame = 16,
        Carddess = 17,
        ExitSuccess = 18,
        StartSaveNewGame = 19,
        WaitSaveNewGame = 20,
        EndSaveNewGame = 21,
        RetrySaveNewGame = 22,
        WaitRetrySaveNewGame = 23,
      }
      
    }
    #region Properties
    
    public Types.Mode Mode;
    public bool IsSaveData;
    
    #endregion
    public static SuccessTitleUi ParseFrom(byte[] data) {
      SuccessTitleUi message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }

    public static SuccessTitleUi ParseFrom(global::System.IO.Stream input) {
      SuccessTitleUi message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    public static SuccessTitleUi ParseFrom(pb::CodedInputStream input) {
      SuccessTitleUi message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    /// <summary>
    /// Tag 8 is Mode (field 1 varint), 16 is IsSaveData (field 2 varint); all other tags follow the
    /// shared skip-or-stop handling.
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
              return ;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum(ref this.Mode);
            break;
          }
          case 16: {
            input.ReadBool(ref this.IsSaveData);
            break;
          }
        }
      }
    }
    
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    /// <summary>
    /// Example: Mode WaitRetrySaveNewGame (23) with IsSaveData true gives 2 + 2 = 4 bytes, since 23
    /// is below 128 and fits in one varint byte.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (IsSaveData) {
        size += pb::CodedOutputStream.ComputeBoolSize(2, IsSaveData);
      }
      return size;
    }
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (IsSaveData) {
        output.WriteBool(2, IsSaveData);
      }
    }
  }
  
  /// <summary>
  /// Holds a single Mode with two states; None writes nothing, and WaitScript writes the two bytes
  /// 0x08 0x01.
  /// </summary>
  public sealed class SuccessOpeningEventUi : pb::Message {
    public SuccessOpeningEventUi() { }
    private static readonly SuccessOpeningEventUi defaultInstance = new SuccessOpeningEventUi();
    
    public static SuccessOpeningEventUi CreateInstance() {
      SuccessOpeningEventUi message = new SuccessOpeningEventUi();
      message.Finish();
      return message;
    }
    
    public static SuccessOpeningEventUi CreateEmpty() {
      return new SuccessOpeningEventUi();
    }

    public static SuccessOpeningEventUi DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    public static class Types {
      public enum Mode {
        None = 0,
        WaitScript = 1,
      }
      
    }
    #region Properties
    
    public Types.Mode Mode;
    
    #endregion
    public static SuccessOpeningEventUi ParseFrom(byte[] data) {
      SuccessOpeningEventUi message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }

    public static SuccessOpeningEventUi ParseFrom(global::System.IO.Stream input) {
      SuccessOpeningEventUi message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    public static SuccessOpeningEventUi ParseFrom(pb::CodedInputStream input) {
      SuccessOpeningEventUi message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    /// <summary>
    /// Tag 8 reads Mode as field 1 varint; tag 0 throws, end-group returns and other tags are
    /// skipped.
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
              return ;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum(ref this.Mode);
            break;
          }
        }
      }
    }
    
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }
  }
  
  /// <summary>
  /// Holds Mode (field 1), a repeated FlashAnim list (field 2), a SuccessCharacterPackage (field
  /// 3), SelectCursor (field 4) and three UnicodeString texts SettingChara, ChoicesYes and
  /// ChoicesNo (fields 5 to 7).
  /// </summary>
  public sealed class SuccessCharacterSelectUi : pb::Message {
    public SuccessCharacterSelectUi() { }
    private static readonly SuccessCharacterSelectUi defaultInstance = new SuccessCharacterSelectUi();
    
    public static SuccessCharacterSelectUi CreateInstance() {
      SuccessCharacterSelectUi message = new SuccessCharacterSelectUi();
      message.Finish();
      return message;
    }
    
    public static SuccessCharacterSelectUi CreateEmpty() {
      return new SuccessCharacterSelectUi();
    }

    public static SuccessCharacterSelectUi DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    public static class Types {
      public enum Mode {
        None = 0,
        WaitLoad = 1,
        Open = 2,
        Close = 3,
        SelectPkg = 4,
        SelectCardWait = 5,
        SelectCard = 6,
        SelectInfoInit = 7,
        SelectInfoLoad = 8,
        SelectInfo = 9,
        SelectInfoClose = 10,
        SelectYninit = 11,
        SelectYN = 12,
        SelectYnselect = 13,
        SelectYnclose = 14,
        Select = 15,
      }
      
      public enum Flash {
        EnumNone = 0,
        List = 1,
        ListItem = 2,
        CardDetail = 3,
        YesNoDialog = 4,
      }
      
    }
    #region Properties
    
    public Types.Mode Mode;
    /// <summary>
    /// Initialized list; each FlashAnim in it is written as its own field-2 entry.
    /// </summary>
    public scg::List<Msg.FlashAnim> FlashAnim = new scg::List<Msg.FlashAnim>();
    /// <summary>
    /// This and the three text fields start as empty instances: MergeFrom reads into them in place,
    /// and WriteTo emits each one whenever it is non-null.
    /// </summary>
    public Msg.SuccessCharacterPackage Package = new Msg.SuccessCharacterPackage();
    public int SelectCursor;
    public Msg.UnicodeString SettingChara = new Msg.UnicodeString();
    public Msg.UnicodeString ChoicesYes = new Msg.UnicodeString();
    public Msg.UnicodeString ChoicesNo = new Msg.UnicodeString();
    
    #endregion
    public static SuccessCharacterSelectUi ParseFrom(byte[] data) {
      SuccessCharacterSelectUi message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }

    public static SuccessCharacterSelectUi ParseFrom(global::System.IO.Stream input) {
      SuccessCharacterSelectUi message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    public static SuccessCharacterSelectUi ParseFrom(pb::CodedInputStream input) {
      SuccessCharacterSelectUi message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    /// <summary>
    /// Tags: 8 field 1 varint, 18 field 2 length-delimited (a FlashAnim), 26 field 3, 32 field 4
    /// varint, and 42, 50 and 58 fields 5 to 7 length-delimited.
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
              return ;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum(ref this.Mode);
            break;
          }
          case 18: {
            // As in ExtraCommonList, the list is rebuilt only when null and is not cleared before
            // reading.
            if (FlashAnim == null) {
              FlashAnim = new scg::List<Msg.FlashAnim>();
            }
            input.ReadMessageArray<Msg.FlashAnim>(tag, FlashAnim, Msg.FlashAnim.CreateInstance);
            break;
          }
          case 26: {
            input.ReadMessage(Package);
            break;
          }
          case 32: {
            input.ReadInt32(ref this.SelectCursor);
            break;
          }
          case 42: {
            input.ReadMessage(SettingChara);
            break;
          }
          case 50: {
            input.ReadMessage(ChoicesYes);
            break;
          }
          case 58: {
            input.ReadMessage(ChoicesNo);
            break;
          }
        }
      }
    }
    
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    /// <summary>
    /// Sub-messages count whenever non-null, so a fresh instance already has a size of at least 8
    /// bytes: a tag and a length byte for each of Package, SettingChara, ChoicesYes and ChoicesNo,
    /// while the empty list adds nothing.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (FlashAnim != null) {
        foreach (Msg.FlashAnim message in FlashAnim) {
          size += pb::CodedOutputStream.ComputeMessageSize(2, message);
        }
      }
      if (Package != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(3, Package);
      }
      if (SelectCursor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(4, SelectCursor);
      }
      if (SettingChara != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(5, SettingChara);
      }
      if (ChoicesYes != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(6, ChoicesYes);
      }
      if (ChoicesNo != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(7, ChoicesNo);
      }
      return size;
    }
    /// <summary>
    /// Same field order and tests as CalcSerializedSize; a mismatch would break the length prefix a
    /// parent writes for this message.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (FlashAnim != null) {
        output.WriteMessageArray(2, FlashAnim);
      }
      if (Package != null) {
        output.WriteMessage(3, Package);
      }
      if (SelectCursor != 0) {
        output.WriteInt32(4, SelectCursor);
      }
      if (SettingChara != null) {
        output.WriteMessage(5, SettingChara);
      }
      if (ChoicesYes != null) {
        output.WriteMessage(6, ChoicesYes);
      }
      if (ChoicesNo != null) {
        output.WriteMessage(7, ChoicesNo);
      }
    }
  }
  
}

#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Msg {
  /// <summary>
  /// Frame message holding the models to draw; it is read through ParseFrom and acted on through
  /// Process, which hands it to the two managers.
  /// </summary>
  public sealed class DrawFrame : pb::Message, IMessageProcessor {
    public DrawFrame() {
    }
    /// <summary>
    /// Shared instance returned by DefaultInstance; its Gmos list is public and mutable, so
    /// anything added to it is seen by every caller of DefaultInstance.
    /// </summary>
    private static readonly DrawFrame defaultInstance = new DrawFrame();
    /// <summary>
    /// Repeated field 1. It starts empty, so a fresh frame writes nothing for it. MergeFrom hands
    /// this same list to ReadMessageArray, so parsed entries are added to whatever the list already
    /// holds.
    /// </summary>
    public scg::List<Types.GmoInfo> Gmos = new scg::List<Types.GmoInfo>();
    /// <summary>
    /// Makes a new frame and runs Finish, which is empty here, so the result matches CreateEmpty;
    /// every ParseFrom overload starts from this.
    /// </summary>
    public static DrawFrame CreateInstance()
    {
      var result = new DrawFrame();
      result.Finish();
      return result;
    }
    public static DrawFrame CreateEmpty()
    {
      return new DrawFrame();
    }
    
    public static DrawFrame DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    /// <summary>
    /// Builds a fresh frame and merges the bytes into it; the byte[] and Stream MergeFrom overloads
    /// come from the pb::Message base, not from this class.
    /// </summary>
    public static DrawFrame ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static DrawFrame ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static DrawFrame ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Reads tags until the input is exhausted. Each tag is the field number shifted left three
    /// bits, ORed with the wire type, so 10 = 1&lt;&lt;3|2 is field 1 sent length-delimited, the
    /// encoding of one embedded GmoInfo.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          // Tag 0 is never valid in the wire format, so it ends the parse with an exception.
          case 0: {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          // An end-group tag ends this message when it is read inside a group. Any other unknown
          // tag is skipped, so data carrying added fields still parses, but their content is
          // dropped.
          default: {
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 10: {
            // Recreates the list if a caller set the public field to null, because
            // ReadMessageArray needs a list to add to.
            if (Gmos == null) {
              Gmos = new scg::List<Types.GmoInfo>();
            }
            // Each entry is built with GmoInfo.CreateInstance and filled from the stream. Every
            // further occurrence of tag 10 adds another entry, in the order they arrive.
            input.ReadMessageArray<Types.GmoInfo>(tag, Gmos, Types.GmoInfo.CreateInstance);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// Writes field 1 once per entry, in list order, which is the order a reader adds them back; an
    /// empty list writes zero bytes.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Gmos != null) {
        output.WriteMessageArray<Types.GmoInfo>(1, Gmos);
      }
    }

    /// <summary>
    /// Recomputed on every read with nothing cached, so later changes to Gmos or its entries are
    /// always counted.
    /// </summary>
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Must count exactly what WriteTo writes. Each entry costs one tag byte, a length varint and
    /// its own body: two entries of 5 body bytes each give (1+1+5)*2 = 14.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Gmos != null) {
        foreach (Types.GmoInfo element in Gmos) {
          size += pb::CodedOutputStream.ComputeMessageSize(1, element);
        }
      }
      return size;
    }
    #endregion

    /// <summary>
    /// The two calls run in this order, GameManager first, and both get the same instance by
    /// reference; ModelManager also receives the Gmos list directly.
    /// </summary>
    public void Process() {
      SerializedMonoSingleton<GameManager>.Instance.DrawFrame(this);
      SerializedMonoSingleton<ModelManager>.Instance.DrawModel(this, Gmos);
    }
    #region Nested types
    public static class Types {
      /// <summary>
      /// Rotation modes for GmoInfo.RotType. No member has the value 0, yet 0 is the field's
      /// default and the value WriteTo leaves out.
      /// </summary>
      public enum RotType {
        Billboard = 1,
        Billboard2 = 2,
      }

      /// <summary>
      /// Per-model draw record inside a DrawFrame; its public fields are filled either by MergeFrom
      /// or directly by callers before WriteTo.
      /// </summary>
      public sealed class GmoInfo : pb::Message {
        public GmoInfo() {
        }
        private static readonly GmoInfo defaultInstance = new GmoInfo();
        public bool Disp;
        public int GmoNo;
        /// <summary>
        /// The vector and color fields start as new objects, so they are null only if set so. As a
        /// result, WriteTo emits fields 3, 4, 5, 7 and 8 even when nothing was set on them.
        /// </summary>
        public DrsVector3 Pos = new DrsVector3();
        public DrsVector3 Scale = new DrsVector3();
        public DrsVector3 Rot = new DrsVector3();
        /// <summary>
        /// Stays 0, which has no named member, until field 6 is read.
        /// </summary>
        public Types.RotType RotType;
        public DrsColor OffColor = new DrsColor();
        public DrsColor Col = new DrsColor();
        public int OffscrType;
        public int EazyShadow;
        public int Pri;
        public static GmoInfo CreateInstance()
        {
          var result = new GmoInfo();
          result.Finish();
          return result;
        }
        public static GmoInfo CreateEmpty()
        {
          return new GmoInfo();
        }
        
        public static GmoInfo DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override void Init() {
        }
        
        public override void Finish() {
        }
        
        public static GmoInfo ParseFrom(byte[] data) {
          var result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static GmoInfo ParseFrom(global::System.IO.Stream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static GmoInfo ParseFrom(pb::CodedInputStream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }

        /// <summary>
        /// Same loop as DrawFrame.MergeFrom. Varint fields use tags that are multiples of 8 and
        /// embedded messages use tags 2 above a multiple of 8: 48 = 6&lt;&lt;3|0 is RotType, and 58
        /// = 7&lt;&lt;3|2 is OffColor.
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
                input.ReadBool(ref Disp);
                break;
              }
              case 16: {
                input.ReadInt32(ref GmoNo);
                break;
              }
              // ReadMessage is handed the existing Pos object instead of creating one, so it fills
              // whatever object the field holds when the tag arrives; the same holds for Scale,
              // Rot, OffColor and Col.
              case 26: {
                input.ReadMessage(Pos);
                break;
              }
              case 34: {
                input.ReadMessage(Scale);
                break;
              }
              case 42: {
                input.ReadMessage(Rot);
                break;
              }
              case 48: {
                // The enum arrives as a varint: Billboard on the wire is tag byte 48 followed by
                // the value 1.
                input.ReadEnum(ref RotType);
                break;
              }
              case 58: {
                input.ReadMessage(OffColor);
                break;
              }
              case 66: {
                input.ReadMessage(Col);
                break;
              }
              case 72: {
                input.ReadInt32(ref OffscrType);
                break;
              }
              case 80: {
                input.ReadInt32(ref EazyShadow);
                break;
              }
              case 88: {
                input.ReadInt32(ref Pri);
                break;
              }
            }
          }
        }
        #region GeneratedMessage drive

        /// <summary>
        /// Fields go out in field-number order. Scalars equal to their default (false or 0) are
        /// skipped, so a reader that finds no field keeps its own default. Message fields are
        /// skipped only when null.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (Disp) {
            output.WriteBool(1, Disp);
          }
          if (GmoNo != 0) {
            output.WriteInt32(2, GmoNo);
          }
          if (Pos != null) {
            output.WriteMessage(3, Pos);
          }
          if (Scale != null) {
            output.WriteMessage(4, Scale);
          }
          if (Rot != null) {
            output.WriteMessage(5, Rot);
          }
          // The cast is needed to test the enum against 0; a RotType of 0 is treated as unset and
          // costs no bytes.
          if ((int) RotType != 0) {
            output.WriteEnum(6, (int) RotType, RotType);
          }
          if (OffColor != null) {
            output.WriteMessage(7, OffColor);
          }
          if (Col != null) {
            output.WriteMessage(8, Col);
          }
          if (OffscrType != 0) {
            output.WriteInt32(9, OffscrType);
          }
          if (EazyShadow != 0) {
            output.WriteInt32(10, EazyShadow);
          }
          if (Pri != 0) {
            output.WriteInt32(11, Pri);
          }
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        
        /// <summary>
        /// Mirrors WriteTo condition for condition, because this count becomes the length prefix of
        /// the entry inside a DrawFrame. GmoNo = 300 costs 1 tag byte plus a 2-byte varint, 3 in
        /// all. A negative GmoNo such as -1 costs 1 + 10 = 11, since int32 negatives are
        /// sign-extended to 64 bits.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (Disp) {
            size += pb::CodedOutputStream.ComputeBoolSize(1, Disp);
          }
          if (GmoNo != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(2, GmoNo);
          }
          if (Pos != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(3, Pos);
          }
          if (Scale != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(4, Scale);
          }
          if (Rot != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(5, Rot);
          }
          if ((int) RotType != 0) {
            size += pb::CodedOutputStream.ComputeEnumSize(6, (int) RotType);
          }
          if (OffColor != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(7, OffColor);
          }
          if (Col != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(8, Col);
          }
          if (OffscrType != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(9, OffscrType);
          }
          if (EazyShadow != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(10, EazyShadow);
          }
          if (Pri != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(11, Pri);
          }
          return size;
        }
        #endregion
      }
    }
    #endregion
  }

  /// <summary>
  /// Request naming a load by No and FileNo; as an IResponseMessageProcessor its Process returns a
  /// reply message, where DrawFrame's returns nothing.
  /// </summary>
  public sealed class GmoLoad : pb::Message, IResponseMessageProcessor {
    public GmoLoad() {
    }
    private static readonly GmoLoad defaultInstance = new GmoLoad();
    public int No;
    public int FileNo;
    public static GmoLoad CreateInstance()
    {
      var result = new GmoLoad();
      result.Finish();
      return result;
    }
    public static GmoLoad CreateEmpty()
    {
      return new GmoLoad();
    }
    
    public static GmoLoad DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static GmoLoad ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static GmoLoad ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static GmoLoad ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Tag 8 is field 1 (No) and tag 16 is field 2 (FileNo), both varints; fields absent from the
    /// data keep their current values, which are 0 on a fresh instance.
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
            input.ReadInt32(ref No);
            break;
          }
          case 16: {
            input.ReadInt32(ref FileNo);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// Zero values are left out, so No = 0 with FileNo = 0 serializes to an empty message of zero
    /// bytes.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (No != 0) {
        output.WriteInt32(1, No);
      }
      if (FileNo != 0) {
        output.WriteInt32(2, FileNo);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (No != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, No);
      }
      if (FileNo != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(2, FileNo);
      }
      return size;
    }
    #endregion

    /// <summary>
    /// Hands the request to ModelManager and returns its message unchanged as the reply.
    /// </summary>
    public pb::Message Process() {
      return SerializedMonoSingleton<ModelManager>.Instance.GmoLoad(this);
    }
  }

  /// <summary>
  /// Request carrying only No, parsed and written by the same rules as GmoLoad's field 1.
  /// </summary>
  public sealed class GmoUnload : pb::Message, IResponseMessageProcessor {
    public GmoUnload() {
    }
    private static readonly GmoUnload defaultInstance = new GmoUnload();
    public int No;
    public static GmoUnload CreateInstance()
    {
      var result = new GmoUnload();
      result.Finish();
      return result;
    }
    public static GmoUnload CreateEmpty()
    {
      return new GmoUnload();
    }
    
    public static GmoUnload DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static GmoUnload ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static GmoUnload ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static GmoUnload ParseFrom(pb::CodedInputStream input) {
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
            input.ReadInt32(ref No);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      if (No != 0) {
        output.WriteInt32(1, No);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (No != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, No);
      }
      return size;
    }
    #endregion

    /// <summary>
    /// Returns ModelManager's reply for this unload request as it is.
    /// </summary>
    public pb::Message Process() {
      return SerializedMonoSingleton<ModelManager>.Instance.GmoUnload(this);
    }
  }

  /// <summary>
  /// Reply with one flag. Error = false is omitted on the wire, so such a result serializes to zero
  /// bytes and parses back as false.
  /// </summary>
  public sealed class GmoLoadResult : pb::Message {
    public GmoLoadResult() {
    }
    private static readonly GmoLoadResult defaultInstance = new GmoLoadResult();
    public bool Error;
    public static GmoLoadResult CreateInstance()
    {
      var result = new GmoLoadResult();
      result.Finish();
      return result;
    }
    public static GmoLoadResult CreateEmpty()
    {
      return new GmoLoadResult();
    }
    
    public static GmoLoadResult DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static GmoLoadResult ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static GmoLoadResult ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static GmoLoadResult ParseFrom(pb::CodedInputStream input) {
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
            input.ReadBool(ref Error);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Error) {
        output.WriteBool(1, Error);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Counts 2 bytes (tag 8 and the value 1) when Error is true, and 0 otherwise, matching
    /// WriteTo.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Error) {
        size += pb::CodedOutputStream.ComputeBoolSize(1, Error);
      }
      return size;
    }
    #endregion
  }

  /// <summary>
  /// Same layout as GmoLoadResult: field 1 is a varint holding Error, written only when true.
  /// </summary>
  public sealed class GmoUnloadResult : pb::Message {
    public GmoUnloadResult() {
    }
    private static readonly GmoUnloadResult defaultInstance = new GmoUnloadResult();
    public bool Error;
    public static GmoUnloadResult CreateInstance()
    {
      var result = new GmoUnloadResult();
      result.Finish();
      return result;
    }
    public static GmoUnloadResult CreateEmpty()
    {
      return new GmoUnloadResult();
    }
    
    public static GmoUnloadResult DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static GmoUnloadResult ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static GmoUnloadResult ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static GmoUnloadResult ParseFrom(pb::CodedInputStream input) {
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
            input.ReadBool(ref Error);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Error) {
        output.WriteBool(1, Error);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (Error) {
        size += pb::CodedOutputStream.ComputeBoolSize(1, Error);
      }
      return size;
    }
    #endregion
  }

  /// <summary>
  /// Reply carrying one integer, Frame, in field 1; Frame = 0 is not written, so a reader cannot
  /// tell 0 from an absent value.
  /// </summary>
  public sealed class GmoAnimeEndGetResult : pb::Message {
    public GmoAnimeEndGetResult() {
    }
    private static readonly GmoAnimeEndGetResult defaultInstance = new GmoAnimeEndGetResult();
    public int Frame;
    public static GmoAnimeEndGetResult CreateInstance()
    {
      var result = new GmoAnimeEndGetResult();
      result.Finish();
      return result;
    }
    public static GmoAnimeEndGetResult CreateEmpty()
    {
      return new GmoAnimeEndGetResult();
    }
    
    public static GmoAnimeEndGetResult DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static GmoAnimeEndGetResult ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static GmoAnimeEndGetResult ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static GmoAnimeEndGetResult ParseFrom(pb::CodedInputStream input) {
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
            input.ReadInt32(ref Frame);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Frame != 0) {
        output.WriteInt32(1, Frame);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Frame = 127 fits a 1-byte varint, giving 2 bytes with the tag, while 128 needs a 2-byte
    /// varint, giving 3.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Frame != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, Frame);
      }
      return size;
    }
    #endregion
  }

  /// <summary>
  /// Message with no fields: nothing is written and its size is always 0.
  /// </summary>
  public sealed class LoadModelResult : pb::Message {
    public LoadModelResult() {
    }
    private static readonly LoadModelResult defaultInstance = new LoadModelResult();
    public static LoadModelResult CreateInstance()
    {
      var result = new LoadModelResult();
      result.Finish();
      return result;
    }
    public static LoadModelResult CreateEmpty()
    {
      return new LoadModelResult();
    }
    
    public static LoadModelResult DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static LoadModelResult ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static LoadModelResult ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static LoadModelResult ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// With no known tags, every tag other than 0 goes to the default branch, so any well-formed
    /// data is consumed without storing anything.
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
    
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
  }

}

#endregion Messages


#endregion Designer generated code

/*
 * Defines the text-list messages. TextList holds repeated FontInfo and TextInfo entries and, as an
 * IMessageProcessor, passes itself to the TextManager singleton through Process. SpriteTextList
 * declares no fields of its own and only nests a separate FontInfo type. Parsing follows one path
 * at every level: ParseFrom creates an instance, MergeFrom walks the tags, and for nested entries
 * ReadMessageArray builds each element with that element type's CreateInstance. Writing visits the
 * same fields in field-number order, skipping null lists and zero scalars, and CalcSerializedSize
 * adds up those same fields to give the byte count.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Msg {
  public sealed class TextList : pb::Message, IMessageProcessor {
    public TextList() {
    }
    private static readonly TextList defaultInstance = new TextList();
    /// <summary>
    /// Field 1 on the wire, where each entry is one length-delimited FontInfo. The list starts
    /// empty, so a payload without this field leaves it empty rather than null.
    /// </summary>
    public scg::List<Types.FontInfo> Fonts = new scg::List<Types.FontInfo>();
    public scg::List<Types.TextInfo> Texts = new scg::List<Types.TextInfo>();
    public static TextList CreateInstance()
    {
      var result = new TextList();
      result.Finish();
      return result;
    }
    public static TextList CreateEmpty()
    {
      return new TextList();
    }
    
    public static TextList DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static TextList ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static TextList ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static TextList ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Nothing here clears Fonts or Texts. Merging two payloads into one instance therefore leaves
    /// the entries of both, in the order they were read.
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
          // Tag 10 is field 1 with wire type 2, length-delimited: (1 << 3) | 2. The null check
          // rebuilds the list if a caller set the public field to null before merging.
          case 10: {
            if (Fonts == null) {
              Fonts = new scg::List<Types.FontInfo>();
            }
            input.ReadMessageArray<Types.FontInfo>(tag, Fonts, Types.FontInfo.CreateInstance);
            break;
          }
          // Tag 18 is (2 << 3) | 2, field 2 length-delimited, and each occurrence holds one
          // TextInfo.
          case 18: {
            if (Texts == null) {
              Texts = new scg::List<Types.TextInfo>();
            }
            input.ReadMessageArray<Types.TextInfo>(tag, Texts, Types.TextInfo.CreateInstance);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      // Fonts goes out before Texts, following field-number order, and each list element is
      // emitted as its own field record.
      if (Fonts != null) {
        output.WriteMessageArray<Types.FontInfo>(1, Fonts);
      }
      if (Texts != null) {
        output.WriteMessageArray<Types.TextInfo>(2, Texts);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (Fonts != null) {
        // For each entry, ComputeMessageSize counts the tag, the length prefix and the nested
        // message's own SerializedSize. The sum therefore recurses into every FontInfo and
        // TextInfo, and on into each TextInfo's Header.
        foreach (Types.FontInfo element in Fonts) {
          size += pb::CodedOutputStream.ComputeMessageSize(1, element);
        }
      }
      if (Texts != null) {
        foreach (Types.TextInfo element in Texts) {
          size += pb::CodedOutputStream.ComputeMessageSize(2, element);
        }
      }
      return size;
    }
    #endregion

    /// <summary>
    /// Passes this instance, as it stands, to the TextManager singleton's ResvMessage. Call it only
    /// after MergeFrom has filled the lists.
    /// </summary>
    public void Process() {
      SerializedMonoSingleton<TextManager>.Instance.ResvMessage(this);
    }
    #region Nested types
    public static class Types {
      /// <summary>
      /// Font name as UTF-16 code units.
      /// </summary>
      public sealed class FontInfo : pb::Message {
        public FontInfo() {
        }
        private static readonly FontInfo defaultInstance = new FontInfo();
        /// <summary>
        /// Field 1, holding one uint per code unit. Any value up to 65535 fits in at most three
        /// varint bytes.
        /// </summary>
        public scg::List<uint> FontName = new scg::List<uint>();
        public static FontInfo CreateInstance()
        {
          var result = new FontInfo();
          result.Finish();
          return result;
        }
        public static FontInfo CreateEmpty()
        {
          return new FontInfo();
        }
        
        public static FontInfo DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override void Init() {
        }
        
        public override void Finish() {
        }
        
        public static FontInfo ParseFrom(byte[] data) {
          var result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static FontInfo ParseFrom(global::System.IO.Stream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static FontInfo ParseFrom(pb::CodedInputStream input) {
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
              // Tag 8 carries one unpacked varint element, and tag 10 carries a packed,
              // length-prefixed run of them. Both lead here so that either encoding fills
              // FontName, and ReadUInt32Array receives the tag to tell the two apart.
              case 8:
              case 10: {
                if (FontName == null) {
                  FontName = new scg::List<uint>();
                }
                input.ReadUInt32Array(tag, FontName);
                break;
              }
            }
          }
        }
        #region GeneratedMessage drive

        public override void WriteTo(pb::CodedOutputStream output) {
          if (FontName != null) {
            output.WriteUInt32Array(1, FontName);
          }
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        
        private int CalcSerializedSize() {
          int size = 0;
          if (FontName != null) {
            // Counts one tag byte plus the varint bytes for each element. For example, values 72
            // and 300 give 2 + 3 = 5 bytes.
            foreach (uint element in FontName) {
              size += pb::CodedOutputStream.ComputeUInt32Size(1, element);
            }
          }
          return size;
        }
        #endregion
      }

      public sealed class TextInfo : pb::Message {
        public TextInfo() {
        }
        private static readonly TextInfo defaultInstance = new TextInfo();
        /// <summary>
        /// Field 1. The object is allocated up front so that MergeFrom can read straight into it.
        /// WriteTo sends it even when all its fields hold defaults, because only null suppresses
        /// it.
        /// </summary>
        public SortHeader Header = new SortHeader();
        /// <summary>
        /// Fields 2, 3 and 5 are lists that start empty and grow with each merge. Codes and Vcolor
        /// hold uint varints, and Pos holds 32-bit floats.
        /// </summary>
        public scg::List<uint> Codes = new scg::List<uint>();
        public scg::List<float> Pos = new scg::List<float>();
        public int FontNo;
        public scg::List<uint> Vcolor = new scg::List<uint>();
        public uint Scolor;
        public int Mode;
        public static TextInfo CreateInstance()
        {
          var result = new TextInfo();
          result.Finish();
          return result;
        }
        public static TextInfo CreateEmpty()
        {
          return new TextInfo();
        }
        
        public static TextInfo DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override void Init() {
        }
        
        public override void Finish() {
        }
        
        public static TextInfo ParseFrom(byte[] data) {
          var result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static TextInfo ParseFrom(global::System.IO.Stream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static TextInfo ParseFrom(pb::CodedInputStream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }

        /// <summary>
        /// FontNo, Scolor and Mode take the last value read, and the four list fields accumulate.
        /// Header is read into the existing object rather than replaced, so values already in it
        /// stay unless the wire sets them again.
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
                input.ReadMessage(Header);
                break;
              }
              // Field 2: 16 is (2 << 3) | 0, a single varint, and 18 is (2 << 3) | 2, a packed
              // run.
              case 16:
              case 18: {
                if (Codes == null) {
                  Codes = new scg::List<uint>();
                }
                input.ReadUInt32Array(tag, Codes);
                break;
              }
              // Field 3: 29 is (3 << 3) | 5, one fixed 32-bit float, and 26 is (3 << 3) | 2, a
              // packed run of floats.
              case 26:
              case 29: {
                if (Pos == null) {
                  Pos = new scg::List<float>();
                }
                input.ReadFloatArray(tag, Pos);
                break;
              }
              // Tag 32 is field 4 as a single varint, read as int32.
              case 32: {
                input.ReadInt32(ref FontNo);
                break;
              }
              // Field 5 in its unpacked (40) and packed (42) forms, following the same pattern as
              // Codes.
              case 40:
              case 42: {
                if (Vcolor == null) {
                  Vcolor = new scg::List<uint>();
                }
                input.ReadUInt32Array(tag, Vcolor);
                break;
              }
              // Tags 48 and 56 are fields 6 and 7, each a single varint.
              case 48: {
                input.ReadUInt32(ref Scolor);
                break;
              }
              case 56: {
                input.ReadInt32(ref Mode);
                break;
              }
            }
          }
        }
        #region GeneratedMessage drive

        public override void WriteTo(pb::CodedOutputStream output) {
          if (Header != null) {
            output.WriteMessage(1, Header);
          }
          if (Codes != null) {
            output.WriteUInt32Array(2, Codes);
          }
          if (Pos != null) {
            output.WriteFloatArray(3, Pos);
          }
          // FontNo, Scolor and Mode are left out when they are zero, so a receiver cannot tell 0
          // from absent, and all three parse back as 0.
          if (FontNo != 0) {
            output.WriteInt32(4, FontNo);
          }
          if (Vcolor != null) {
            output.WriteUInt32Array(5, Vcolor);
          }
          if (Scolor != 0) {
            output.WriteUInt32(6, Scolor);
          }
          if (Mode != 0) {
            output.WriteInt32(7, Mode);
          }
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        
        private int CalcSerializedSize() {
          int size = 0;
          if (Header != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(1, Header);
          }
          // Each list element is counted with its own tag byte, so the sum grows linearly with the
          // list length.
          if (Codes != null) {
            foreach (uint element in Codes) {
              size += pb::CodedOutputStream.ComputeUInt32Size(2, element);
            }
          }
          if (Pos != null) {
            // Each float costs a fixed 5 bytes, one tag byte plus four data bytes, so two values
            // give 10.
            foreach (float element in Pos) {
              size += pb::CodedOutputStream.ComputeFloatSize(3, element);
            }
          }
          if (FontNo != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(4, FontNo);
          }
          if (Vcolor != null) {
            foreach (uint element in Vcolor) {
              size += pb::CodedOutputStream.ComputeUInt32Size(5, element);
            }
          }
          if (Scolor != 0) {
            size += pb::CodedOutputStream.ComputeUInt32Size(6, Scolor);
          }
          if (Mode != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(7, Mode);
          }
          return size;
        }
        #endregion
      }
    }
    #endregion
  }

  /// <summary>
  /// Has no fields: MergeFrom reads past every tag and WriteTo emits nothing, so its encoded form
  /// is always empty. Its only other content is the nested Types.FontInfo.
  /// </summary>
  public sealed class SpriteTextList : pb::Message {
    public SpriteTextList() {
    }
    private static readonly SpriteTextList defaultInstance = new SpriteTextList();
    public static SpriteTextList CreateInstance()
    {
      var result = new SpriteTextList();
      result.Finish();
      return result;
    }
    public static SpriteTextList CreateEmpty()
    {
      return new SpriteTextList();
    }
    
    public static SpriteTextList DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static SpriteTextList ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static SpriteTextList ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static SpriteTextList ParseFrom(pb::CodedInputStream input) {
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
    #region Nested types
    public static class Types {
      /// <summary>
      /// Font name as UTF-16 code units.
      /// </summary>
      public sealed class FontInfo : pb::Message {
        /// <summary>
        /// A separate type from TextList.Types.FontInfo, though it has the same single field and
        /// the same code, so an instance of one cannot be assigned where the other is declared.
        /// </summary>
        public FontInfo() {
        }
        private static readonly FontInfo defaultInstance = new FontInfo();
        public scg::List<uint> FontName = new scg::List<uint>();
        public static FontInfo CreateInstance()
        {
          var result = new FontInfo();
          result.Finish();
          return result;
        }
        public static FontInfo CreateEmpty()
        {
          return new FontInfo();
        }
        
        public static FontInfo DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override void Init() {
        }
        
        public override void Finish() {
        }
        
        public static FontInfo ParseFrom(byte[] data) {
          var result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static FontInfo ParseFrom(global::System.IO.Stream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static FontInfo ParseFrom(pb::CodedInputStream input) {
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
              // The same dual-encoding rule as elsewhere for field 1: tag 8 is unpacked and tag 10
              // is packed.
              case 8:
              case 10: {
                if (FontName == null) {
                  FontName = new scg::List<uint>();
                }
                input.ReadUInt32Array(tag, FontName);
                break;
              }
            }
          }
        }
        #region GeneratedMessage drive

        public override void WriteTo(pb::CodedOutputStream output) {
          if (FontName != null) {
            output.WriteUInt32Array(1, FontName);
          }
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        
        private int CalcSerializedSize() {
          int size = 0;
          if (FontName != null) {
            // Sums per element, as in TextList's FontInfo, so an empty or null FontName gives 0.
            foreach (uint element in FontName) {
              size += pb::CodedOutputStream.ComputeUInt32Size(1, element);
            }
          }
          return size;
        }
        #endregion
      }
    }
    #endregion
  }

}

#endregion Messages


#endregion Designer generated code

/*
 * Defines a list message of 2D sprite entries and the entry message itself, using the same
 * protobuf parse, write and size pattern as the 3D sprite list but with its own field numbering.
 * Parsing a SpriteList reads the entries under field 2 with ReadMessageArray, which creates each
 * one through SpriteInfo.CreateInstance before merging data into it. Each entry carries a sort
 * header, a hash, two paths, positions, a viewport, vertex colours, colour factors, a status,
 * shader settings and three flags. After parsing, Process hands the whole list to the
 * SpriteManager singleton.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Msg {
  public sealed class SpriteList : pb::Message, IMessageProcessor {
    public SpriteList() {
    }
    private static readonly SpriteList defaultInstance = new SpriteList();
    /// <summary>
    /// Field 1, a varint; it is written only when non-zero.
    /// </summary>
    public int DummyData;
    /// <summary>
    /// Field 2; it starts as an empty list, is recreated by MergeFrom if it has been set to null,
    /// and grows as entries are read.
    /// </summary>
    public scg::List<Types.SpriteInfo> Sprites = new scg::List<Types.SpriteInfo>();
    public static SpriteList CreateInstance()
    {
    	var result = new SpriteList();
    	result.Finish();
    	return result;
    }
    public static SpriteList CreateEmpty()
    {
    	return new SpriteList();
    }
    
    public static SpriteList DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
        
    public static SpriteList ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static SpriteList ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static SpriteList ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Tag 8 is field 1 as a varint (1&lt;&lt;3|0), and tag 18 is field 2 length-delimited
    /// (2&lt;&lt;3|2). Following protobuf merge rules, repeated entries are added to what Sprites
    /// already holds rather than replacing it.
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
            input.ReadInt32(ref DummyData);
            break;
          }
          case 18: {
            if (Sprites == null) {
              Sprites = new scg::List<Types.SpriteInfo>();
            }
            input.ReadMessageArray<Types.SpriteInfo>(tag, Sprites, Types.SpriteInfo.CreateInstance);
            break;
          }
        }
      }
    }
	#region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      if (DummyData != 0) {
        output.WriteInt32(1, DummyData);
      }
      // A null list writes nothing; a non-null list is passed to WriteMessageArray under field 2.
      if (Sprites != null) {
        output.WriteMessageArray<Types.SpriteInfo>(2, Sprites);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (DummyData != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, DummyData);
      }
      if (Sprites != null) {
        // Each entry is counted by ComputeMessageSize, which includes its tag and length prefix.
        foreach (Types.SpriteInfo element in Sprites) {
          size += pb::CodedOutputStream.ComputeMessageSize(2, element);
        }
      }
      return size;
    }
    #endregion

    /// <summary>
    /// Passes this parsed list to ResvMessage on the SpriteManager obtained from
    /// SerializedMonoSingleton.
    /// </summary>
    public void Process() {
    	 SerializedMonoSingleton<SpriteManager>.Instance.ResvMessage(this);
    }
        #region Nested types
    public static class Types {
    
      /// <summary>
      /// One 2D sprite entry with fields numbered 1 to 14 in declaration order. These numbers
      /// differ from the 3D entry's (Status is field 10 here and field 4 there), so the two entry
      /// types do not read each other's bytes as the same fields.
      /// </summary>
      public sealed class SpriteInfo : pb::Message {
        public SpriteInfo() {
        }
        private static readonly SpriteInfo defaultInstance = new SpriteInfo();
        /// <summary>
        /// Field 1; ReadMessage merges into this existing object, so a second Header tag combines
        /// with the first.
        /// </summary>
        public SortHeader Header = new SortHeader();
        /// <summary>
        /// Field 2, a varint read into an int; zero is left off the wire.
        /// </summary>
        public int Hash;
        public string SrdPath = "";
        public string FilePath = "";
        /// <summary>
        /// Field 5; MergeFrom accepts tag 42 (packed, 5&lt;&lt;3|2) and tag 45 (one 32-bit float,
        /// 5&lt;&lt;3|5).
        /// </summary>
        public scg::List<float> Pos = new scg::List<float>();
        /// <summary>
        /// Field 6; MergeFrom accepts tag 50 (packed, 6&lt;&lt;3|2) and tag 53 (one 32-bit float,
        /// 6&lt;&lt;3|5).
        /// </summary>
        public scg::List<float> Viewport = new scg::List<float>();
        /// <summary>
        /// Field 7; MergeFrom accepts tag 56 (one varint, 7&lt;&lt;3|0) and tag 58 (packed,
        /// 7&lt;&lt;3|2).
        /// </summary>
        public scg::List<int> Vcolor = new scg::List<int>();
        public int ColorMul;
        public int ColorAdd;
        /// <summary>
        /// Field 10; read with ReadEnum, written as its int value, and omitted when that value is
        /// 0.
        /// </summary>
        public GameFlashStruct.Types.GameFlashParameterStatus Status;
        /// <summary>
        /// Field 11; MergeFrom reads it under tag 90 (11&lt;&lt;3|2) and merges into this existing
        /// object.
        /// </summary>
        public ShaderParam Shader = new ShaderParam();
        public bool IsBg;
        public bool IsPolygon;
        public bool IsBillbord;
        public static SpriteInfo CreateInstance()
        {
        	var result = new SpriteInfo();
        	result.Finish();
        	return result;
        }
        public static SpriteInfo CreateEmpty()
        {
        	return new SpriteInfo();
        }
        
        public static SpriteInfo DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override void Init() {
        }
        
        public override void Finish() {
        }
        
                
        public static SpriteInfo ParseFrom(byte[] data) {
          var result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static SpriteInfo ParseFrom(global::System.IO.Stream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static SpriteInfo ParseFrom(pb::CodedInputStream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }

        /// <summary>
        /// Tag 0 throws, an end-group tag ends the read, and unknown tags are skipped. Scalars and
        /// strings take the last value read; lists and nested messages accumulate across repeated
        /// tags.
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
              case 16: {
                input.ReadInt32(ref Hash);
                break;
              }
              case 26: {
                input.ReadString(ref SrdPath);
                break;
              }
              case 34: {
                input.ReadString(ref FilePath);
                break;
              }
              case 42:
              case 45: {
                if (Pos == null) {
                  Pos = new scg::List<float>();
                }
                input.ReadFloatArray(tag, Pos);
                break;
              }
              case 50:
              case 53: {
                if (Viewport == null) {
                  Viewport = new scg::List<float>();
                }
                input.ReadFloatArray(tag, Viewport);
                break;
              }
              case 56:
              case 58: {
                if (Vcolor == null) {
                  Vcolor = new scg::List<int>();
                }
                input.ReadInt32Array(tag, Vcolor);
                break;
              }
              case 64: {
                input.ReadInt32(ref ColorMul);
                break;
              }
              case 72: {
                input.ReadInt32(ref ColorAdd);
                break;
              }
              case 80: {
                input.ReadEnum(ref Status);
                break;
              }
              case 90: {
                input.ReadMessage(Shader);
                break;
              }
              case 96: {
                input.ReadBool(ref IsBg);
                break;
              }
              case 104: {
                input.ReadBool(ref IsPolygon);
                break;
              }
              case 112: {
                input.ReadBool(ref IsBillbord);
                break;
              }
            }
          }
        }
		#region GeneratedMessage drive

        /// <summary>
        /// Header and Shader are written whenever they are non-null, even when empty; strings,
        /// ints, bools and the enum are skipped at their defaults.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (Header != null) {
            output.WriteMessage(1, Header);
          }
          if (Hash != 0) {
            output.WriteInt32(2, Hash);
          }
          if (SrdPath != "") {
            output.WriteString(3, SrdPath);
          }
          if (FilePath != "") {
            output.WriteString(4, FilePath);
          }
          // Each list is handed to its array writer whenever it is non-null, including when it is
          // empty.
          if (Pos != null) {
            output.WriteFloatArray(5, Pos);
          }
          if (Viewport != null) {
            output.WriteFloatArray(6, Viewport);
          }
          if (Vcolor != null) {
            output.WriteInt32Array(7, Vcolor);
          }
          if (ColorMul != 0) {
            output.WriteInt32(8, ColorMul);
          }
          if (ColorAdd != 0) {
            output.WriteInt32(9, ColorAdd);
          }
          if ((int) Status != 0) {
            output.WriteEnum(10, (int) Status, Status);
          }
          if (Shader != null) {
            output.WriteMessage(11, Shader);
          }
          if (IsBg) {
            output.WriteBool(12, IsBg);
          }
          if (IsPolygon) {
            output.WriteBool(13, IsPolygon);
          }
          if (IsBillbord) {
            output.WriteBool(14, IsBillbord);
          }
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        
        /// <summary>
        /// Follows WriteTo field by field. A Viewport of four floats adds 4 × (1 tag byte + 4 data
        /// bytes) = 20. Each Vcolor int costs 1 tag byte plus its varint: 255 takes 2 bytes, so 3
        /// in total, while a negative value is sign-extended to 10 bytes, so 11.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (Header != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(1, Header);
          }
          if (Hash != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(2, Hash);
          }
          if (SrdPath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(3, SrdPath);
          }
          if (FilePath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(4, FilePath);
          }
          if (Pos != null) {
            foreach (float element in Pos) {
              size += pb::CodedOutputStream.ComputeFloatSize(5, element);
            }
          }
          if (Viewport != null) {
            foreach (float element in Viewport) {
              size += pb::CodedOutputStream.ComputeFloatSize(6, element);
            }
          }
          if (Vcolor != null) {
            foreach (int element in Vcolor) {
              // Counted per element with its own tag, so an empty list adds nothing.
              size += pb::CodedOutputStream.ComputeInt32Size(7, element);
            }
          }
          if (ColorMul != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(8, ColorMul);
          }
          if (ColorAdd != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(9, ColorAdd);
          }
          if ((int) Status != 0) {
            size += pb::CodedOutputStream.ComputeEnumSize(10, (int) Status);
          }
          if (Shader != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(11, Shader);
          }
          if (IsBg) {
            size += pb::CodedOutputStream.ComputeBoolSize(12, IsBg);
          }
          if (IsPolygon) {
            size += pb::CodedOutputStream.ComputeBoolSize(13, IsPolygon);
          }
          if (IsBillbord) {
            size += pb::CodedOutputStream.ComputeBoolSize(14, IsBillbord);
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

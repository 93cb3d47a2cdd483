/*
 * Defines a list message of 3D sprite entries and the entry message itself, each with parse, write
 * and size logic over the protobuf wire format. Parsing a Sprite3dList reads the entries under
 * field 2 with ReadMessageArray, which creates each one through Sprite3dInfo.CreateInstance before
 * merging data into it. Each entry holds a sort header, two paths, a status, vertex positions and
 * colours, shader settings, view flags, matrices and debug floats. After parsing, Process hands
 * the whole list to the Sprite3dManager singleton.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Msg {
  public sealed class Sprite3dList : pb::Message, IMessageProcessor {
    public Sprite3dList() {
    }
    private static readonly Sprite3dList defaultInstance = new Sprite3dList();
    /// <summary>
    /// Field 1, a varint; it is written only when non-zero.
    /// </summary>
    public int DummyData;
    /// <summary>
    /// Field 2; it starts as an empty list, is recreated by MergeFrom if it has been set to null,
    /// and grows as entries are read.
    /// </summary>
    public scg::List<Types.Sprite3dInfo> Sprite3ds = new scg::List<Types.Sprite3dInfo>();
    public static Sprite3dList CreateInstance()
    {
    	var result = new Sprite3dList();
    	result.Finish();
    	return result;
    }
    public static Sprite3dList CreateEmpty()
    {
    	return new Sprite3dList();
    }
    
    public static Sprite3dList DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
        
    public static Sprite3dList ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static Sprite3dList ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static Sprite3dList ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Tag 8 is field 1 as a varint (1&lt;&lt;3|0), and tag 18 is field 2 length-delimited
    /// (2&lt;&lt;3|2). Following protobuf merge rules, repeated entries are added to what Sprite3ds
    /// already holds, so merging twice into one object keeps the earlier entries.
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
            if (Sprite3ds == null) {
              Sprite3ds = new scg::List<Types.Sprite3dInfo>();
            }
            input.ReadMessageArray<Types.Sprite3dInfo>(tag, Sprite3ds, Types.Sprite3dInfo.CreateInstance);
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
      if (Sprite3ds != null) {
        output.WriteMessageArray<Types.Sprite3dInfo>(2, Sprite3ds);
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
      if (Sprite3ds != null) {
        // Each entry is counted by ComputeMessageSize, which includes its tag and length prefix,
        // so the total grows with both the entry count and each entry's contents.
        foreach (Types.Sprite3dInfo element in Sprite3ds) {
          size += pb::CodedOutputStream.ComputeMessageSize(2, element);
        }
      }
      return size;
    }
    #endregion

    /// <summary>
    /// Passes this parsed list to ResvMessage on the Sprite3dManager obtained from
    /// SerializedMonoSingleton.
    /// </summary>
    public void Process() {
    	 SerializedMonoSingleton<Sprite3dManager>.Instance.ResvMessage(this);
    }
        #region Nested types
    public static class Types {
    
      /// <summary>
      /// One 3D sprite entry. Its fields are numbered 1 to 15 in declaration order, so each case
      /// label in MergeFrom is field*8 plus the wire type; e.g. ColorMul is field 7 as a varint,
      /// giving tag 56.
      /// </summary>
      public sealed class Sprite3dInfo : pb::Message {
        public Sprite3dInfo() {
        }
        private static readonly Sprite3dInfo defaultInstance = new Sprite3dInfo();
        /// <summary>
        /// Field 1; ReadMessage merges into this existing object, so a second Header tag combines
        /// with the first instead of replacing it.
        /// </summary>
        public SortHeader Header = new SortHeader();
        public string SrdPath = "";
        public string FilePath = "";
        /// <summary>
        /// Field 4; read with ReadEnum and written as its int value, and left off the wire when
        /// that value is 0.
        /// </summary>
        public GameFlashStruct.Types.GameFlashParameterStatus Status;
        /// <summary>
        /// Field 5; MergeFrom accepts both the length-delimited packed form (tag 42 = 5&lt;&lt;3|2)
        /// and a single 32-bit float (tag 45 = 5&lt;&lt;3|5).
        /// </summary>
        public scg::List<float> Pos = new scg::List<float>();
        /// <summary>
        /// Field 6; MergeFrom accepts a single varint (tag 48 = 6&lt;&lt;3|0) and the packed form
        /// (tag 50 = 6&lt;&lt;3|2).
        /// </summary>
        public scg::List<int> Vcolor = new scg::List<int>();
        public int ColorMul;
        public int ColorAdd;
        public ShaderParam Shader = new ShaderParam();
        public bool IsPolygon;
        public bool Is_3dView;
        public bool IsBillbord;
        public bool Is_3dVertex;
        /// <summary>
        /// Field 14; each matrix read is created by DrsMatrix4.CreateInstance and then filled from
        /// the input.
        /// </summary>
        public scg::List<DrsMatrix4> Matrix_3d = new scg::List<DrsMatrix4>();
        /// <summary>
        /// Field 15; as with Pos, tags 122 (15&lt;&lt;3|2) and 125 (15&lt;&lt;3|5) both add to this
        /// list.
        /// </summary>
        public scg::List<float> DebugData = new scg::List<float>();
        public static Sprite3dInfo CreateInstance()
        {
        	var result = new Sprite3dInfo();
        	result.Finish();
        	return result;
        }
        public static Sprite3dInfo CreateEmpty()
        {
        	return new Sprite3dInfo();
        }
        
        public static Sprite3dInfo DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override void Init() {
        }
        
        public override void Finish() {
        }
        
                
        public static Sprite3dInfo ParseFrom(byte[] data) {
          var result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static Sprite3dInfo ParseFrom(global::System.IO.Stream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static Sprite3dInfo ParseFrom(pb::CodedInputStream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }

        /// <summary>
        /// Tag 0 throws, an end-group tag ends the read, and unknown tags are skipped. Scalar and
        /// string fields take the last value read, while lists and nested messages accumulate.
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
              case 18: {
                input.ReadString(ref SrdPath);
                break;
              }
              case 26: {
                input.ReadString(ref FilePath);
                break;
              }
              case 32: {
                input.ReadEnum(ref Status);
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
              case 48:
              case 50: {
                if (Vcolor == null) {
                  Vcolor = new scg::List<int>();
                }
                input.ReadInt32Array(tag, Vcolor);
                break;
              }
              case 56: {
                input.ReadInt32(ref ColorMul);
                break;
              }
              case 64: {
                input.ReadInt32(ref ColorAdd);
                break;
              }
              // Tag 74 is field 9 length-delimited (9<<3|2); like Header, Shader is merged in
              // place.
              case 74: {
                input.ReadMessage(Shader);
                break;
              }
              case 80: {
                input.ReadBool(ref IsPolygon);
                break;
              }
              case 88: {
                input.ReadBool(ref Is_3dView);
                break;
              }
              case 96: {
                input.ReadBool(ref IsBillbord);
                break;
              }
              case 104: {
                input.ReadBool(ref Is_3dVertex);
                break;
              }
              case 114: {
                if (Matrix_3d == null) {
                  Matrix_3d = new scg::List<DrsMatrix4>();
                }
                input.ReadMessageArray<DrsMatrix4>(tag, Matrix_3d, DrsMatrix4.CreateInstance);
                break;
              }
              case 122:
              case 125: {
                if (DebugData == null) {
                  DebugData = new scg::List<float>();
                }
                input.ReadFloatArray(tag, DebugData);
                break;
              }
            }
          }
        }
		#region GeneratedMessage drive

        /// <summary>
        /// Header and Shader are written whenever they are non-null, even when empty, because the
        /// checks test for null rather than content. Strings, ints, bools and the enum are skipped
        /// at their defaults.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (Header != null) {
            output.WriteMessage(1, Header);
          }
          if (SrdPath != "") {
            output.WriteString(2, SrdPath);
          }
          if (FilePath != "") {
            output.WriteString(3, FilePath);
          }
          if ((int) Status != 0) {
            output.WriteEnum(4, (int) Status, Status);
          }
          // Each list is handed to its array writer whenever it is non-null, including when it is
          // empty.
          if (Pos != null) {
            output.WriteFloatArray(5, Pos);
          }
          if (Vcolor != null) {
            output.WriteInt32Array(6, Vcolor);
          }
          if (ColorMul != 0) {
            output.WriteInt32(7, ColorMul);
          }
          if (ColorAdd != 0) {
            output.WriteInt32(8, ColorAdd);
          }
          if (Shader != null) {
            output.WriteMessage(9, Shader);
          }
          if (IsPolygon) {
            output.WriteBool(10, IsPolygon);
          }
          if (Is_3dView) {
            output.WriteBool(11, Is_3dView);
          }
          if (IsBillbord) {
            output.WriteBool(12, IsBillbord);
          }
          if (Is_3dVertex) {
            output.WriteBool(13, Is_3dVertex);
          }
          if (Matrix_3d != null) {
            output.WriteMessageArray<DrsMatrix4>(14, Matrix_3d);
          }
          if (DebugData != null) {
            output.WriteFloatArray(15, DebugData);
          }
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        
        /// <summary>
        /// Follows WriteTo field by field. Repeated floats are counted per element with
        /// ComputeFloatSize, which includes the tag: a Pos of three floats adds 3 × (1 tag byte + 4
        /// data bytes) = 15.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (Header != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(1, Header);
          }
          if (SrdPath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(2, SrdPath);
          }
          if (FilePath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(3, FilePath);
          }
          if ((int) Status != 0) {
            size += pb::CodedOutputStream.ComputeEnumSize(4, (int) Status);
          }
          if (Pos != null) {
            foreach (float element in Pos) {
              size += pb::CodedOutputStream.ComputeFloatSize(5, element);
            }
          }
          if (Vcolor != null) {
            foreach (int element in Vcolor) {
              size += pb::CodedOutputStream.ComputeInt32Size(6, element);
            }
          }
          if (ColorMul != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(7, ColorMul);
          }
          if (ColorAdd != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(8, ColorAdd);
          }
          if (Shader != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(9, Shader);
          }
          if (IsPolygon) {
            size += pb::CodedOutputStream.ComputeBoolSize(10, IsPolygon);
          }
          if (Is_3dView) {
            size += pb::CodedOutputStream.ComputeBoolSize(11, Is_3dView);
          }
          if (IsBillbord) {
            size += pb::CodedOutputStream.ComputeBoolSize(12, IsBillbord);
          }
          if (Is_3dVertex) {
            size += pb::CodedOutputStream.ComputeBoolSize(13, Is_3dVertex);
          }
          if (Matrix_3d != null) {
            // Each matrix is counted with its own tag and length prefix through
            // ComputeMessageSize.
            foreach (DrsMatrix4 element in Matrix_3d) {
              size += pb::CodedOutputStream.ComputeMessageSize(14, element);
            }
          }
          if (DebugData != null) {
            foreach (float element in DebugData) {
              size += pb::CodedOutputStream.ComputeFloatSize(15, element);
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

/*
 * Carries a list of model records and hands the list to the ModelManager singleton through
 * Process. Each ModelInfo holds sixteen values: two ints, six bools, two strings, three DrsVector3
 * values, two uints and one float. These are read from and written to fields 1 to 16 in
 * declaration order. ModelList.MergeFrom builds each record with ModelInfo.CreateInstance and lets
 * its MergeFrom fill it, and the nested vectors are filled in place through DrsVector3.MergeFrom.
 * Values at their defaults are not written, apart from the three vectors, which are written
 * whenever they are non-null.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Msg {
  public sealed class ModelList : pb::Message, IMessageProcessor {
    public ModelList() {
    }
    private static readonly ModelList defaultInstance = new ModelList();
    /// <summary>
    /// Repeated field 1 (tag 10). Parsing appends records, so a reused instance keeps its earlier
    /// ones.
    /// </summary>
    public scg::List<Types.ModelInfo> Models = new scg::List<Types.ModelInfo>();
    public static ModelList CreateInstance()
    {
      var result = new ModelList();
      result.Finish();
      return result;
    }
    public static ModelList CreateEmpty()
    {
      return new ModelList();
    }
    
    public static ModelList DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static ModelList ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static ModelList ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static ModelList ParseFrom(pb::CodedInputStream input) {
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
            if (Models == null) {
              Models = new scg::List<Types.ModelInfo>();
            }
            input.ReadMessageArray<Types.ModelInfo>(tag, Models, Types.ModelInfo.CreateInstance);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Models != null) {
        output.WriteMessageArray<Types.ModelInfo>(1, Models);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Per record: one tag byte, a varint of the body length, and the body.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Models != null) {
        foreach (Types.ModelInfo element in Models) {
          size += pb::CodedOutputStream.ComputeMessageSize(1, element);
        }
      }
      return size;
    }
    #endregion

    /// <summary>
    /// Passes this instance to ResvMessage on the ModelManager singleton.
    /// </summary>
    public void Process() {
      SerializedMonoSingleton<ModelManager>.Instance.ResvMessage(this);
    }
    #region Nested types
    public static class Types {
      public sealed class ModelInfo : pb::Message {
        public ModelInfo() {
        }
        private static readonly ModelInfo defaultInstance = new ModelInfo();
        public int ModelNo;
        public bool Visible;
        public string SrdPath = "";
        public string FilePath = "";
        public bool Object;
        /// <summary>
        /// The three vectors start as zero vectors and are merged in place by tags 50, 58 and 66. A
        /// record whose input lacks them keeps (0, 0, 0), Scale included.
        /// </summary>
        public DrsVector3 Position = new DrsVector3();
        public DrsVector3 Scale = new DrsVector3();
        public DrsVector3 Rotation = new DrsVector3();
        public bool Chara;
        public bool Billboard;
        /// <summary>
        /// Field 11 as a signed varint. It is stored as read, with no check of which bits are set.
        /// </summary>
        public int CameraBit;
        public bool Concentration;
        public bool Spotlight;
        /// <summary>
        /// OffscrColor and Color are fields 14 and 15 as unsigned varints. A value at or above 2^28
        /// takes 5 bytes.
        /// </summary>
        public uint OffscrColor;
        public uint Color;
        public float FadeNormal;
        public static ModelInfo CreateInstance()
        {
          var result = new ModelInfo();
          result.Finish();
          return result;
        }
        public static ModelInfo CreateEmpty()
        {
          return new ModelInfo();
        }
        
        public static ModelInfo DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override void Init() {
        }
        
        public override void Finish() {
        }
        
        public static ModelInfo ParseFrom(byte[] data) {
          var result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static ModelInfo ParseFrom(global::System.IO.Stream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static ModelInfo ParseFrom(pb::CodedInputStream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }

        /// <summary>
        /// Tags follow field number times 8 plus wire type. Ints, bools and uints are varints (type
        /// 0), strings and vectors are length-delimited (type 2), and FadeNormal is field 16 with
        /// type 5, giving tag 133.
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
                input.ReadInt32(ref ModelNo);
                break;
              }
              case 16: {
                input.ReadBool(ref Visible);
                break;
              }
              // SrdPath and FilePath are read as length-delimited strings (tags 26 and 34). An
              // empty string on the wire leaves "" just as if the field were absent.
              case 26: {
                input.ReadString(ref SrdPath);
                break;
              }
              case 34: {
                input.ReadString(ref FilePath);
                break;
              }
              case 40: {
                input.ReadBool(ref Object);
                break;
              }
              case 50: {
                input.ReadMessage(Position);
                break;
              }
              case 58: {
                input.ReadMessage(Scale);
                break;
              }
              case 66: {
                input.ReadMessage(Rotation);
                break;
              }
              case 72: {
                input.ReadBool(ref Chara);
                break;
              }
              case 80: {
                input.ReadBool(ref Billboard);
                break;
              }
              case 88: {
                input.ReadInt32(ref CameraBit);
                break;
              }
              case 96: {
                input.ReadBool(ref Concentration);
                break;
              }
              case 104: {
                input.ReadBool(ref Spotlight);
                break;
              }
              case 112: {
                input.ReadUInt32(ref OffscrColor);
                break;
              }
              case 120: {
                input.ReadUInt32(ref Color);
                break;
              }
              // Field 16 is the first field number past 15, so its tag 133 needs two varint bytes.
              case 133: {
                input.ReadFloat(ref FadeNormal);
                break;
              }
            }
          }
        }
        #region GeneratedMessage drive

        /// <summary>
        /// Bools are written only when true and numbers only when nonzero. Position, Scale and
        /// Rotation go out whenever non-null, so even a zero vector is sent as an empty nested
        /// message.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (ModelNo != 0) {
            output.WriteInt32(1, ModelNo);
          }
          if (Visible) {
            output.WriteBool(2, Visible);
          }
          if (SrdPath != "") {
            output.WriteString(3, SrdPath);
          }
          if (FilePath != "") {
            output.WriteString(4, FilePath);
          }
          if (Object) {
            output.WriteBool(5, Object);
          }
          if (Position != null) {
            output.WriteMessage(6, Position);
          }
          if (Scale != null) {
            output.WriteMessage(7, Scale);
          }
          if (Rotation != null) {
            output.WriteMessage(8, Rotation);
          }
          if (Chara) {
            output.WriteBool(9, Chara);
          }
          if (Billboard) {
            output.WriteBool(10, Billboard);
          }
          if (CameraBit != 0) {
            output.WriteInt32(11, CameraBit);
          }
          if (Concentration) {
            output.WriteBool(12, Concentration);
          }
          if (Spotlight) {
            output.WriteBool(13, Spotlight);
          }
          if (OffscrColor != 0) {
            output.WriteUInt32(14, OffscrColor);
          }
          if (Color != 0) {
            output.WriteUInt32(15, Color);
          }
          if (FadeNormal != 0F) {
            output.WriteFloat(16, FadeNormal);
          }
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        
        /// <summary>
        /// A true bool costs 2 bytes, a zero vector 2 and (1, 1, 1) 17. FadeNormal costs 6 because
        /// of its two-byte tag, and a negative ModelNo or CameraBit takes 11 (tag plus ten varint
        /// bytes). A record with only ModelNo 3, Visible true and the three vectors at zero totals
        /// 2 + 2 + 6 = 10.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (ModelNo != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(1, ModelNo);
          }
          if (Visible) {
            size += pb::CodedOutputStream.ComputeBoolSize(2, Visible);
          }
          if (SrdPath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(3, SrdPath);
          }
          if (FilePath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(4, FilePath);
          }
          if (Object) {
            size += pb::CodedOutputStream.ComputeBoolSize(5, Object);
          }
          if (Position != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(6, Position);
          }
          if (Scale != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(7, Scale);
          }
          if (Rotation != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(8, Rotation);
          }
          if (Chara) {
            size += pb::CodedOutputStream.ComputeBoolSize(9, Chara);
          }
          if (Billboard) {
            size += pb::CodedOutputStream.ComputeBoolSize(10, Billboard);
          }
          if (CameraBit != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(11, CameraBit);
          }
          if (Concentration) {
            size += pb::CodedOutputStream.ComputeBoolSize(12, Concentration);
          }
          if (Spotlight) {
            size += pb::CodedOutputStream.ComputeBoolSize(13, Spotlight);
          }
          if (OffscrColor != 0) {
            size += pb::CodedOutputStream.ComputeUInt32Size(14, OffscrColor);
          }
          if (Color != 0) {
            size += pb::CodedOutputStream.ComputeUInt32Size(15, Color);
          }
          if (FadeNormal != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(16, FadeNormal);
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

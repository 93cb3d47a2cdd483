/*
 * Carries a list of line records, each with a SortHeader, a uint Color and a list of floats, and
 * hands the list to the LineManager singleton through Process. Parsing runs LineList.MergeFrom
 * into ReadMessageArray, which builds each LineInfo with CreateInstance and fills it through its
 * own MergeFrom. Writing walks the same list through WriteMessageArray. Process passes this
 * instance itself, so whatever Lines holds at the call is what the manager receives.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Msg {
  public sealed class LineList : pb::Message, IMessageProcessor {
    public LineList() {
    }
    private static readonly LineList defaultInstance = new LineList();
    /// <summary>
    /// Repeated field 1 (tag 10). Each parse appends, so ParseFrom starts from an empty list, while
    /// MergeFrom on a used instance adds to the records already there.
    /// </summary>
    public scg::List<Types.LineInfo> Lines = new scg::List<Types.LineInfo>();
    public static LineList CreateInstance()
    {
      var result = new LineList();
      result.Finish();
      return result;
    }
    public static LineList CreateEmpty()
    {
      return new LineList();
    }
    
    public static LineList DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static LineList ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static LineList ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static LineList ParseFrom(pb::CodedInputStream input) {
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
          // Recreates Lines if it was set to null, then reads one record per tag 10 into the list.
          case 10: {
            if (Lines == null) {
              Lines = new scg::List<Types.LineInfo>();
            }
            input.ReadMessageArray<Types.LineInfo>(tag, Lines, Types.LineInfo.CreateInstance);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Lines != null) {
        output.WriteMessageArray<Types.LineInfo>(1, Lines);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Each record costs a tag byte, a varint of its body length and the body. A LineInfo with a
    /// 28-byte body adds 1 + 1 + 28 = 30.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Lines != null) {
        foreach (Types.LineInfo element in Lines) {
          size += pb::CodedOutputStream.ComputeMessageSize(1, element);
        }
      }
      return size;
    }
    #endregion

    /// <summary>
    /// Passes this instance to ResvMessage on the LineManager singleton.
    /// </summary>
    public void Process() {
      SerializedMonoSingleton<LineManager>.Instance.ResvMessage(this);
    }
    #region Nested types
    public static class Types {
      public sealed class LineInfo : pb::Message {
        public LineInfo() {
        }
        private static readonly LineInfo defaultInstance = new LineInfo();
        /// <summary>
        /// Starts as an empty SortHeader. MergeFrom reads into this instance rather than replacing
        /// it.
        /// </summary>
        public SortHeader Header = new SortHeader();
        /// <summary>
        /// Field 2 as an unsigned varint, so large values cost up to 5 bytes. 0 is not written.
        /// </summary>
        public uint Color;
        public scg::List<float> Pos = new scg::List<float>();
        public static LineInfo CreateInstance()
        {
          var result = new LineInfo();
          result.Finish();
          return result;
        }
        public static LineInfo CreateEmpty()
        {
          return new LineInfo();
        }
        
        public static LineInfo DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override void Init() {
        }
        
        public override void Finish() {
        }
        
        public static LineInfo ParseFrom(byte[] data) {
          var result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static LineInfo ParseFrom(global::System.IO.Stream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static LineInfo ParseFrom(pb::CodedInputStream input) {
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
                input.ReadMessage(Header);
                break;
              }
              case 16: {
                input.ReadUInt32(ref Color);
                break;
              }
              // Tag 26 is packed field 3 and tag 29 a single unpacked float. Both append to Pos.
              case 26:
              case 29: {
                if (Pos == null) {
                  Pos = new scg::List<float>();
                }
                input.ReadFloatArray(tag, Pos);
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
          if (Color != 0) {
            output.WriteUInt32(2, Color);
          }
          if (Pos != null) {
            output.WriteFloatArray(3, Pos);
          }
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        
        /// <summary>
        /// The header is counted whenever it is non-null, even with both values zero, which costs 2
        /// bytes (tag and zero length). A Color of 0xFFFFFFFF costs 6 and each float costs 5, so a
        /// zero header, that colour and four floats total 2 + 6 + 20 = 28.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (Header != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(1, Header);
          }
          if (Color != 0) {
            size += pb::CodedOutputStream.ComputeUInt32Size(2, Color);
          }
          if (Pos != null) {
            foreach (float element in Pos) {
              size += pb::CodedOutputStream.ComputeFloatSize(3, element);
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

/*
 * Holds a batch of post-process filter settings as a protocol buffer message and hands that batch
 * to the camera post-effect manager. ParseFrom builds a fresh instance, and MergeFrom walks the
 * tagged input, appending each embedded PostEffectFilterInfo to Filters. WriteTo and
 * CalcSerializedSize go the other way over the same field numbers. Each PostEffectFilterInfo
 * carries a PostProcessCommand, a state, a camera number, and open-ended int and float argument
 * lists. Once decoding is done, Process passes the whole message to the CameraPostEffectManager
 * instance of SerializedMonoSingleton.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Msg {
  /// <summary>
  /// Members travel on the wire as their integer values. Renumbering one changes which command an
  /// already encoded message selects, and value 0 is also what a reader assigns when field 1 is
  /// absent.
  /// </summary>
  public enum PostProcessCommand {
    PostProcessFastNoize = 0,
    PostProcessTouchFilter = 1,
    PostProcessHeatShimmer = 2,
    PostProcessAnmHeatShimmer = 3,
    PostProcessFill = 4,
    PostProcessFxaa = 5,
    PostProcessAlphaLuminance = 6,
    PostProcessDof = 7,
    PostProcessAnmPhysicalDof = 8,
    PostProcessAnmSeparateDof = 9,
    PostProcessBlendColorFilter = 10,
    PostProcessGlare = 11,
    PostProcessAnmGlare = 12,
    PostProcessGaussBlur = 13,
    PostProcessAnmGaussBlur = 14,
    PostProcessLensGodray = 15,
    PostProcessAnmLensGodray = 16,
    PostProcessSquareBlur = 17,
    PostProcessAnmSquareBlur = 18,
    PostProcessRadialBlur = 19,
    PostProcessAnmRadialBlur = 20,
    PostProcessAnmBoxFilter = 21,
    PostProcessHighLuminance = 22,
    PostProcessDepthEdge = 23,
    PostProcessAnmDepthEdge = 24,
    PostProcessAverageLuminance = 25,
    PostProcessDepthAA = 26,
    PostProcessAnmDepthAA = 27,
    PostProcessGradationYColor = 28,
    PostProcessAnmGradationYColor = 29,
    PostProcessBloomNdr = 30,
    PostProcessColorFilter = 31,
    PostProcessAnmColorFilter = 32,
    PostProcessToneMap = 33,
    PostProcessAnmToneMap = 34,
    PostProcessDepthLinear = 35,
    PostProcessBloom = 36,
    PostProcessAnmBloom = 37,
    PostProcessZFog = 38,
    PostProcessAnmZFog = 39,
    PostProcessFog = 40,
    PostProcessAnmFog = 41,
    PostProcessHFog = 42,
    PostProcessAnmHFog = 43,
  }

  public sealed class PostEffectFilter : pb::Message, IMessageProcessor {
    public PostEffectFilter() {
    }
    /// <summary>
    /// Every caller of DefaultInstance shares this object, and its Filters list is public and
    /// mutable, so entries added to it are seen by all of them.
    /// </summary>
    private static readonly PostEffectFilter defaultInstance = new PostEffectFilter();
    public scg::List<Types.PostEffectFilterInfo> Filters = new scg::List<Types.PostEffectFilterInfo>();
    public static PostEffectFilter CreateInstance()
    {
      var result = new PostEffectFilter();
      result.Finish();
      return result;
    }
    public static PostEffectFilter CreateEmpty()
    {
      return new PostEffectFilter();
    }
    
    public static PostEffectFilter DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    /// <summary>
    /// Each overload starts from a new instance, so repeated fields never inherit earlier entries.
    /// The byte-array and Stream forms pass the data to the base class's MergeFrom.
    /// </summary>
    public static PostEffectFilter ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static PostEffectFilter ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static PostEffectFilter ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Reads tags until ReadTag reports the end of input. Tag 0 is rejected, an end-group tag ends
    /// this message early, and any other unknown tag is skipped so that extra fields from a sender
    /// do not stop decoding. The default branch can sit above case 10 because the order of switch
    /// sections does not affect matching.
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
          // Tag 10 is field 1 with wire type 2 (1 << 3 | 2), one length-delimited
          // PostEffectFilterInfo. Entries are appended, so merging into a message that already has
          // filters keeps the old ones in front.
          case 10: {
            // Filters is a public field that a caller may have set to null, so it is recreated
            // before anything is appended.
            if (Filters == null) {
              Filters = new scg::List<Types.PostEffectFilterInfo>();
            }
            input.ReadMessageArray<Types.PostEffectFilterInfo>(tag, Filters, Types.PostEffectFilterInfo.CreateInstance);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Filters != null) {
        output.WriteMessageArray<Types.PostEffectFilterInfo>(1, Filters);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (Filters != null) {
        foreach (Types.PostEffectFilterInfo element in Filters) {
          size += pb::CodedOutputStream.ComputeMessageSize(1, element);
        }
      }
      return size;
    }
    #endregion

    /// <summary>
    /// Passes this same object, not a copy, so it should be fully decoded before the call.
    /// </summary>
    public void Process() {
      SerializedMonoSingleton<CameraPostEffectManager>.Instance.ResvMessage(this);
    }
    #region Nested types
    public static class Types {
      public sealed class PostEffectFilterInfo : pb::Message {
        public PostEffectFilterInfo() {
        }
        private static readonly PostEffectFilterInfo defaultInstance = new PostEffectFilterInfo();
        /// <summary>
        /// Command 0 (PostProcessFastNoize) is never written by WriteTo, yet a reader still gets it
        /// back because 0 is the field's default.
        /// </summary>
        public PostProcessCommand Command;
        public int State;
        public int CameraNo;
        public scg::List<int> I = new scg::List<int>();
        public scg::List<float> F = new scg::List<float>();
        public static PostEffectFilterInfo CreateInstance()
        {
          var result = new PostEffectFilterInfo();
          result.Finish();
          return result;
        }
        public static PostEffectFilterInfo CreateEmpty()
        {
          return new PostEffectFilterInfo();
        }
        
        public static PostEffectFilterInfo DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override void Init() {
        }
        
        public override void Finish() {
        }
        
        public static PostEffectFilterInfo ParseFrom(byte[] data) {
          var result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static PostEffectFilterInfo ParseFrom(global::System.IO.Stream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static PostEffectFilterInfo ParseFrom(pb::CodedInputStream input) {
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
              // Tags 8, 16 and 24 are fields 1 to 3 sent as varints (field << 3 | 0). A later
              // occurrence overwrites the earlier one, so the last value wins.
              case 8: {
                input.ReadEnum(ref Command);
                break;
              }
              case 16: {
                input.ReadInt32(ref State);
                break;
              }
              case 24: {
                input.ReadInt32(ref CameraNo);
                break;
              }
              // Field 4 may arrive unpacked, with tag 32 (4 << 3 | 0) and one varint per element,
              // or packed as a single block with tag 34 (4 << 3 | 2). Both forms append to I.
              case 32:
              case 34: {
                if (I == null) {
                  I = new scg::List<int>();
                }
                input.ReadInt32Array(tag, I);
                break;
              }
              // Field 5 works the same way: tag 45 (5 << 3 | 5) carries one 32-bit float and tag
              // 42 (5 << 3 | 2) a packed block.
              case 42:
              case 45: {
                if (F == null) {
                  F = new scg::List<float>();
                }
                input.ReadFloatArray(tag, F);
                break;
              }
            }
          }
        }
        #region GeneratedMessage drive

        /// <summary>
        /// Zero scalars are omitted. With Command FastNoize and State and CameraNo both 0, only the
        /// lists are emitted.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if ((int) Command != 0) {
            output.WriteEnum(1, (int) Command, Command);
          }
          if (State != 0) {
            output.WriteInt32(2, State);
          }
          if (CameraNo != 0) {
            output.WriteInt32(3, CameraNo);
          }
          if (I != null) {
            output.WriteInt32Array(4, I);
          }
          if (F != null) {
            output.WriteFloatArray(5, F);
          }
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        
        /// <summary>
        /// Must make the same choices as WriteTo field by field, because the parent's length prefix
        /// for this entry comes from this value. The loops count one tagged entry per list element.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if ((int) Command != 0) {
            size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Command);
          }
          if (State != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(2, State);
          }
          if (CameraNo != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(3, CameraNo);
          }
          if (I != null) {
            foreach (int element in I) {
              size += pb::CodedOutputStream.ComputeInt32Size(4, element);
            }
          }
          if (F != null) {
            foreach (float element in F) {
              size += pb::CodedOutputStream.ComputeFloatSize(5, element);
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

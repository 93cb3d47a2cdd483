/*
 * Defines CameraList, a message holding a repeated list of CameraInfo entries, and its nested
 * CameraInfo message. CameraInfo holds a SortHeader, a camera number and type, a float list Mat,
 * four screen and four display corner pairs, position, rotation, vertical field of view and an
 * enable flag. Both read and write the protocol buffer wire format: ParseFrom creates an instance
 * and MergeFrom walks the tags, while WriteTo and CalcSerializedSize share the same per-field
 * conditions. Once a CameraList is filled, Process hands it to the CameraManager singleton through
 * ResvMessage. Zero numbers and a false Enable are not written and read back as defaults.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Msg {
  /// <summary>
  /// Implements IMessageProcessor, so code that holds only that interface can call Process to
  /// deliver the list.
  /// </summary>
  public sealed class CameraList : pb::Message, IMessageProcessor {
    public CameraList() {
    }
    private static readonly CameraList defaultInstance = new CameraList();
    /// <summary>
    /// Starts as an empty list rather than null, so WriteTo and the size sum run on it unless a
    /// caller sets it to null.
    /// </summary>
    public scg::List<Types.CameraInfo> Camera = new scg::List<Types.CameraInfo>();
    public static CameraList CreateInstance()
    {
      var result = new CameraList();
      result.Finish();
      return result;
    }
    public static CameraList CreateEmpty()
    {
      return new CameraList();
    }
    
    /// <summary>
    /// Shared static instance; its Camera list is public and mutable, so adding to it changes what
    /// every DefaultInstance caller sees.
    /// </summary>
    public static CameraList DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static CameraList ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static CameraList ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static CameraList ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Reads each tagged element until the input ends; tag 0 throws, an end-group tag returns, and
    /// other unknown tags are skipped and lost.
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
            // Restores a list if a caller set the field to null, since the read below needs a list
            // to add into.
            if (Camera == null) {
              Camera = new scg::List<Types.CameraInfo>();
            }
            // Field 1 entries arrive one per tag; each is built with CameraInfo.CreateInstance and
            // read into the existing list, so merging into a filled CameraList keeps the earlier
            // cameras.
            input.ReadMessageArray<Types.CameraInfo>(tag, Camera, Types.CameraInfo.CreateInstance);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      // Skipped only when a caller has set the list to null; the size sum below counts each
      // element with its own tag and length, so an empty list contributes 0.
      if (Camera != null) {
        output.WriteMessageArray<Types.CameraInfo>(1, Camera);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (Camera != null) {
        foreach (Types.CameraInfo element in Camera) {
          // Each element costs its tag byte, a length prefix and the element's own size; a
          // CameraInfo whose body is 7 bytes adds 1 + 1 + 7 = 9.
          size += pb::CodedOutputStream.ComputeMessageSize(1, element);
        }
      }
      return size;
    }
    #endregion

    public void Process() {
      // Hands over this same instance; the list is not cloned here.
      SerializedMonoSingleton<CameraManager>.Instance.ResvMessage(this);
    }
    #region Nested types
    public static class Types {
      public sealed class CameraInfo : pb::Message {
        public CameraInfo() {
        }
        private static readonly CameraInfo defaultInstance = new CameraInfo();
        /// <summary>
        /// Created non-null, so WriteTo always emits field 1 for it unless a caller sets it to
        /// null, even when the header itself has no non-default fields.
        /// </summary>
        public SortHeader Header = new SortHeader();
        public int CamNo;
        public int CamType;
        /// <summary>
        /// Holds any number of floats; the reader below accepts both encodings of field 4.
        /// </summary>
        public scg::List<float> Mat = new scg::List<float>();
        public float Screen0X;
        public float Screen0Y;
        public float Screen1X;
        public float Screen1Y;
        public float Screen2X;
        public float Screen2Y;
        public float Screen3X;
        public float Screen3Y;
        public float Display0X;
        public float Display0Y;
        public float Display1X;
        public float Display1Y;
        public float Display2X;
        public float Display2Y;
        public float Display3X;
        public float Display3Y;
        public float PositionX;
        public float PositionY;
        public float PositionZ;
        public float RotationX;
        public float RotationY;
        public float RotationZ;
        public float FovY;
        public bool Enable;
        public static CameraInfo CreateInstance()
        {
          var result = new CameraInfo();
          result.Finish();
          return result;
        }
        public static CameraInfo CreateEmpty()
        {
          return new CameraInfo();
        }
        
        public static CameraInfo DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override void Init() {
        }
        
        public override void Finish() {
        }
        
        /// <summary>
        /// The three ParseFrom overloads differ only in their input source; each starts from
        /// CreateInstance, so Header and Mat begin non-null.
        /// </summary>
        public static CameraInfo ParseFrom(byte[] data) {
          var result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static CameraInfo ParseFrom(global::System.IO.Stream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static CameraInfo ParseFrom(pb::CodedInputStream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }

        /// <summary>
        /// Same tag loop as CameraList, with one case per field; each tag is the field number
        /// shifted left by three plus the wire type: 0 for varints, 2 for length-delimited and 5
        /// for 32-bit floats.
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
                // Merges into the existing Header object instead of replacing it, so values from
                // an earlier merge stay unless the input overrides them.
                input.ReadMessage(Header);
                break;
              }
              case 16: {
                // Tag 16 is field 2 as a varint; CamType at tag 24 is field 3 in the same way.
                input.ReadInt32(ref CamNo);
                break;
              }
              case 24: {
                input.ReadInt32(ref CamType);
                break;
              }
              // Field 4 can come packed as one length-delimited run (34 = 4 << 3 | 2) or as single
              // 32-bit values (37 = 4 << 3 | 5); both land in Mat.
              case 34:
              case 37: {
                if (Mat == null) {
                  Mat = new scg::List<float>();
                }
                input.ReadFloatArray(tag, Mat);
                break;
              }
              case 45: {
                // Tag 45 is field 5 with the 32-bit wire type; each following float field steps
                // the tag by 8, from 53 for Screen0Y up to 221 for FovY.
                input.ReadFloat(ref Screen0X);
                break;
              }
              case 53: {
                input.ReadFloat(ref Screen0Y);
                break;
              }
              case 61: {
                input.ReadFloat(ref Screen1X);
                break;
              }
              case 69: {
                input.ReadFloat(ref Screen1Y);
                break;
              }
              case 77: {
                input.ReadFloat(ref Screen2X);
                break;
              }
              case 85: {
                input.ReadFloat(ref Screen2Y);
                break;
              }
              case 93: {
                input.ReadFloat(ref Screen3X);
                break;
              }
              case 101: {
                input.ReadFloat(ref Screen3Y);
                break;
              }
              case 109: {
                input.ReadFloat(ref Display0X);
                break;
              }
              case 117: {
                input.ReadFloat(ref Display0Y);
                break;
              }
              case 125: {
                input.ReadFloat(ref Display1X);
                break;
              }
              // From field 16 on, the tag exceeds 127 and takes two varint bytes, so Display1Y at
              // tag 133 costs 2 tag bytes plus 4 data bytes.
              case 133: {
                input.ReadFloat(ref Display1Y);
                break;
              }
              case 141: {
                input.ReadFloat(ref Display2X);
                break;
              }
              case 149: {
                input.ReadFloat(ref Display2Y);
                break;
              }
              case 157: {
                input.ReadFloat(ref Display3X);
                break;
              }
              case 165: {
                input.ReadFloat(ref Display3Y);
                break;
              }
              case 173: {
                input.ReadFloat(ref PositionX);
                break;
              }
              case 181: {
                input.ReadFloat(ref PositionY);
                break;
              }
              case 189: {
                input.ReadFloat(ref PositionZ);
                break;
              }
              case 197: {
                input.ReadFloat(ref RotationX);
                break;
              }
              case 205: {
                input.ReadFloat(ref RotationY);
                break;
              }
              case 213: {
                input.ReadFloat(ref RotationZ);
                break;
              }
              case 221: {
                input.ReadFloat(ref FovY);
                break;
              }
              case 224: {
                // Tag 224 is field 28 with the varint wire type, read as a bool.
                input.ReadBool(ref Enable);
                break;
              }
            }
          }
        }
        #region GeneratedMessage drive

        public override void WriteTo(pb::CodedOutputStream output) {
          if (Header != null) {
            // Header is written first, and the rest follow field numbers 1 to 28 in order.
            output.WriteMessage(1, Header);
          }
          if (CamNo != 0) {
            output.WriteInt32(2, CamNo);
          }
          if (CamType != 0) {
            output.WriteInt32(3, CamType);
          }
          if (Mat != null) {
            // Written as field 4 whenever the list exists; the reader above accepts it packed or
            // unpacked.
            output.WriteFloatArray(4, Mat);
          }
          // A float equal to 0 is not written, so a screen corner at exactly 0 reads back the same
          // as one never set.
          if (Screen0X != 0F) {
            output.WriteFloat(5, Screen0X);
          }
          if (Screen0Y != 0F) {
            output.WriteFloat(6, Screen0Y);
          }
          if (Screen1X != 0F) {
            output.WriteFloat(7, Screen1X);
          }
          if (Screen1Y != 0F) {
            output.WriteFloat(8, Screen1Y);
          }
          if (Screen2X != 0F) {
            output.WriteFloat(9, Screen2X);
          }
          if (Screen2Y != 0F) {
            output.WriteFloat(10, Screen2Y);
          }
          if (Screen3X != 0F) {
            output.WriteFloat(11, Screen3X);
          }
          if (Screen3Y != 0F) {
            output.WriteFloat(12, Screen3Y);
          }
          if (Display0X != 0F) {
            output.WriteFloat(13, Display0X);
          }
          if (Display0Y != 0F) {
            output.WriteFloat(14, Display0Y);
          }
          if (Display1X != 0F) {
            output.WriteFloat(15, Display1X);
          }
          if (Display1Y != 0F) {
            output.WriteFloat(16, Display1Y);
          }
          if (Display2X != 0F) {
            output.WriteFloat(17, Display2X);
          }
          if (Display2Y != 0F) {
            output.WriteFloat(18, Display2Y);
          }
          if (Display3X != 0F) {
            output.WriteFloat(19, Display3X);
          }
          if (Display3Y != 0F) {
            output.WriteFloat(20, Display3Y);
          }
          if (PositionX != 0F) {
            output.WriteFloat(21, PositionX);
          }
          if (PositionY != 0F) {
            output.WriteFloat(22, PositionY);
          }
          if (PositionZ != 0F) {
            output.WriteFloat(23, PositionZ);
          }
          if (RotationX != 0F) {
            output.WriteFloat(24, RotationX);
          }
          if (RotationY != 0F) {
            output.WriteFloat(25, RotationY);
          }
          if (RotationZ != 0F) {
            output.WriteFloat(26, RotationZ);
          }
          if (FovY != 0F) {
            output.WriteFloat(27, FovY);
          }
          if (Enable) {
            // Only true is written; false is the default on read.
            output.WriteBool(28, Enable);
          }
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        
        /// <summary>
        /// Mirrors WriteTo condition by condition so that the total matches what WriteTo writes.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (Header != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(1, Header);
          }
          if (CamNo != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(2, CamNo);
          }
          if (CamType != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(3, CamType);
          }
          if (Mat != null) {
            foreach (float element in Mat) {
              // Counts each float with its own tag; field 4's tag is one byte, so 16 floats add 16
              // × (1 + 4) = 80 bytes.
              size += pb::CodedOutputStream.ComputeFloatSize(4, element);
            }
          }
          if (Screen0X != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(5, Screen0X);
          }
          if (Screen0Y != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(6, Screen0Y);
          }
          if (Screen1X != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(7, Screen1X);
          }
          if (Screen1Y != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(8, Screen1Y);
          }
          if (Screen2X != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(9, Screen2X);
          }
          if (Screen2Y != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(10, Screen2Y);
          }
          if (Screen3X != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(11, Screen3X);
          }
          if (Screen3Y != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(12, Screen3Y);
          }
          if (Display0X != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(13, Display0X);
          }
          if (Display0Y != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(14, Display0Y);
          }
          // Display1X is field 15 with tag 125, still one byte, so it costs 5 bytes; Display1Y at
          // field 16 below costs 6.
          if (Display1X != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(15, Display1X);
          }
          if (Display1Y != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(16, Display1Y);
          }
          if (Display2X != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(17, Display2X);
          }
          if (Display2Y != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(18, Display2Y);
          }
          if (Display3X != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(19, Display3X);
          }
          if (Display3Y != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(20, Display3Y);
          }
          if (PositionX != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(21, PositionX);
          }
          if (PositionY != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(22, PositionY);
          }
          if (PositionZ != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(23, PositionZ);
          }
          if (RotationX != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(24, RotationX);
          }
          if (RotationY != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(25, RotationY);
          }
          if (RotationZ != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(26, RotationZ);
          }
          if (FovY != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(27, FovY);
          }
          if (Enable) {
            // Field 28's tag needs two bytes and the bool one, so a true Enable adds 3.
            size += pb::CodedOutputStream.ComputeBoolSize(28, Enable);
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

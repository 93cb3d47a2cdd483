/*
 * Defines the per-frame input message and the ControllerData message that UpdateFrame nests as its
 * field 1, both in Protocol Buffers wire format. UpdateFrameData carries three int32, three bool
 * and ten float fields, numbered 1 to 16. MergeFrom dispatches on the raw tag, whose low three
 * bits give the wire type: 0 for the varint ints and bools, 5 for the four-byte floats. WriteTo
 * skips every field at its zero value, and CalcSerializedSize adds up exactly the same fields, so
 * the two must change together.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Msg {
  /// <summary>
  /// Input of one frame sent to the game logic.
  /// </summary>
  public sealed class UpdateFrameData : pb::Message {
    public UpdateFrameData() {
    }
    /// <summary>
    /// One shared instance, returned by DefaultInstance and built once with every field at zero or
    /// false.
    /// </summary>
    private static readonly UpdateFrameData defaultInstance = new UpdateFrameData();
    /// <summary>
    /// Fields default to zero or false, which is also what WriteTo treats as absent, so a value
    /// never set and a value set to zero serialize the same way.
    /// </summary>
    public int PadData;
    public float PadLeftAxisX;
    public float PadLeftAxisY;
    public float PadRightAxisX;
    public float PadRightAxisY;
    public bool DebugShowStatus;
    public int MouseButtonData;
    public float MouseMoveX;
    public float MouseMoveY;
    public float MousePosX;
    public float MousePosY;
    public bool CameraTouch;
    public float CameraMoveX;
    public float CameraMoveY;
    public int SelectNo;
    public bool AutoAnswer;
    /// <summary>
    /// CreateInstance runs Finish on the new object before returning it, while CreateEmpty returns
    /// it without that step; every ParseFrom overload goes through CreateInstance.
    /// </summary>
    public static UpdateFrameData CreateInstance()
    {
      var result = new UpdateFrameData();
      result.Finish();
      return result;
    }
    public static UpdateFrameData CreateEmpty()
    {
      return new UpdateFrameData();
    }
    
    public static UpdateFrameData DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    /// <summary>
    /// Each overload creates a fresh object, so the result never carries values from an earlier
    /// frame, and fields missing from the input stay zero.
    /// </summary>
    public static UpdateFrameData ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static UpdateFrameData ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static UpdateFrameData ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Tag 8 is field 1 as a varint. Tag 21 is field 2 with wire type 5, since (2 &lt;&lt; 3) | 5 =
    /// 21, and each following float field adds 8, up to 117 for field 14. Tags 48, 56, 96 and 120
    /// are the varints for fields 6, 7, 12 and 15.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          // A zero tag throws and an end-group tag ends this message. Any tag with no case is
          // skipped, including a known field number sent with an unexpected wire type, such as
          // field 2 as a varint (tag 16).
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
            input.ReadInt32(ref PadData);
            break;
          }
          case 21: {
            input.ReadFloat(ref PadLeftAxisX);
            break;
          }
          case 29: {
            input.ReadFloat(ref PadLeftAxisY);
            break;
          }
          case 37: {
            input.ReadFloat(ref PadRightAxisX);
            break;
          }
          case 45: {
            input.ReadFloat(ref PadRightAxisY);
            break;
          }
          case 48: {
            input.ReadBool(ref DebugShowStatus);
            break;
          }
          case 56: {
            input.ReadInt32(ref MouseButtonData);
            break;
          }
          case 69: {
            input.ReadFloat(ref MouseMoveX);
            break;
          }
          case 77: {
            input.ReadFloat(ref MouseMoveY);
            break;
          }
          case 85: {
            input.ReadFloat(ref MousePosX);
            break;
          }
          case 93: {
            input.ReadFloat(ref MousePosY);
            break;
          }
          case 96: {
            input.ReadBool(ref CameraTouch);
            break;
          }
          case 109: {
            input.ReadFloat(ref CameraMoveX);
            break;
          }
          case 117: {
            input.ReadFloat(ref CameraMoveY);
            break;
          }
          case 120: {
            input.ReadInt32(ref SelectNo);
            break;
          }
          // Field 16 is the first number that needs a two-byte tag: 16 << 3 = 128 does not fit in
          // seven bits, so it is encoded as 0x80 0x01 and read back as 128.
          case 128: {
            input.ReadBool(ref AutoAnswer);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// Fields are written in ascending number order, with each tag matching a MergeFrom case, so a
    /// written message parses back into the same fields apart from the zero cases noted below.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (PadData != 0) {
        output.WriteInt32(1, PadData);
      }
      // The check uses float equality, so -0.0 counts as zero: it is dropped and reads back as
      // +0.0. NaN is not equal to zero, so it is written.
      if (PadLeftAxisX != 0F) {
        output.WriteFloat(2, PadLeftAxisX);
      }
      if (PadLeftAxisY != 0F) {
        output.WriteFloat(3, PadLeftAxisY);
      }
      if (PadRightAxisX != 0F) {
        output.WriteFloat(4, PadRightAxisX);
      }
      if (PadRightAxisY != 0F) {
        output.WriteFloat(5, PadRightAxisY);
      }
      // Bools are written only when true, so false and absent read back the same.
      if (DebugShowStatus) {
        output.WriteBool(6, DebugShowStatus);
      }
      if (MouseButtonData != 0) {
        output.WriteInt32(7, MouseButtonData);
      }
      if (MouseMoveX != 0F) {
        output.WriteFloat(8, MouseMoveX);
      }
      if (MouseMoveY != 0F) {
        output.WriteFloat(9, MouseMoveY);
      }
      if (MousePosX != 0F) {
        output.WriteFloat(10, MousePosX);
      }
      if (MousePosY != 0F) {
        output.WriteFloat(11, MousePosY);
      }
      if (CameraTouch) {
        output.WriteBool(12, CameraTouch);
      }
      if (CameraMoveX != 0F) {
        output.WriteFloat(13, CameraMoveX);
      }
      if (CameraMoveY != 0F) {
        output.WriteFloat(14, CameraMoveY);
      }
      // A negative SelectNo is written as a sign-extended varint, so -1 takes ten bytes plus the
      // one-byte tag.
      if (SelectNo != 0) {
        output.WriteInt32(15, SelectNo);
      }
      if (AutoAnswer) {
        output.WriteBool(16, AutoAnswer);
      }
    }

    /// <summary>
    /// Recomputed on every read with no cached value.
    /// </summary>
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Each term mirrors a WriteTo branch. A float costs its tag plus four bytes, so a field 2
    /// value of 0.5 adds 1 + 4 = 5. A true AutoAnswer adds 2 + 1 = 3 because of its two-byte tag.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (PadData != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, PadData);
      }
      if (PadLeftAxisX != 0F) {
        size += pb::CodedOutputStream.ComputeFloatSize(2, PadLeftAxisX);
      }
      if (PadLeftAxisY != 0F) {
        size += pb::CodedOutputStream.ComputeFloatSize(3, PadLeftAxisY);
      }
      if (PadRightAxisX != 0F) {
        size += pb::CodedOutputStream.ComputeFloatSize(4, PadRightAxisX);
      }
      if (PadRightAxisY != 0F) {
        size += pb::CodedOutputStream.ComputeFloatSize(5, PadRightAxisY);
      }
      if (DebugShowStatus) {
        size += pb::CodedOutputStream.ComputeBoolSize(6, DebugShowStatus);
      }
      if (MouseButtonData != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(7, MouseButtonData);
      }
      if (MouseMoveX != 0F) {
        size += pb::CodedOutputStream.ComputeFloatSize(8, MouseMoveX);
      }
      if (MouseMoveY != 0F) {
        size += pb::CodedOutputStream.ComputeFloatSize(9, MouseMoveY);
      }
      if (MousePosX != 0F) {
        size += pb::CodedOutputStream.ComputeFloatSize(10, MousePosX);
      }
      if (MousePosY != 0F) {
        size += pb::CodedOutputStream.ComputeFloatSize(11, MousePosY);
      }
      if (CameraTouch) {
        size += pb::CodedOutputStream.ComputeBoolSize(12, CameraTouch);
      }
      if (CameraMoveX != 0F) {
        size += pb::CodedOutputStream.ComputeFloatSize(13, CameraMoveX);
      }
      if (CameraMoveY != 0F) {
        size += pb::CodedOutputStream.ComputeFloatSize(14, CameraMoveY);
      }
      if (SelectNo != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(15, SelectNo);
      }
      if (AutoAnswer) {
        size += pb::CodedOutputStream.ComputeBoolSize(16, AutoAnswer);
      }
      return size;
    }
    #endregion
    #region Nested types
    public static class Types {
      /// <summary>
      /// Bit of a pad key in PadData.
      /// </summary>
      public enum SpPadKeyIndex {
        /// <summary>
        /// Only these three members are named and none is zero, so default(SpPadKeyIndex) is 0, an
        /// unnamed value.
        /// </summary>
        SpPadKeyidxButton2 = 5,
        SpPadKeyidxButton3 = 6,
        SpPadKeyidxTriggerR = 9,
      }
    }
    #endregion
  }

  public sealed class ControllerData : pb::Message {
    public ControllerData() {
    }
    private static readonly ControllerData defaultInstance = new ControllerData();
    /// <summary>
    /// Field 1; false is both the default and the value treated as absent when writing.
    /// </summary>
    public bool Cancel;
    public static ControllerData CreateInstance()
    {
      var result = new ControllerData();
      result.Finish();
      return result;
    }
    public static ControllerData CreateEmpty()
    {
      return new ControllerData();
    }
    
    public static ControllerData DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static ControllerData ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static ControllerData ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static ControllerData ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Tag 8 is field 1 as a varint holding the bool. Every other tag follows the same zero,
    /// end-group and skip rules as UpdateFrameData.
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
            input.ReadBool(ref Cancel);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// Writes nothing when Cancel is false, so the body is empty and UpdateFrame encodes it as only
    /// its tag and a zero length.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Cancel) {
        output.WriteBool(1, Cancel);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Returns 2 when Cancel is true (one tag byte plus one bool byte) and 0 otherwise.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Cancel) {
        size += pb::CodedOutputStream.ComputeBoolSize(1, Cancel);
      }
      return size;
    }
    #endregion
  }

}

#endregion Messages


#endregion Designer generated code

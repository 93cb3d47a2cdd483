/*
 * Defines the screen capture request and response as protobuf messages. The request carries two
 * integer fields and the response carries one. Each class is filled by MergeFrom, either directly
 * or through a ParseFrom overload, and written back by WriteTo. SerializedSize computes the byte
 * count from the same field checks that WriteTo uses. Only the request implements
 * IMessageProcessor: once parsed, its Process method hands the message to the CameraCaptureManager
 * singleton.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Msg {
  public sealed class ScreenCaptureRequest : pb::Message, IMessageProcessor {
    public ScreenCaptureRequest() { }
    /// <summary>
    /// Shared instance returned by DefaultInstance; it is built with the plain constructor, so
    /// Finish is not run on it.
    /// </summary>
    private static readonly ScreenCaptureRequest defaultInstance = new ScreenCaptureRequest();
    public int CaptureType;
    public int CaptureMode;
    /// <summary>
    /// CreateInstance runs Finish after construction and CreateEmpty does not; both Init and Finish
    /// have empty bodies, so the two results are the same.
    /// </summary>
    public static ScreenCaptureRequest CreateInstance()
    {
    	var result = new ScreenCaptureRequest();
    	result.Finish();
    	return result;
    }
    public static ScreenCaptureRequest CreateEmpty()
    {
    	return new ScreenCaptureRequest();
    }
    
    public static ScreenCaptureRequest DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
        
    /// <summary>
    /// Each ParseFrom overload starts from a fresh instance and merges the input into it, so any
    /// field missing from the data stays at zero.
    /// </summary>
    public static ScreenCaptureRequest ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static ScreenCaptureRequest ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static ScreenCaptureRequest ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// A tag is the field number shifted left three bits plus the wire type: 8 is field 1 as a
    /// varint (1&lt;&lt;3|0) and 16 is field 2 as a varint (2&lt;&lt;3|0). Tag 0 throws, an
    /// end-group tag stops the read, and any other tag is skipped, so fields unknown to this class
    /// do not stop parsing.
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
            input.ReadInt32(ref CaptureType);
            break;
          }
          case 16: {
            input.ReadInt32(ref CaptureMode);
            break;
          }
        }
      }
    }
	#region GeneratedMessage drive

    /// <summary>
    /// Zero-valued fields are not written, so a reader leaves them at zero; sent zero and absent
    /// cannot be told apart.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (CaptureType != 0) {
        output.WriteInt32(1, CaptureType);
      }
      if (CaptureMode != 0) {
        output.WriteInt32(2, CaptureMode);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Recomputed on every SerializedSize access, using the same non-zero checks as WriteTo; e.g.
    /// CaptureType 3 alone gives 1 tag byte plus 1 varint byte, so 2.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (CaptureType != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, CaptureType);
      }
      if (CaptureMode != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(2, CaptureMode);
      }
      return size;
    }
    #endregion

    /// <summary>
    /// Passes this parsed request to ResvMessage on the CameraCaptureManager obtained from
    /// SerializedMonoSingleton.
    /// </summary>
    public void Process() {
    	 SerializedMonoSingleton<CameraCaptureManager>.Instance.ResvMessage(this);
    }
  }

  public sealed class ScreenCaptureResponse : pb::Message {
    public ScreenCaptureResponse() { }
    private static readonly ScreenCaptureResponse defaultInstance = new ScreenCaptureResponse();
    public int CaptureType;
    public static ScreenCaptureResponse CreateInstance()
    {
    	var result = new ScreenCaptureResponse();
    	result.Finish();
    	return result;
    }
    public static ScreenCaptureResponse CreateEmpty()
    {
    	return new ScreenCaptureResponse();
    }
    
    public static ScreenCaptureResponse DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
        
    public static ScreenCaptureResponse ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static ScreenCaptureResponse ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static ScreenCaptureResponse ParseFrom(pb::CodedInputStream input) {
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
          // The response's only field is tag 8 (field 1, varint), so every other non-zero tag goes
          // through the skip path above.
          case 8: {
            input.ReadInt32(ref CaptureType);
            break;
          }
        }
      }
    }
	#region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      if (CaptureType != 0) {
        output.WriteInt32(1, CaptureType);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (CaptureType != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, CaptureType);
      }
      return size;
    }
    #endregion

  }

}

#endregion Messages


#endregion Designer generated code

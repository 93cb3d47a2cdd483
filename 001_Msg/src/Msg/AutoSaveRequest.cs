/*
 * Defines a protocol buffer message with no fields. ParseFrom creates an instance through
 * CreateInstance and merges encoded data into it. Parsing reads and discards every field it meets.
 * Writing emits nothing, so SerializedSize is always zero.
 */
using Google.ProtocolBuffers;
using System.IO;

namespace Msg
{
	public sealed class AutoSaveRequest : Google.ProtocolBuffers.Message {
		#region Constructors and default instances
		public AutoSaveRequest() {}
		
		public static AutoSaveRequest CreateInstance() {
   			AutoSaveRequest instance = new AutoSaveRequest();
   			instance.Finish();
     		return instance;
		}
		
		public static AutoSaveRequest CreateEmpty() {
     		return new AutoSaveRequest();
   		}
		
		public static AutoSaveRequest DefaultInstance {
			get { return defaultInstance; }
		}
		/// <summary>
		/// Shared instance built with the plain constructor, so Finish is not called on it.
		/// </summary>
		private static readonly AutoSaveRequest defaultInstance = new AutoSaveRequest();
		
		public override void Init() {}
		
		public override void Finish() {}
		#endregion
		
		#region Message Parsing
		
		public static AutoSaveRequest ParseFrom(byte[] data) {
			AutoSaveRequest instance = CreateInstance();
			instance.MergeFrom(data);
			return instance;		
		}
		public static AutoSaveRequest ParseFrom(Stream input) {
			AutoSaveRequest instance = CreateInstance();
			instance.MergeFrom(input);
    		return instance;
		}
		public static AutoSaveRequest ParseFrom (Google.ProtocolBuffers.CodedInputStream input) {
			AutoSaveRequest instance = CreateInstance();
			instance.MergeFrom(input);
			return instance;
		}
		
		#endregion
		
		#region Message Serializing
		public override void MergeFrom (Google.ProtocolBuffers.CodedInputStream input) {
			uint tag = 0;
			// ReadTag returns false at end of input. A zero tag is invalid in the wire format. An
			// end-group tag ends the message when it is nested as a group.
			while (input.ReadTag(ref tag)) {
				if(tag == 0) {
					throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
				}
				if(Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
					return;
				}
				
				// Every other field is unknown to this message, so it is skipped rather than kept.
				input.SkipField();
			}
		}
		
		public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
		}
		
		public override int SerializedSize {
			get {
				return CalcSerializedSize();
			}
		}
		
		private int CalcSerializedSize() {
			int size = 0;
			return size;
		}
		
		#endregion
	}
}

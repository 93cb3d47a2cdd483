/*
 * Reads a stream of length-prefixed protobuf messages from a byte array. The stream starts with a
 * marker byte, then a header-length byte and that many header bytes. After that come records, each
 * a fixed32 size followed by that many bytes of message. Because the reader is an iterator, none
 * of this runs, not even the header check, until enumeration starts.
 */
using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;

public class PbFile
{
    public static byte[] buf = new byte[1048576];
    
    /// <summary>
    /// 尽量不要用到这段代码,因为有GC Alloc的问题.
    /// </summary>
    public static IEnumerable<T> ReadPbList<T>(Func<T> constructor, byte[] buf, int offset = 0, int len = -1) where T: Message
    {
        // A negative len means read from offset to the end of the array.
        if (len < 0)
        {
            len = buf.Length - offset;
        }
        CodedInputStream input = CodedInputStream.CreateInstance(buf,offset,len);
        {
            // The first byte must equal 67, or enumeration throws on the first MoveNext.
            if (input.ReadRawByte() != 67)
            {
                throw new ArgumentException("Invalid stream header");
            }

            var headerLength = input.ReadRawByte();
            input.SkipRawBytes(headerLength);

            uint size = 0;
            // The loop ends at the end of input, on a failed size read or on a zero size, so a
            // zero size works as an end marker.
            while (!input.IsAtEnd && input.ReadFixed32(ref size))
            {
                if (size <= 0)
                {
                    break;
                }
                // PushLimit keeps MergeFrom within this record's size bytes. PopLimit restores the
                // outer limit for the next record.
                int limit = input.PushLimit((int)size);
                T pb = constructor();
                pb.MergeFrom(input);
                input.PopLimit(limit);
                yield return pb;
            }            
        }
    }
}

/*
 * Wraps a stream so that reads return at most a fixed number of bytes from it, after which Read
 * returns 0 as at end of stream. It is read-only and forward-only, so seeking, length and position
 * throw.
 */
using System.IO;

public class LimitedInputStream : Stream
{
    private readonly Stream proxied;
    /// <summary>
    /// Bytes still allowed; each read lowers it by the count actually read.
    /// </summary>
    private int bytesLeft;

    internal LimitedInputStream(Stream proxied, int size)
    {
        this.proxied = proxied;
        this.bytesLeft = size;
    }

    public override bool CanRead
    {
        get { return true; }
    }

    public override bool CanSeek
    {
        get { return false; }
    }

    public override bool CanWrite
    {
        get { return false; }
    }

    public override void Flush()
    {
    }

    public override long Length
    {
        get { throw new System.NotSupportedException(); }
    }

    public override long Position
    {
        get { throw new System.NotSupportedException(); }
        set { throw new System.NotSupportedException(); }
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        if (bytesLeft > 0)
        {
            // With 10 left and count 64 the inner stream is asked for 10; if it returns 6, 4
            // remain.
            var read = proxied.Read(buffer, offset, System.Math.Min(bytesLeft, count));
            bytesLeft -= read;
            return read;
        }
        else
        {
            return 0;
        }
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
        throw new System.NotSupportedException();
    }

    public override void SetLength(long value)
    {
        throw new System.NotSupportedException();
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        throw new System.NotSupportedException();
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// The game-logic link in process through the native Dangan3Win library: each OnUpdate hands the
/// frames written since the last call to DllTest in one buffer; the library writes its answer
/// frames back into that buffer and reports their length through the send callback. Without the
/// library the first OnUpdate throws DllNotFoundException.
/// </summary>
public class UnicomMemory : UnicomBase
{
    const int BufferSize = 16 * 1024 * 1024;

    readonly MemoryStream outgoing_ = new MemoryStream();
    readonly List<byte[]> received_ = new List<byte[]>();
    byte[] buf_;
    Dangan3Win.Delegates.UnicomSendCallback callback_;
    IntPtr callbackPtr_;

    public override void Start()
    {
        buf_ = new byte[BufferSize];
        // The delegate is held in a field so it is not collected while the library holds its pointer.
        callback_ = onSend;
        callbackPtr_ = Marshal.GetFunctionPointerForDelegate(callback_);
    }

    int onSend(int bufLen)
    {
        var pos = 0;
        while (bufLen - pos >= 4)
        {
            var size = BitConverter.ToInt32(buf_, pos);
            var frame = new byte[size];
            Array.Copy(buf_, pos + 4, frame, 0, size);
            received_.Add(frame);
            pos += 4 + size;
        }
        return 0;
    }

    protected override void send(byte[] frame)
    {
        outgoing_.Write(frame, 0, frame.Length);
    }

    protected override List<byte[]> receive()
    {
        var len = (int)outgoing_.Length;
        outgoing_.Position = 0;
        outgoing_.Read(buf_, 0, len);
        outgoing_.SetLength(0);
        received_.Clear();
        // Sprite lists come back as frames too, so no sprite memory block is passed.
        Dangan3Win.DllTest(buf_, len, callbackPtr_, IntPtr.Zero);
        return new List<byte[]>(received_);
    }

    public override void Dispose()
    {
        Dangan3Win.ReleaseDll();
        callback_ = null;
        callbackPtr_ = IntPtr.Zero;
    }
}

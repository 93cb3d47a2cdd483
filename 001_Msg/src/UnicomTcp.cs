/*
 * Carries the UnicomBase frames over one TCP connection. Start connects synchronously. Each
 * receive drains the socket without blocking into pending_, cuts out every complete
 * length-prefixed frame, and keeps any partial tail there for the next call. Once a close is seen,
 * the link is disposed; after that, send drops frames and receive returns none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// The game-logic link over TCP to GameSetting.LogicHost:LogicPort. Frames are read without
/// blocking: OnUpdate gets whatever whole frames have arrived.
/// </summary>
public class UnicomTcp : UnicomBase
{
    TcpClient client_;
    NetworkStream stream_;
    readonly MemoryStream pending_ = new MemoryStream();
    readonly byte[] readBuf_ = new byte[64 * 1024];

    public override void Start()
    {
        client_ = new TcpClient();
        client_.NoDelay = true;
        // Connect blocks until the connection succeeds or fails, and a failure throws out of
        // Start.
        client_.Connect(GameSetting.LogicHost, GameSetting.LogicPort);
        stream_ = client_.GetStream();
        Debug.Log($"[UnicomTcp] connected to {GameSetting.LogicHost}:{GameSetting.LogicPort}");
    }

    protected override void send(byte[] frame)
    {
        // Once the peer has closed the link, frames are dropped.
        if (stream_ == null)
        {
            return;
        }
        stream_.Write(frame, 0, frame.Length);
    }

    protected override List<byte[]> receive()
    {
        var frames = new List<byte[]>();
        if (stream_ == null)
        {
            return frames;
        }
        // DataAvailable reports only bytes already buffered, so this loop never waits for more to
        // arrive.
        while (stream_.DataAvailable)
        {
            var n = stream_.Read(readBuf_, 0, readBuf_.Length);
            if (n <= 0)
            {
                break;
            }
            pending_.Write(readBuf_, 0, n);
        }
        // A socket that polls readable with nothing available means the peer closed; bytes read
        // above are still parsed below.
        if (client_.Client.Poll(0, SelectMode.SelectRead) && client_.Available == 0)
        {
            Debug.LogWarning("[UnicomTcp] closed by peer");
            Dispose();
        }

        var buf = pending_.GetBuffer();
        var len = (int)pending_.Length;
        var pos = 0;
        while (len - pos >= 4)
        {
            var size = BitConverter.ToInt32(buf, pos);
            // Stops at a frame whose body has not fully arrived. With len 10 and size 8 at pos 0,
            // only 6 body bytes are present, so all 10 bytes wait.
            if (len - pos - 4 < size)
            {
                break;
            }
            var frame = new byte[size];
            Array.Copy(buf, pos + 4, frame, 0, size);
            frames.Add(frame);
            pos += 4 + size;
        }
        // Keeps the start of an incomplete frame for the next call.
        var rest = buf.AsSpan(pos, len - pos).ToArray();
        pending_.SetLength(0);
        pending_.Write(rest, 0, rest.Length);
        return frames;
    }

    public override void Dispose()
    {
        if (client_ != null)
        {
            client_.Close();
        }
        client_ = null;
        stream_ = null;
    }
}

using System;
using System.Collections.Generic;
using System.Text;
using Google.ProtocolBuffers;
using UnityEngine;

/// <summary>
/// The link to the game logic. Each message goes as one frame: int32 LE length of the rest, u8
/// name length, the message class's full name in UTF-8 ("Msg.UpdateFrameData"), the message bytes.
/// OnUpdate parses every frame received since the last call and hands it to its Process(); the
/// answer of an IResponseMessageProcessor is sent back.
/// </summary>
public abstract class UnicomBase : IDisposable
{
    public static bool LogEnabled = false;

    static readonly Dictionary<string, Func<byte[], Message>> parsers_ = new Dictionary<string, Func<byte[], Message>>();

    int receiveCount_;
    int receiveSize_;

    public abstract void Start();

    public abstract void Dispose();

    /// <summary>
    /// Sends one whole frame.
    /// </summary>
    protected abstract void send(byte[] frame);

    /// <summary>
    /// The frames received so far, each without its length prefix.
    /// </summary>
    protected abstract List<byte[]> receive();

    public void WriteMessage(Message msg)
    {
        send(Encode(msg));
    }

    public void OnUpdate()
    {
        foreach (var frame in receive())
        {
            receiveCount_++;
            receiveSize_ += frame.Length;
            var msg = Decode(frame);
            if (msg == null)
            {
                continue;
            }
            if (GameManager.ShowMessageApi)
            {
                Debug.Log("[Unicom] receive " + msg.GetType().Name);
            }
            var processor = msg as IMessageProcessor;
            if (processor != null)
            {
                processor.Process();
                continue;
            }
            var responder = msg as IResponseMessageProcessor;
            if (responder != null)
            {
                var res = responder.Process();
                if (res != null)
                {
                    WriteMessage(res);
                }
            }
        }
    }

    /// <summary>
    /// Messages and bytes received since the last call.
    /// </summary>
    public Tuple<int, int> GetStatistics()
    {
        var stat = Tuple.Create(receiveCount_, receiveSize_);
        receiveCount_ = 0;
        receiveSize_ = 0;
        return stat;
    }

    public static byte[] Encode(Message msg)
    {
        var name = Encoding.UTF8.GetBytes(msg.GetType().FullName);
        var body = msg.ToByteArray();
        var frame = new byte[4 + 1 + name.Length + body.Length];
        BitConverter.TryWriteBytes(new Span<byte>(frame, 0, 4), frame.Length - 4);
        frame[4] = (byte)name.Length;
        name.CopyTo(frame, 5);
        body.CopyTo(frame, 5 + name.Length);
        return frame;
    }

    /// <summary>
    /// A frame without its length prefix as a message; null for a class this side does not know.
    /// </summary>
    public static Message Decode(byte[] frame)
    {
        var name = Encoding.UTF8.GetString(frame, 1, frame[0]);
        var body = new byte[frame.Length - 1 - frame[0]];
        Array.Copy(frame, 1 + frame[0], body, 0, body.Length);

        Func<byte[], Message> parse;
        if (!parsers_.TryGetValue(name, out parse))
        {
            var type = typeof(UnicomBase).Assembly.GetType(name);
            var method = type == null ? null : type.GetMethod("ParseFrom", new[] { typeof(byte[]) });
            if (method != null)
            {
                parse = data => (Message)method.Invoke(null, new object[] { data });
            }
            parsers_[name] = parse;
        }
        if (parse == null)
        {
            Debug.LogWarning("[Unicom] unknown message " + name);
            return null;
        }
        return parse(body);
    }
}

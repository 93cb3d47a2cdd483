/*
 * Encodes and decodes a set of small protobuf messages, each a sealed class over
 * Google.ProtocolBuffers.Message with public fields, static factories, three ParseFrom overloads,
 * a tag-switch MergeFrom, WriteTo and a SerializedSize that is recomputed on every read. ParseFrom
 * builds a fresh object with CreateInstance and merges the input into it, so a decoded object
 * starts from field defaults and only tags found in the input change it. On write, a scalar still
 * at its default (0 or false) is skipped, and so is a null message field. The size calculation
 * uses the same tests, so SerializedSize matches what WriteTo emits. TechouFlashManager and
 * SaveDataSaveLoad nest other messages as length-delimited fields, and SaveDataJobRequest carries
 * one ByteString. CurtainStatus also hands itself to MonoSingleton<AppBrowser>.Instance.GameUpdate
 * when processed.
 */
namespace Msg
{
    #region Messages

    /// <summary>
    /// Carries one int32, ChoiceSelect, as protobuf field 1. An instance holding 0 serializes to
    /// zero bytes. A value of 1 serializes as tag byte 0x08 followed by 0x01, so SerializedSize is
    /// 2.
    /// </summary>
    public sealed class VrChoiceRequest : Google.ProtocolBuffers.Message
    {
        #region Factories

        /// <summary>
        /// Constructs the object and then runs Finish. Every ParseFrom overload builds on this, so
        /// any setup later added to Finish also runs before decoding. While Finish is empty, the
        /// result equals what CreateEmpty returns.
        /// </summary>
        public static VrChoiceRequest CreateInstance()
        {
            VrChoiceRequest message = new VrChoiceRequest();
            message.Finish();
            return message;
        }

        /// <summary>
        /// Unlike CreateInstance, this does not call Finish. The object holds only its field
        /// initializers.
        /// </summary>
        public static VrChoiceRequest CreateEmpty()
        {
            return new VrChoiceRequest();
        }

        /// <summary>
        /// Returns one static object shared by every caller. Its fields are public and writable, so
        /// a change made through it is seen by every other user of DefaultInstance.
        /// </summary>
        public static VrChoiceRequest DefaultInstance
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Built by the constructor alone, without Finish, when the type is initialized.
        /// </summary>
        private static readonly VrChoiceRequest defaultInstance = new VrChoiceRequest();

        #endregion

        #region Init and Parse

        /// <summary>
        /// Left empty: ChoiceSelect gets its starting value from its field initializer, and this
        /// class has no other state to set up.
        /// </summary>
        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        /// <summary>
        /// Decoding starts from a fresh instance, so a field that is absent from data keeps its
        /// default of 0 in the result.
        /// </summary>
        public static VrChoiceRequest ParseFrom(byte[] data)
        {
            VrChoiceRequest decoded = CreateInstance();
            decoded.MergeFrom(data);
            return decoded;
        }

        /// <summary>
        /// Like the byte-array overload, this decodes into a new instance, so nothing carries over
        /// from any earlier parse.
        /// </summary>
        public static VrChoiceRequest ParseFrom(System.IO.Stream input)
        {
            VrChoiceRequest decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }

        /// <summary>
        /// Hands the caller's CodedInputStream straight to the MergeFrom below. Reading stops when
        /// ReadTag reports no further tag or an end-group tag is met.
        /// </summary>
        public static VrChoiceRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            VrChoiceRequest decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }


        /// <summary>
        /// Loops over tags and switches on the whole tag value, which is (field number &lt;&lt; 3)
        /// | wire type, so 8 means field 1 as a varint. Unknown tags are skipped rather than
        /// rejected, so input that carries extra fields still decodes. If field 1 appears twice,
        /// the later value overwrites the earlier one.
        /// </summary>
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            // ReadTag fills this through ref on each pass. Its starting value of 0 is never
            // dispatched, because the loop body runs only after ReadTag returns true.
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    // Tag 0 means field number 0, which the protobuf wire format does not allow,
                    // so decoding is aborted with an InvalidProtocolBufferException.
                    case 0:
                        {
                            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    // The default label is listed before the known cases, but C# matches case
                    // labels regardless of their order, so tag 8 still reaches its own case.
                    default:
                        {
                            // An end-group tag closes this message when it was read as a group
                            // inside an outer message. Returning here gives the stream back to
                            // that outer reader.
                            if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            // For any other unrecognised tag, the payload is skipped according to
                            // its wire type, so the next ReadTag starts on a real tag boundary.
                            input.SkipField();
                            break;
                        }
                    case 8:
                        {
                            // Tag 8 is field 1 with wire type 0 (varint). The decoded value is
                            // written straight into the public field through ref.
                            input.ReadInt32(ref ChoiceSelect);
                            break;
                        }
                }
            }
        }

        #endregion


        #region Serialize

        /// <summary>
        /// Emits field 1 only when it is non-zero, so a default-valued message writes nothing at
        /// all. A reader then gets 0 back from its own default, so the round trip holds.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (ChoiceSelect != 0)
            {
                output.WriteInt32(1, ChoiceSelect);
            }
        }

        /// <summary>
        /// Must use exactly the same presence test as WriteTo. If the two differ, SerializedSize
        /// stops matching the bytes written, and an enclosing message would write a wrong length
        /// prefix. Example: ChoiceSelect 300 costs 1 tag byte plus 2 varint bytes, giving 3.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (ChoiceSelect != 0)
            {
                // In standard protobuf encoding a negative int32 is sign-extended to a 10-byte
                // varint, so ChoiceSelect -1 costs 1 + 10 = 11 bytes here.
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, ChoiceSelect);
            }

            return size;
        }

        /// <summary>
        /// Nothing is cached: each read walks the fields again, so the value always reflects the
        /// fields as they are at that moment.
        /// </summary>
        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        #endregion


        // message field

        public int ChoiceSelect = 0;
    }

    /// <summary>
    /// Holds two int32 fields, SelectCursor as field 1 and DetailsCursor as field 2, each left out
    /// on write while it is zero. Example: SelectCursor 2 with DetailsCursor 0 encodes as 08 02,
    /// and SerializedSize is 2.
    /// </summary>
    public sealed class SaveLoadUiRequest : Google.ProtocolBuffers.Message
    {
        #region Factories

        public static SaveLoadUiRequest CreateInstance()
        {
            SaveLoadUiRequest message = new SaveLoadUiRequest();
            message.Finish();
            return message;
        }

        public static SaveLoadUiRequest CreateEmpty()
        {
            return new SaveLoadUiRequest();
        }

        public static SaveLoadUiRequest DefaultInstance
        {
            get
            {
                return defaultInstance;
            }
        }

        private static readonly SaveLoadUiRequest defaultInstance = new SaveLoadUiRequest();

        #endregion

        #region Init and Parse

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        /// <summary>
        /// Neither cursor is set unless its tag appears in data, so input that carries only field 2
        /// leaves SelectCursor at 0.
        /// </summary>
        public static SaveLoadUiRequest ParseFrom(byte[] data)
        {
            SaveLoadUiRequest decoded = CreateInstance();
            decoded.MergeFrom(data);
            return decoded;
        }

        public static SaveLoadUiRequest ParseFrom(System.IO.Stream input)
        {
            SaveLoadUiRequest decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }

        public static SaveLoadUiRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            SaveLoadUiRequest decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }


        /// <summary>
        /// Fields may arrive in any order, because each tag routes to its own field. A field that
        /// appears twice keeps the later value.
        /// </summary>
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    default:
                        {
                            if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }
                    // Tag 8 is (1 << 3) | 0, meaning field 1 as a varint.
                    case 8:
                        {
                            input.ReadInt32(ref SelectCursor);
                            break;
                        }
                    // Tag 16 is (2 << 3) | 0, meaning field 2 as a varint.
                    case 16:
                        {
                            input.ReadInt32(ref DetailsCursor);
                            break;
                        }
                }
            }
        }

        #endregion


        #region Serialize

        /// <summary>
        /// Writes in field-number order, field 1 before field 2. MergeFrom dispatches on each tag,
        /// so it does not depend on that order.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (SelectCursor != 0)
            {
                output.WriteInt32(1, SelectCursor);
            }

            if (DetailsCursor != 0)
            {
                output.WriteInt32(2, DetailsCursor);
            }
        }

        /// <summary>
        /// Adds up both fields' sizes, each counted only under the same non-zero test that WriteTo
        /// uses. With both fields at zero the result is 0.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (SelectCursor != 0)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectCursor);
            }

            if (DetailsCursor != 0)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, DetailsCursor);
            }

            return size;
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        #endregion


        // message field

        public int SelectCursor = 0;

        /// <summary>
        /// Field 2 on the wire. A value of 0 is never written, so on the wire it cannot be told
        /// apart from a missing field.
        /// </summary>
        public int DetailsCursor = 0;
    }

    /// <summary>
    /// Groups eight sub-messages as length-delimited fields 1 to 8, in the order Top, Kotodama,
    /// Present, Chara, SkillSetUi, Rule, System, Option. Every field starts out as a new object, so
    /// by default all eight are written, even when an inner message has no fields set.
    /// </summary>
    public sealed class TechouFlashManager : Google.ProtocolBuffers.Message
    {
        #region Factories

        /// <summary>
        /// Finish is empty here as well, so the eight sub-message fields come only from their
        /// initializers; CreateInstance does not reset or replace them.
        /// </summary>
        public static TechouFlashManager CreateInstance()
        {
            TechouFlashManager message = new TechouFlashManager();
            message.Finish();
            return message;
        }

        public static TechouFlashManager CreateEmpty()
        {
            return new TechouFlashManager();
        }

        public static TechouFlashManager DefaultInstance
        {
            get
            {
                return defaultInstance;
            }
        }

        private static readonly TechouFlashManager defaultInstance = new TechouFlashManager();

        #endregion

        #region Init and Parse

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static TechouFlashManager ParseFrom(byte[] data)
        {
            TechouFlashManager decoded = CreateInstance();
            decoded.MergeFrom(data);
            return decoded;
        }

        /// <summary>
        /// Written with global:: because this class has a field named System. Inside the class body
        /// that field would capture System.IO.Stream, and the name would fail to resolve.
        /// </summary>
        public static TechouFlashManager ParseFrom(global::System.IO.Stream input)
        {
            TechouFlashManager decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }

        public static TechouFlashManager ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            TechouFlashManager decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }


        /// <summary>
        /// Each known tag here is (n &lt;&lt; 3) | 2, the length-delimited wire type, for field n
        /// from 1 to 8: 10, 18, 26, 34, 42, 50, 58, 66. A varint sent under one of those field
        /// numbers gets a different tag, so it falls to the skip path.
        /// </summary>
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    default:
                        {
                            if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }
                    case 10:
                        {
                            // Decodes into the Top object the field already holds rather than
                            // assigning a new one, so the reference held before parsing is the one
                            // that gets filled. A second tag 10 decodes into that same object
                            // again.
                            input.ReadMessage(Top);
                            break;
                        }
                    case 18:
                        {
                            // Tag 18 is field 2, decoded into the existing Kotodama object in the
                            // same way.
                            input.ReadMessage(Kotodama);
                            break;
                        }
                    case 26:
                        {
                            input.ReadMessage(Present);
                            break;
                        }
                    case 34:
                        {
                            input.ReadMessage(Chara);
                            break;
                        }
                    case 42:
                        {
                            // The field and its type share the name SkillSetUi. C# allows this,
                            // and here the argument resolves to the field.
                            input.ReadMessage(SkillSetUi);
                            break;
                        }
                    case 50:
                        {
                            input.ReadMessage(Rule);
                            break;
                        }
                    case 58:
                        {
                            // System here is the field of type TechouSystem, not the namespace.
                            input.ReadMessage(System);
                            break;
                        }
                    case 66:
                        {
                            // Tag 66 is (8 << 3) | 2, the highest field in this message.
                            input.ReadMessage(Option);
                            break;
                        }
                }
            }
        }

        #endregion


        #region Serialize

        /// <summary>
        /// Null sub-messages are skipped. A non-null one is written even when it serializes to zero
        /// bytes, which still costs a tag byte and a zero length byte.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (Top != null)
            {
                output.WriteMessage(1, Top);
            }

            if (Kotodama != null)
            {
                output.WriteMessage(2, Kotodama);
            }

            if (Present != null)
            {
                output.WriteMessage(3, Present);
            }

            if (Chara != null)
            {
                output.WriteMessage(4, Chara);
            }

            if (SkillSetUi != null)
            {
                output.WriteMessage(5, SkillSetUi);
            }

            if (Rule != null)
            {
                output.WriteMessage(6, Rule);
            }

            if (System != null)
            {
                output.WriteMessage(7, System);
            }

            if (Option != null)
            {
                output.WriteMessage(8, Option);
            }
        }

        /// <summary>
        /// Each term comes from ComputeMessageSize, which counts the tag, the length prefix and the
        /// nested message's own size, so every call walks all eight children. Example: if all eight
        /// are non-null and each serializes to 0 bytes, the total is 8 × 2 = 16.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (Top != null)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, Top);
            }

            if (Kotodama != null)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, Kotodama);
            }

            if (Present != null)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, Present);
            }

            if (Chara != null)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(4, Chara);
            }

            if (SkillSetUi != null)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(5, SkillSetUi);
            }

            if (Rule != null)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(6, Rule);
            }

            if (System != null)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(7, System);
            }

            if (Option != null)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(8, Option);
            }

            return size;
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        #endregion


        // message field

        public TechouTop Top = new TechouTop();

        /// <summary>
        /// Like every sub-message field here, it is created eagerly. Assigning null takes it out of
        /// the output, because WriteTo and CalcSerializedSize both skip nulls.
        /// </summary>
        public TechouKotodama Kotodama = new TechouKotodama();

        public TechouPresent Present = new TechouPresent();

        public TechouChara Chara = new TechouChara();

        public SkillSetUi SkillSetUi = new SkillSetUi();

        public TechouRule Rule = new TechouRule();

        /// <summary>
        /// This field's name hides the System namespace throughout the class body.
        /// </summary>
        public TechouSystem System = new TechouSystem();

        public TechouOption Option = new TechouOption();
    }

    /// <summary>
    /// Holds a single int32, SelectMenu, as field 1. 0 is the default and is never written. The
    /// wire layout is the same as TechouSystemRequest's.
    /// </summary>
    public sealed class TechouTopRequest : Google.ProtocolBuffers.Message
    {
        #region Factories

        public static TechouTopRequest CreateInstance()
        {
            TechouTopRequest message = new TechouTopRequest();
            message.Finish();
            return message;
        }

        public static TechouTopRequest CreateEmpty()
        {
            return new TechouTopRequest();
        }

        public static TechouTopRequest DefaultInstance
        {
            get
            {
                return defaultInstance;
            }
        }

        private static readonly TechouTopRequest defaultInstance = new TechouTopRequest();

        #endregion

        #region Init and Parse

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static TechouTopRequest ParseFrom(byte[] data)
        {
            TechouTopRequest decoded = CreateInstance();
            decoded.MergeFrom(data);
            return decoded;
        }

        /// <summary>
        /// Decodes into a new instance, so SelectMenu ends at 0 unless tag 8 appears in the stream.
        /// </summary>
        public static TechouTopRequest ParseFrom(System.IO.Stream input)
        {
            TechouTopRequest decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }

        public static TechouTopRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            TechouTopRequest decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }


        /// <summary>
        /// Only tag 8 carries data for this message. A length-delimited field 1 would arrive as tag
        /// 10, which no case matches, so it is skipped rather than misread.
        /// </summary>
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    default:
                        {
                            if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }
                    case 8:
                        {
                            input.ReadInt32(ref SelectMenu);
                            break;
                        }
                }
            }
        }

        #endregion


        #region Serialize

        /// <summary>
        /// Example: SelectMenu 5 writes the two bytes 08 05.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (SelectMenu != 0)
            {
                output.WriteInt32(1, SelectMenu);
            }
        }

        /// <summary>
        /// Gives 0 for SelectMenu 0 and 2 for any value from 1 to 127. The count grows with the
        /// varint length of larger values.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (SelectMenu != 0)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectMenu);
            }

            return size;
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        #endregion


        // message field

        public int SelectMenu = 0;
    }

    /// <summary>
    /// Holds one int32, KotodamaCursor, as field 1.
    /// </summary>
    public sealed class TechouKotodamaRequest : Google.ProtocolBuffers.Message
    {
        #region Factories

        public static TechouKotodamaRequest CreateInstance()
        {
            TechouKotodamaRequest message = new TechouKotodamaRequest();
            message.Finish();
            return message;
        }

        public static TechouKotodamaRequest CreateEmpty()
        {
            return new TechouKotodamaRequest();
        }

        public static TechouKotodamaRequest DefaultInstance
        {
            get
            {
                return defaultInstance;
            }
        }

        private static readonly TechouKotodamaRequest defaultInstance = new TechouKotodamaRequest();

        #endregion

        #region Init and Parse

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        /// <summary>
        /// A fresh instance means a missing tag 8 leaves KotodamaCursor at 0 in the parsed result.
        /// </summary>
        public static TechouKotodamaRequest ParseFrom(byte[] data)
        {
            TechouKotodamaRequest decoded = CreateInstance();
            decoded.MergeFrom(data);
            return decoded;
        }

        public static TechouKotodamaRequest ParseFrom(System.IO.Stream input)
        {
            TechouKotodamaRequest decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }

        public static TechouKotodamaRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            TechouKotodamaRequest decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }


        /// <summary>
        /// Calling MergeFrom directly on an instance that is already in use keeps the current
        /// KotodamaCursor whenever tag 8 is absent from the input. Only ParseFrom guarantees a
        /// start from 0.
        /// </summary>
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    default:
                        {
                            if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }
                    case 8:
                        {
                            input.ReadInt32(ref KotodamaCursor);
                            break;
                        }
                }
            }
        }

        #endregion


        #region Serialize

        /// <summary>
        /// A cursor of 0 and a missing field look the same on the wire: both read back as 0.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (KotodamaCursor != 0)
            {
                output.WriteInt32(1, KotodamaCursor);
            }
        }

        /// <summary>
        /// Example: KotodamaCursor 127 takes 1 tag byte plus 1 varint byte, giving 2. At 128 the
        /// varint needs a second byte, giving 3.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (KotodamaCursor != 0)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, KotodamaCursor);
            }

            return size;
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        #endregion


        // message field

        public int KotodamaCursor = 0;
    }

    /// <summary>
    /// Holds one int32, CursorTouch, as field 1.
    /// </summary>
    public sealed class TechouPresentRequest : Google.ProtocolBuffers.Message
    {
        #region Factories

        public static TechouPresentRequest CreateInstance()
        {
            TechouPresentRequest message = new TechouPresentRequest();
            message.Finish();
            return message;
        }

        public static TechouPresentRequest CreateEmpty()
        {
            return new TechouPresentRequest();
        }

        public static TechouPresentRequest DefaultInstance
        {
            get
            {
                return defaultInstance;
            }
        }

        private static readonly TechouPresentRequest defaultInstance = new TechouPresentRequest();

        #endregion

        #region Init and Parse

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static TechouPresentRequest ParseFrom(byte[] data)
        {
            TechouPresentRequest decoded = CreateInstance();
            decoded.MergeFrom(data);
            return decoded;
        }

        public static TechouPresentRequest ParseFrom(System.IO.Stream input)
        {
            TechouPresentRequest decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }

        public static TechouPresentRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            TechouPresentRequest decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }


        /// <summary>
        /// Input carrying only unknown fields produces CursorTouch 0, because every such tag is
        /// skipped.
        /// </summary>
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    default:
                        {
                            if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }
                    case 8:
                        {
                            input.ReadInt32(ref CursorTouch);
                            break;
                        }
                }
            }
        }

        #endregion


        #region Serialize

        /// <summary>
        /// The test is only != 0, so negative values are written too.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (CursorTouch != 0)
            {
                output.WriteInt32(1, CursorTouch);
            }
        }

        /// <summary>
        /// Must stay in step with WriteTo. Both check CursorTouch != 0, and changing one without
        /// the other breaks the size reported to enclosing writers.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (CursorTouch != 0)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, CursorTouch);
            }

            return size;
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        #endregion


        // message field

        public int CursorTouch = 0;
    }

    /// <summary>
    /// Holds two int32 fields, CharacterCursor as field 1 and KizunaLevelCursor as field 2.
    /// </summary>
    public sealed class TechouCharaRequest : Google.ProtocolBuffers.Message
    {
        #region Factories

        public static TechouCharaRequest CreateInstance()
        {
            TechouCharaRequest message = new TechouCharaRequest();
            message.Finish();
            return message;
        }

        public static TechouCharaRequest CreateEmpty()
        {
            return new TechouCharaRequest();
        }

        public static TechouCharaRequest DefaultInstance
        {
            get
            {
                return defaultInstance;
            }
        }

        private static readonly TechouCharaRequest defaultInstance = new TechouCharaRequest();

        #endregion

        #region Init and Parse

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static TechouCharaRequest ParseFrom(byte[] data)
        {
            TechouCharaRequest decoded = CreateInstance();
            decoded.MergeFrom(data);
            return decoded;
        }

        public static TechouCharaRequest ParseFrom(System.IO.Stream input)
        {
            TechouCharaRequest decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }

        public static TechouCharaRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            TechouCharaRequest decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }


        /// <summary>
        /// Tags 8 and 16 are fields 1 and 2 as varints. Either may be missing, in which case it
        /// keeps the value it had before the merge.
        /// </summary>
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    default:
                        {
                            if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }
                    case 8:
                        {
                            input.ReadInt32(ref CharacterCursor);
                            break;
                        }
                    case 16:
                        {
                            input.ReadInt32(ref KizunaLevelCursor);
                            break;
                        }
                }
            }
        }

        #endregion


        #region Serialize

        /// <summary>
        /// Example: CharacterCursor 3 with KizunaLevelCursor 5 writes 08 03 10 05.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (CharacterCursor != 0)
            {
                output.WriteInt32(1, CharacterCursor);
            }

            if (KizunaLevelCursor != 0)
            {
                output.WriteInt32(2, KizunaLevelCursor);
            }
        }

        /// <summary>
        /// For that example the size is 2 + 2 = 4. Adding a field means adding a matching case in
        /// MergeFrom, a write in WriteTo and a term here, all with the same field number.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (CharacterCursor != 0)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, CharacterCursor);
            }

            if (KizunaLevelCursor != 0)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, KizunaLevelCursor);
            }

            return size;
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        #endregion


        // message field

        public int CharacterCursor = 0;

        public int KizunaLevelCursor = 0;
    }

    /// <summary>
    /// Has the same wire shape as TechouTopRequest, SelectMenu as field 1, so bytes written by
    /// either class parse into the other with the same value.
    /// </summary>
    public sealed class TechouSystemRequest : Google.ProtocolBuffers.Message
    {
        #region Factories

        public static TechouSystemRequest CreateInstance()
        {
            TechouSystemRequest message = new TechouSystemRequest();
            message.Finish();
            return message;
        }

        public static TechouSystemRequest CreateEmpty()
        {
            return new TechouSystemRequest();
        }

        public static TechouSystemRequest DefaultInstance
        {
            get
            {
                return defaultInstance;
            }
        }

        private static readonly TechouSystemRequest defaultInstance = new TechouSystemRequest();

        #endregion

        #region Init and Parse

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static TechouSystemRequest ParseFrom(byte[] data)
        {
            TechouSystemRequest decoded = CreateInstance();
            decoded.MergeFrom(data);
            return decoded;
        }

        public static TechouSystemRequest ParseFrom(System.IO.Stream input)
        {
            TechouSystemRequest decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }

        public static TechouSystemRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            TechouSystemRequest decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }


        /// <summary>
        /// Only tag 8 is read. Field 1 arriving under any other wire type is skipped rather than
        /// accepted.
        /// </summary>
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    default:
                        {
                            if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }
                    case 8:
                        {
                            input.ReadInt32(ref SelectMenu);
                            break;
                        }
                }
            }
        }

        #endregion


        #region Serialize

        /// <summary>
        /// A SelectMenu of 0 produces empty output, and SerializedSize is then 0.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (SelectMenu != 0)
            {
                output.WriteInt32(1, SelectMenu);
            }
        }

        private int CalcSerializedSize()
        {
            int size = 0;
            if (SelectMenu != 0)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectMenu);
            }

            return size;
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        #endregion


        // message field

        public int SelectMenu = 0;
    }

    /// <summary>
    /// Holds SelectCursor as field 1. It encodes exactly as SaveLoadUiRequest does when that
    /// message's DetailsCursor is 0.
    /// </summary>
    public sealed class TechouOptionRequest : Google.ProtocolBuffers.Message
    {
        #region Factories

        public static TechouOptionRequest CreateInstance()
        {
            TechouOptionRequest message = new TechouOptionRequest();
            message.Finish();
            return message;
        }

        public static TechouOptionRequest CreateEmpty()
        {
            return new TechouOptionRequest();
        }

        public static TechouOptionRequest DefaultInstance
        {
            get
            {
                return defaultInstance;
            }
        }

        private static readonly TechouOptionRequest defaultInstance = new TechouOptionRequest();

        #endregion

        #region Init and Parse

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static TechouOptionRequest ParseFrom(byte[] data)
        {
            TechouOptionRequest decoded = CreateInstance();
            decoded.MergeFrom(data);
            return decoded;
        }

        public static TechouOptionRequest ParseFrom(System.IO.Stream input)
        {
            TechouOptionRequest decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }

        public static TechouOptionRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            TechouOptionRequest decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }


        /// <summary>
        /// Tag 8 sets SelectCursor. A later tag 8 in the same input replaces it.
        /// </summary>
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    default:
                        {
                            if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }
                    case 8:
                        {
                            input.ReadInt32(ref SelectCursor);
                            break;
                        }
                }
            }
        }

        #endregion


        #region Serialize

        /// <summary>
        /// Example: SelectCursor 1 writes 08 01.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (SelectCursor != 0)
            {
                output.WriteInt32(1, SelectCursor);
            }
        }

        private int CalcSerializedSize()
        {
            int size = 0;
            if (SelectCursor != 0)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectCursor);
            }

            return size;
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        #endregion


        // message field

        public int SelectCursor = 0;
    }

    /// <summary>
    /// Wraps one SaveDataJob as length-delimited field 1 (tag 10).
    /// </summary>
    public sealed class SaveDataSaveLoad : Google.ProtocolBuffers.Message
    {
        #region Factories

        public static SaveDataSaveLoad CreateInstance()
        {
            SaveDataSaveLoad message = new SaveDataSaveLoad();
            message.Finish();
            return message;
        }

        public static SaveDataSaveLoad CreateEmpty()
        {
            return new SaveDataSaveLoad();
        }

        public static SaveDataSaveLoad DefaultInstance
        {
            get
            {
                return defaultInstance;
            }
        }

        private static readonly SaveDataSaveLoad defaultInstance = new SaveDataSaveLoad();

        #endregion

        #region Init and Parse

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static SaveDataSaveLoad ParseFrom(byte[] data)
        {
            SaveDataSaveLoad decoded = CreateInstance();
            decoded.MergeFrom(data);
            return decoded;
        }

        public static SaveDataSaveLoad ParseFrom(System.IO.Stream input)
        {
            SaveDataSaveLoad decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }

        public static SaveDataSaveLoad ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            SaveDataSaveLoad decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }


        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    default:
                        {
                            if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }
                    case 10:
                        {
                            // Decodes into the SaveDataJob object already held in Job. The field
                            // reference does not change during parsing.
                            input.ReadMessage(Job);
                            break;
                        }
                }
            }
        }

        #endregion


        #region Serialize

        /// <summary>
        /// Job starts out non-null, so it is written unless a caller has set it to null.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (Job != null)
            {
                output.WriteMessage(1, Job);
            }
        }

        /// <summary>
        /// ComputeMessageSize counts the tag, the length varint and Job's own serialized size, so
        /// this result grows with the nested data.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (Job != null)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, Job);
            }

            return size;
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        #endregion


        // message field

        public SaveDataJob Job = new SaveDataJob();
    }

    /// <summary>
    /// Carries one bytes payload, DataBuf, as field 1 with wire type 2 (tag 10).
    /// </summary>
    public sealed class SaveDataJobRequest : Google.ProtocolBuffers.Message
    {
        #region Factories

        public static SaveDataJobRequest CreateInstance()
        {
            SaveDataJobRequest message = new SaveDataJobRequest();
            message.Finish();
            return message;
        }

        public static SaveDataJobRequest CreateEmpty()
        {
            return new SaveDataJobRequest();
        }

        public static SaveDataJobRequest DefaultInstance
        {
            get
            {
                return defaultInstance;
            }
        }

        private static readonly SaveDataJobRequest defaultInstance = new SaveDataJobRequest();

        #endregion

        #region Init and Parse

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static SaveDataJobRequest ParseFrom(byte[] data)
        {
            SaveDataJobRequest decoded = CreateInstance();
            decoded.MergeFrom(data);
            return decoded;
        }

        public static SaveDataJobRequest ParseFrom(System.IO.Stream input)
        {
            SaveDataJobRequest decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }

        public static SaveDataJobRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            SaveDataJobRequest decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }


        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    default:
                        {
                            if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }
                    case 10:
                        {
                            // ReadBytes stores the decoded value in DataBuf through the ref
                            // parameter, so a second tag 10 overwrites the first.
                            input.ReadBytes(ref DataBuf);
                            break;
                        }
                }
            }
        }

        #endregion


        #region Serialize

        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            // Whether DataBuf is written depends on ByteString's != operator, compared against a
            // newly constructed ByteString. Whatever that operator compares, CalcSerializedSize
            // must keep the identical test so the computed size matches.
            if (DataBuf != new Google.ProtocolBuffers.ByteString())
            {
                output.WriteBytes(1, DataBuf);
            }
        }

        private int CalcSerializedSize()
        {
            int size = 0;
            if (DataBuf != new Google.ProtocolBuffers.ByteString())
            {
                // ComputeBytesSize covers the tag, the length prefix and the payload. For a
                // 300-byte payload that is 1 + 2 + 300 = 303.
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBytesSize(1, DataBuf);
            }

            return size;
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        #endregion


        // message field

        public Google.ProtocolBuffers.ByteString DataBuf = new Google.ProtocolBuffers.ByteString();
    }

    /// <summary>
    /// Holds a bool, IsShowCurtain, as field 1 and an int32, Rand, as field 2. It also implements
    /// IMessageProcessor, so a decoded instance can be dispatched through Process.
    /// </summary>
    public sealed class CurtainStatus : Google.ProtocolBuffers.Message , IMessageProcessor
    {
        #region Factories

        public static CurtainStatus CreateInstance()
        {
            CurtainStatus message = new CurtainStatus();
            message.Finish();
            return message;
        }

        public static CurtainStatus CreateEmpty()
        {
            return new CurtainStatus();
        }

        public static CurtainStatus DefaultInstance
        {
            get
            {
                return defaultInstance;
            }
        }

        private static readonly CurtainStatus defaultInstance = new CurtainStatus();

        #endregion

        #region Init and Parse

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static CurtainStatus ParseFrom(byte[] data)
        {
            CurtainStatus decoded = CreateInstance();
            decoded.MergeFrom(data);
            return decoded;
        }

        public static CurtainStatus ParseFrom(System.IO.Stream input)
        {
            CurtainStatus decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }

        public static CurtainStatus ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            CurtainStatus decoded = CreateInstance();
            decoded.MergeFrom(input);
            return decoded;
        }


        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    default:
                        {
                            if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }
                    case 8:
                        {
                            // Tag 8 is field 1 as a varint, decoded as a bool.
                            input.ReadBool(ref IsShowCurtain);
                            break;
                        }
                    case 16:
                        {
                            // Tag 16 is field 2 as a varint.
                            input.ReadInt32(ref Rand);
                            break;
                        }
                }
            }
        }

        #endregion


        #region Serialize

        /// <summary>
        /// IsShowCurtain true writes 08 01. False writes nothing, and a reader's default of false
        /// restores it.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (IsShowCurtain != false)
            {
                output.WriteBool(1, IsShowCurtain);
            }

            if (Rand != 0)
            {
                output.WriteInt32(2, Rand);
            }
        }

        /// <summary>
        /// Example: IsShowCurtain true with Rand 7 gives 2 + 2 = 4 bytes. With both fields at their
        /// defaults the size is 0.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (IsShowCurtain != false)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, IsShowCurtain);
            }

            if (Rand != 0)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Rand);
            }

            return size;
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        #endregion


        // message field

        public bool IsShowCurtain = false;

        public int Rand = 0;

        /// <summary>
        /// CurtainStatus is a class, so GameUpdate receives a reference to this same object rather
        /// than a copy. Changes GameUpdate makes to the fields are visible to the caller.
        /// </summary>
        public void Process()
        {
            MonoSingleton<AppBrowser>.Instance.GameUpdate(this);
        }
    }

    #endregion





};

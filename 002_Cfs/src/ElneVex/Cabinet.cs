/*
 * Keeps an in-memory map from 64-bit keys to byte spans in a skip list and persists changes as an
 * append-only log of checksummed chunks, one chunk per commit. Put and Delete only change records
 * in memory and link them into a dirty list. Commit hands that list to the attached storage, whose
 * Writer encodes the changed records into a chunk, and then drops deleted records from the map. On
 * connect, a storage replays its existing bytes through Reader, which checks each chunk's size,
 * CRC and consecutive commit id, and on a recoverable error rolls back to the last chunk that read
 * cleanly. FileStorage appends chunks to a file and rewrites the file as header plus one dump
 * chunk once it passes a size threshold; MemoryStorage does the same in a byte array and grows the
 * array when the next commit would not fit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
namespace ElneVex
{
    /// <summary>
    /// 値保持コンテナ
    /// 64bit整数と byte列を紐付ける。
    /// 読み込み、書き込み状態を文字列表示可能
    /// </summary>
    public sealed class Cabinet
    {
        /// <summary>
        /// インタフェース
        /// </summary>
        public interface IStorage { void Connect(Cabinet cabinet); void Commit(); }

        /// <summary>
        /// フォーマットバージョン
        ///  1. 64bitキー
        ///  2. key = 'TC' + Ver
        ///  3. chunk = size + crc32 + [keysize + key + blocksize+ block]
        /// </summary>
        public const int Version = 1;
        /// <summary>
        /// Storageが使用しているエンジン
        /// </summary>
        public IStorage Storage { get; private set; }
        /// <summary>
        /// Head of the singly linked list of records changed since the last commit, chained through
        /// Record.Next with the newest first; null means there is nothing to commit.
        /// </summary>
        private Record dirtyRecordHead_ = null;
        /// <summary>
        /// Id of the last chunk written or read; Writer.Commit increments it before writing an
        /// incremental chunk, and Reader requires each chunk after the first to carry exactly this
        /// value plus one. Zero means no chunk yet, so the next chunk read may carry any id.
        /// </summary>
        private int commitId_ = 0;
        /// <summary>
        /// Set by a storage's Connect when loading met an invalid header or a recoverable error;
        /// stays null after a clean load.
        /// </summary>
        private RecoveryInfo recoveryInfo_ = null;

        // 最後のコミット ID
        public int CommitId { get { return commitId_; } }
        // キー
        public IEnumerable<ulong> Keys { get { return data_.Where(i => !i.IsDeleted).Select(i => i.Key); } }
        // 個数
        public int Count { get { return (from r in data_ where !r.IsDeleted select r).Count(); } }
        // ダーティな個数
        public int DirtyCount { get { int i = 0; for (Record r = dirtyRecordHead_; r != null; r = r.Next) { i++; } return i; } }
        // リカバリされたかどうか
        public bool IsRecovered { get { return recoveryInfo_ != null; } }
        // リカバリ情報
        public RecoveryInfo RecoveryInfo { get { return recoveryInfo_; } }

        /// <summary>
        /// One map entry. It sits in the skip list through Forward and, while it has uncommitted
        /// changes, also in the dirty list through Next.
        /// </summary>
        public sealed class Record
        {
            public ulong Key;
            public ByteSpan Data;
            /// <summary>
            /// Link to the next dirty record; meaningful only while IsDirty is true, and reset to
            /// null when the dirty list is cleared.
            /// </summary>
            public Record Next;
            /// <summary>
            /// Marks membership in the dirty list so setDirty never links the same record twice.
            /// </summary>
            public bool IsDirty;
            /// <summary>
            /// Tombstone: a deleted record stays in the skip list with empty data until the next
            /// commit writes its deletion and clearDirty removes it.
            /// </summary>
            public bool IsDeleted;

            /// <summary>
            /// Forward[i] is the next record at skip-list level i; Forward[0] chains every record
            /// in ascending key order.
            /// </summary>
            public Record[] Forward;
            public void SetLevel(int level)
            {
                // A record of level n gets n + 1 links, for levels 0 through n.
                Forward = new Record[level + 1];
            }
        }

        /// <summary>
        /// Immutable key and data pair yielded by All and GetPrefixed.
        /// </summary>
        public struct KeyValuePair
        {
            public readonly ulong Key;
            public readonly ByteSpan Data;
            public KeyValuePair(ulong key, ByteSpan data) { Key = key; Data = data; }
        }
        /// <summary>
        /// Holds every record, including deleted ones awaiting commit, ordered by unsigned key.
        /// </summary>
        private RecordSkipList data_ = new RecordSkipList();


        /// <summary>
        /// Connect runs inside the constructor, so the storage can load existing data into this
        /// cabinet and set RecoveryInfo before the constructor returns.
        /// </summary>
        public Cabinet(IStorage storage) { Storage = storage; Storage.Connect(this); }
        /// <summary>
        /// Memory-backed cabinet whose buffer starts at size bytes, 1024 by default.
        /// </summary>
        public Cabinet(int size = 0x400) { Storage = new MemoryStorage(size); Storage.Connect(this); }
        /// <summary>
        /// Loads a serialized buffer such as one returned by MemoryStorage.Dump; a bad header or a
        /// recoverable chunk error is reported through RecoveryInfo.
        /// </summary>
        public Cabinet(byte[] buf) { Storage = new MemoryStorage(0x400, MemoryStorage.DefaultMaxSize, buf); Storage.Connect(this); }


        /// <summary>
        /// キーをもとに値を取得する
        /// </summary>
        public ByteSpan Get(ulong key) { Record r; if (data_.TryGetValue(key, out r)) { return r.IsDeleted ? default(ByteSpan) : r.Data; } return default(ByteSpan); }
        /// <summary>
        /// キーを文字列を使用して値を取得する
        /// </summary>
        public ByteSpan Get(string key) { return Get(new CabinetKey(key)); }
        /// <summary>
        /// キーを使用して値を上書きする
        /// </summary>
        public void Put(ulong key, ByteSpan data) { Record r; if (data_.TryGetValue(key, out r)) { r.Data = data.Freeze(); r.IsDeleted = false; setDirty(r); } else { var n = data_.Insert(key, data.Freeze()); setDirty(n); } }
        /// <summary>
        /// キーを文字列を使用して値を上書きする
        /// </summary>
        public void Put(string key, ByteSpan data) { Put(new CabinetKey(key), data); }
        /// <summary>
        /// データを削除する
        /// </summary>
        public bool Delete(ulong key) { Record r; if (data_.TryGetValue(key, out r)) { r.Data = new ByteSpan(); r.IsDeleted = true; setDirty(r); return true; } return false; }
        /// <summary>
        /// キーを文字列を使用してデータを削除する
        /// </summary>
        public bool Delete(string key) { return Delete(new CabinetKey(key)); }
        /// <summary>
        /// 記録されている全てのキーと値のペアを返す
        /// </summary>
        public IEnumerable<KeyValuePair> All() { return from i in data_ where !i.IsDeleted select new KeyValuePair(i.Key, i.Data); }
        /// <summary>
        /// prefix から始まる物すべてを返す
        /// </summary>
        public IEnumerable<KeyValuePair> GetPrefixed(CabinetKey prefix) { return prefix.Position == 0 ? (from i in data_ where !i.IsDeleted select new KeyValuePair(i.Key, i.Data)) : (from i in data_.SearchRange(prefix.Value, (ulong)prefix.EndOfPrefix()) where !i.IsDeleted select new KeyValuePair(i.Key, i.Data)); }
        /// <summary>
        /// 指定されたキーが存在するかどうかを調べる
        /// </summary>
        public bool Exist(ulong key) { Record r; return data_.TryGetValue(key, out r) && !r.IsDeleted; }
        /// <summary>
        /// 指定されたキーが存在するかどうかを調べる
        /// </summary>
        public bool Exist(string key) { return Exist(new CabinetKey(key)); }

        /// <summary>
        /// Pushes r onto the front of the dirty list once; further changes to the same record
        /// before a commit only update its fields, since the list holds the record itself.
        /// </summary>
        private void setDirty(Record r)
        {
            if (!r.IsDirty)
            {
                r.IsDirty = true;
                r.Next = dirtyRecordHead_;
                dirtyRecordHead_ = r;
            }
        }
        /// <summary>
        /// Runs after the storage has written the dirty records: removes tombstoned records from
        /// the skip list and unlinks every record from the dirty list.
        /// </summary>
        private void clearDirty()
        {
            for (Record r = dirtyRecordHead_, next; r != null; r = next)
            {
                // Removal waits until here so that the deletion marker has already been written by
                // Storage.Commit.
                if (r.IsDeleted) { data_.Remove(r.Key); }
                // Next is saved before it is cleared, so the walk can continue.
                next = r.Next;
                r.IsDirty = false;
                r.Next = null;
            }
            dirtyRecordHead_ = null;
        }
        /// <summary>
        /// Does nothing when no record is dirty, so the commit id advances only when a chunk is
        /// written.
        /// </summary>
        public void Commit()
        {
            if (dirtyRecordHead_ == null) { return; }
            // Storage.Commit walks the dirty list and reads the tombstones, so clearDirty must
            // follow it; if the storage throws, clearDirty is not reached and the dirty list stays
            // as it was.
            Storage.Commit();
            clearDirty();
        }
        /// <summary>
        /// Empties the map and resets the commit id to zero, so a replay can start again from the
        /// first chunk; Reader uses it when rolling back.
        /// </summary>
        private void clearAllRecords() { commitId_ = 0; data_.Clear(); dirtyRecordHead_ = null; }
        /// <summary>
        /// Writes the three-byte header 'T', 'C', Version at pos and returns the position after it.
        /// </summary>
        public static int PutHeader(byte[] buf, int pos) { return Writer.PutHeader(buf, pos); }
        public static int GetHeaderSize() { return Writer.GetHeaderSize(); }
        /// <summary>
        /// Splits a serialized buffer, header included, into its chunks without loading them; this
        /// Reader has no cabinet.
        /// </summary>
        public static System.Collections.Generic.List<Chunk> SplitChunks(byte[] bufWithHeader) { return (new Reader(null, bufWithHeader, 0)).SplitChunk(); }

        /// <summary>
        /// 復元可能例外
        /// </summary>
        public class RecoverableException : Exception { public RecoverableException(string message) : base(message) { } }
        /// <summary>
        /// 信頼できないチェックサムエラー
        /// </summary>
        public class InvalidCrcException : RecoverableException { public InvalidCrcException(string message) : base(message) { } }

        /// <summary>
        /// Sequential decoder that replays chunks from a buffer into c_. As a struct, each copy
        /// keeps its own position.
        /// </summary>
        public struct Reader
        {
            private Cabinet c_;
            private byte[] buf_;
            private int pos_;
            /// <summary>
            /// End of the last chunk that passed every check, or 0 before any; ReadWithRecovery
            /// replays up to here after an error.
            /// </summary>
            private int lastSucceededPos_;
            public Reader(Cabinet c, byte[] buf, int pos = 0) { c_ = c; buf_ = buf; pos_ = pos; lastSucceededPos_ = 0; }
            public int LastSucceededPos { get { return lastSucceededPos_; } }

            /// <summary>
            /// Reads a 4-byte little-endian unsigned integer, the layout Writer.writeFixedInt uses
            /// for the CRC.
            /// </summary>
            public uint readFixedInt() { pos_ += 4; return (uint)buf_[pos_ - 4] | ((uint)buf_[pos_ - 3] << 8) | ((uint)buf_[pos_ - 2] << 16) | ((uint)buf_[pos_ - 1] << 24); }
            /// <summary>
            /// Decodes a little-endian base-128 varint of at most four bytes: each byte supplies
            /// seven bits, and a set high bit means another byte follows. For example 0xAC 0x02
            /// gives 0x2C | (2 &lt;&lt; 7) = 300. A fourth byte that still has its high bit set
            /// raises RecoverableException.
            /// </summary>
            public int readInt()
            {
                int n = 0;
                byte b = buf_[pos_++];
                n |= (b & 0x7f);
                if (b < 0x80) { return n; }
                b = buf_[pos_++];
                n |= (b & 0x7f) << 7;
                if (b < 0x80) { return n; }
                b = buf_[pos_++];
                n |= (b & 0x7f) << 14;
                if (b < 0x80) { return n; }
                b = buf_[pos_++];
                n |= (b & 0x7f) << 21;
                if (b < 0x80) { return n; }
                throw new RecoverableException("Invalid number");
            }
            /// <summary>
            /// Spans are stored as length plus one, keeping 0 free for the deletion marker; the
            /// span is built over buf_ at the data's offset.
            /// </summary>
            private ByteSpan readSpan()
            {
                int size = readInt() - 1;
                if (size < 0) { throw new RecoverableException("Invalid span length"); }
                pos_ += size;
                return new ByteSpan(buf_, pos_ - size, size, true);
            }
            /// <summary>
            /// Rebuilds a key from its leading bytes, most significant first, and leaves the bytes
            /// that are not stored as zero. A length field of 3 followed by 0x41 0x42 gives
            /// 0x4142000000000000.
            /// </summary>
            private ulong readKey()
            {
                int size = readInt() - 1; ulong val = 0;
                for (int i = 0; i < size; i++) { val |= (ulong)buf_[pos_++] << ((7 - i) * 8); }
                return val;
            }
            /// <summary>
            /// Applies one record. A zero byte right after the key means deletion. Otherwise a span
            /// follows and is inserted, replacing the data of an existing key. Unless shareSpan is
            /// set, the span is passed through Unshare before it is stored.
            /// </summary>
            private void readBlock(bool shareSpan)
            {
                ulong key = readKey();
                if (buf_[pos_] == 0)
                {
                    // Replay removes deleted keys at once, because no dirty tracking applies here.
                    c_.data_.Remove(key);
                    pos_++;
                }
                else
                {
                    ByteSpan s = readSpan(); if (!shareSpan) { s = s.Unshare(); }
                    c_.data_.Insert(key, s);
                }
            }
            /// <summary>
            /// Returns true without reading for a buffer shorter than three bytes, so an empty
            /// buffer counts as valid; otherwise consumes the header and checks 'T', 'C' and
            /// Version.
            /// </summary>
            public bool ReadHeader()
            {
                if (buf_.Length < 3) { return true; }
                if (buf_[pos_++] != 'T') { return false; }
                if (buf_[pos_++] != 'C') { return false; }
                if (buf_[pos_++] != Version) { return false; }
                return true;
            }
            /// <summary>
            /// Replays chunks from pos_ until endPos or a zero size field. Each chunk is a size
            /// varint, a 4-byte CRC, a commit-id varint and the records; size counts from the CRC
            /// to the end of the records, and the CRC covers everything after the CRC field. Only
            /// the first chunk's spans share the buffer, unless shareAllSpan is set.
            /// </summary>
            public int Read(bool shareAllSpan, int endPos)
            {
                bool shareFirstSpan = true;
                while (pos_ < endPos)
                {
                    // Running off the buffer while reading the size becomes a recoverable error,
                    // so a truncated tail can be rolled back.
                    int size; try { size = readInt(); } catch (IndexOutOfRangeException) { throw new RecoverableException("Invalid chunk size"); }
                    // A zero size ends the stream; unwritten space in a new C# array is zero, so
                    // data padded beyond its last chunk stops here.
                    if (size == 0) { break; }
                    int top = pos_; int sizeOfSizeField = sizeof(int);
                    // The chunk must hold at least the 4-byte CRC and must end within endPos.
                    if (size - sizeOfSizeField < 0 || pos_ + size > endPos) { throw new RecoverableException("Invalid chunk size"); }
                    uint crc = readFixedInt();
                    if ((pos_ + size - sizeOfSizeField) > (buf_.Length)) { throw new InvalidCrcException("Invalid CRC errir, buffer over"); }
                    uint cal = Crc32.Calc(buf_, pos_, size - sizeOfSizeField);
                    if (crc != cal) { throw new InvalidCrcException(string.Format("Invalid CRC error, saved {0} but {1}", crc, cal)); }
                    // Once a chunk has been read, ids must be consecutive; the first chunk may
                    // carry any id, such as a dump chunk written with the current id.
                    int id = readInt(); if (c_.commitId_ != 0 && (c_.commitId_ + 1) != id) { throw new RecoverableException(string.Format("Invalid commit ID, expect {0} but {1}", (c_.commitId_ + 1), id)); }
                    c_.commitId_ = id;
                    // Records are read until the bytes consumed since top, the CRC position, reach
                    // size.
                    while ((pos_ - top) < size) { readBlock(shareFirstSpan | shareAllSpan); }
                    if ((pos_ - top) != size) { throw new RecoverableException(string.Format("Read size inconsit, expect {0} but {1}", size, (pos_ - top))); }
                    // Later chunks follow shareAllSpan alone.
                    shareFirstSpan = false;
                    // Updated only after the whole chunk has been applied, so it always marks a
                    // chunk boundary.
                    lastSucceededPos_ = pos_;
                }
                return pos_;
            }

            /// <summary>
            /// Reads everything after the header and returns null on success. On a
            /// RecoverableException, including a CRC mismatch, it discards the partly applied state
            /// and replays from the saved start up to the last good boundary. The returned
            /// RecoveryInfo carries the resulting commit id, the error message and that boundary.
            /// </summary>
            public RecoveryInfo ReadWithRecovery(bool shareAllSpan)
            {
                // Start position just past the header, saved for the replay.
                int endPos = pos_;
                try { Read(shareAllSpan, buf_.Length); return null; }
                catch (RecoverableException ex) { c_.clearAllRecords(); pos_ = endPos; Read(shareAllSpan, lastSucceededPos_); return new RecoveryInfo() { CommitId = c_.CommitId, Message = ex.Message, LastValidCommitPosition = lastSucceededPos_ }; }
            }
            /// <summary>
            /// Lists each chunk's commit id and its full bytes, size field included. It checks that
            /// ids are consecutive but does not check CRCs.
            /// </summary>
            public System.Collections.Generic.List<Chunk> SplitChunk()
            {
                if (!ReadHeader()) { throw new Exception("Invalid header"); }
                var result = new System.Collections.Generic.List<Chunk>(); int prev = 0;
                while (pos_ < buf_.Length)
                {
                    Chunk ret = new Chunk();
                    int top = pos_;
                    int size = readInt(); int crcpos = pos_; readFixedInt();
                    if (size == 0) { break; }
                    int body = readInt();
                    if (prev != 0 && (prev + 1) != body) { throw new System.Exception(string.Format("Invalid commit ID, expect {0} but {1}", (prev + 1), body)); }
                    prev = body;
                    ret.CommitId = body;
                    // Spans from the size varint to the chunk end, which is crcpos + size.
                    ret.Data = new ByteSpan(buf_, top, (crcpos + size - top), false);
                    // Jumps to the next chunk without decoding its records.
                    pos_ = crcpos + size;
                    result.Add(ret);
                }
                return result;
            }
        }

        /// <summary>
        /// Entry produced by SplitChunk.
        /// </summary>
        public class Chunk { public int CommitId; public int Crc32; public ByteSpan Data; }

        /// <summary>
        /// Encodes chunks into buf_ from pos_, mirroring Reader. Each sizeX method returns the
        /// exact byte count its writeX method emits, and Commit relies on that to write the size
        /// field before the body.
        /// </summary>
        public class Writer
        {
            private Cabinet c_;
            private byte[] buf_;
            private int pos_;
            public byte[] Buf { get { return buf_; } }
            public int Position { get { return pos_; } }
            public Writer(Cabinet c, byte[] buf, int pos = 0) { c_ = c; buf_ = buf; pos_ = pos; }

            public int sizeFixedInt() { return 4; }
            /// <summary>
            /// Little-endian, the order Reader.readFixedInt expects.
            /// </summary>
            public void writeFixedInt(uint n) { buf_[pos_++] = (byte)(n); buf_[pos_++] = (byte)(n >> 8); buf_[pos_++] = (byte)(n >> 16); buf_[pos_++] = (byte)(n >> 24); }
            /// <summary>
            /// Byte count of writeInt(n). The exclusive limits are 127, 16383, 2097151 and
            /// 268435455, so 127 itself takes two bytes; a negative n becomes a large unsigned
            /// value and throws.
            /// </summary>
            public int sizeInt(int n)
            {
                uint x = (uint)n;
                if (x < (1 << 7) - 1) { return 1; }
                if (x < (1 << 14) - 1) { return 2; }
                if (x < (1 << 21) - 1) { return 3; }
                if (x < (1 << 28) - 1) { return 4; }
                throw new ArgumentOutOfRangeException("too long");
            }
            /// <summary>
            /// Varint read by Reader.readInt: low seven bits first, high bit set on every byte but
            /// the last. For example 300 is written as 0xAC, 0x02.
            /// </summary>
            public void writeInt(int n)
            {
                uint x = (uint)n;
                if (x < (1 << 7) - 1) { buf_[pos_++] = (byte)(x); return; }
                if (x < (1 << 14) - 1) { buf_[pos_++] = (byte)((x & 127) | 0x80); buf_[pos_++] = (byte)(x >> 7); return; }
                if (x < (1 << 21) - 1) { buf_[pos_++] = (byte)((x & 127) | 0x80); buf_[pos_++] = (byte)(((x >> 7) & 127) | 0x80); buf_[pos_++] = (byte)(x >> 14); return; }
                if (x < (1 << 28) - 1) { buf_[pos_++] = (byte)((x & 127) | 0x80); buf_[pos_++] = (byte)(((x >> 7) & 127) | 0x80); buf_[pos_++] = (byte)(((x >> 14) & 127) | 0x80); buf_[pos_++] = (byte)(x >> 21); return; }
                throw new ArgumentOutOfRangeException("too long");
            }
            /// <summary>
            /// A key takes a length-plus-one varint plus its leading bytes, with the length from
            /// CabinetKey.GetByteLength.
            /// </summary>
            private int sizeKey(ulong key) { int len = CabinetKey.GetByteLength(key); return sizeInt(len + 1) + len; }
            /// <summary>
            /// Byte i holds bits (7 - i) * 8 upward, most significant first, matching
            /// Reader.readKey.
            /// </summary>
            private void writeKey(ulong key) { int len = CabinetKey.GetByteLength(key); writeInt(len + 1); for (int i = 0; i < len; i++) { buf_[pos_++] = (byte)((key) >> ((7 - i) * 8)); } }
            private int sizeSpan(ref ByteSpan span) { return sizeInt(span.Length + 1) + span.Length; }
            /// <summary>
            /// Writes length plus one, then the bytes. With refresh set, the span is replaced by
            /// one over the copy in buf_, so afterwards the record's data lives in this buffer.
            /// </summary>
            private void writeSpan(ref ByteSpan span, bool refresh) { writeInt(span.Length + 1); System.Buffer.BlockCopy(span.RawData, span.Start, buf_, pos_, span.Length); if (refresh) { span = new ByteSpan(buf_, pos_, span.Length, true); } pos_ += span.Length; }
            /// <summary>
            /// In a dump a deleted record takes no space; in an incremental commit it takes its key
            /// plus a single zero byte, the deletion marker.
            /// </summary>
            private int sizeRecord(Record record, bool dump) { return record.IsDeleted ? (dump ? 0 : (sizeKey(record.Key) + sizeInt(0))) : (sizeKey(record.Key) + sizeSpan(ref record.Data)); }
            private void writeRecord(Record record, bool dump) { if (record.IsDeleted) { if (!dump) { writeKey(record.Key); writeInt(0); } } else { writeKey(record.Key); writeSpan(ref record.Data, dump); } }

            /// <summary>
            /// Rewinds to the buffer start; FileStorage reuses one buffer for each commit this way.
            /// </summary>
            public void Reset() { pos_ = 0; }
            /// <summary>
            /// Size of a full dump chunk, optionally plus the size field and header, so the result
            /// can size a fresh buffer.
            /// </summary>
            public int GetDumpSize(bool withHeader = false) { return GetCommitSize(true, withHeader); }
            public void Dump() { Commit(true); }
            /// <summary>
            /// Mirrors Commit byte for byte. The id is the current one for a dump and the next one
            /// otherwise, because Commit increments only for incremental chunks. With withHeader
            /// set, the size varint and the 3-byte header are added, giving the exact length of a
            /// header plus one chunk.
            /// </summary>
            public int GetCommitSize(bool dump, bool withHeader)
            {
                int s = sizeInt(c_.commitId_ + (dump ? 0 : 1)); // commitid
                s += sizeFixedInt(); // chunk size calc用
                if (dump)
                {
                    foreach (Record r in c_.data_) { s += sizeRecord(r, true); }
                }
                else
                {
                    for (Record r = c_.dirtyRecordHead_; r != null; r = r.Next) { s += sizeRecord(r, false); }
                }
                if (withHeader) { s += sizeInt(s); s += GetHeaderSize(); }
                return s;
            }

            public void WriteHeader() { pos_ = PutHeader(buf_, pos_); }
            /// <summary>
            /// Writes one chunk: all live records for a dump, otherwise the dirty records. Returns
            /// false with nothing written when nothing is dirty. The CRC slot is first filled with
            /// zeros and patched once the body is written, leaving pos_ at the chunk end.
            /// </summary>
            public bool Commit(bool dump = false)
            {
                if (!dump && (c_.dirtyRecordHead_ == null)) { return false; }
                int size = GetCommitSize(dump, false);
                int tail = sizeInt(size);
                // Checked before anything is written, so on overflow the buffer and the commit id
                // are untouched.
                if ((pos_ + size + tail) > buf_.Length) { throw new Exception("Buffer size over"); }
                writeInt(size);
                int crcpos = pos_;
                writeFixedInt(0);
                // Start of the CRC-covered body, right after the CRC slot.
                int bodySize = pos_;
                // A dump reuses the current id, so replaying a rebuilt file continues the same id
                // sequence.
                if (!dump) { c_.commitId_ += 1; }
                writeInt(c_.commitId_);
                if (dump)
                {
                    foreach (Record r in c_.data_) { writeRecord(r, true); }
                }
                else
                {
                    for (Record r = c_.dirtyRecordHead_; r != null; r = r.Next) { writeRecord(r, false); }
                }
                // pos_ - crcpos counts from the CRC slot, the same span that size was computed
                // for.
                if ((pos_ - crcpos) != size) { throw new Exception(string.Format("Write size inconsist, expedt {0} buf {1}", size, (pos_ - crcpos))); }
                uint crc = Crc32.Calc(buf_, bodySize, pos_ - bodySize);
                int end = pos_;
                pos_ = crcpos;
                writeFixedInt(crc);
                pos_ = end;
                return true;
            }
            #region ヘルパ
            /// <summary>
            /// ファイルヘッダをバッファに記述
            /// </summary>
            public static int PutHeader(byte[] buf, int pos) { buf[pos++] = (byte)'T'; buf[pos++] = (byte)'C'; buf[pos++] = Version; return pos; }
            /// <summary>
            /// ファイルヘッダサイズ
            /// </summary>
            public static int GetHeaderSize() { return 3/* sizeof("TC") + sizeof(Version*/; }
            #endregion ヘルパ ここまで
        }
        /// <summary>
        /// ファイルで実装するストレージ
        /// </summary>
        public sealed class FileStorage : IStorage, IDisposable
        {
            /// <summary>
            /// Set once by Connect; a second Connect throws.
            /// </summary>
            private Cabinet c_;
            private int minSize_;
            /// <summary>
            /// File length above which Commit rebuilds the file; starts at minSize_ and is reset by
            /// each rebuild.
            /// </summary>
            private int rebuildThreshold_;
            /// <summary>
            /// Multiplier applied to the dump size to get the next rebuild threshold.
            /// </summary>
            private float factor_;
            /// <summary>
            /// コミット時にフラッシュするかどうか
            /// </summary>
            private bool flashOnCommit_;
            /// <summary>
            /// Scratch buffer reused for every incremental chunk; a chunk larger than it makes
            /// Writer.Commit throw.
            /// </summary>
            private byte[] buf_;
            private Writer writer_;
            private FileStream stream_;
            private string path_;
            private bool disposed_ = false;
            /// <summary>
            /// Called after each appended chunk with the commit id, the buffer holding the chunk
            /// and its length.
            /// </summary>
            public System.Action<int, byte[], int> OnCommit = null;
            /// <summary>
            /// Called after a rebuild with the commit id, the header-plus-dump bytes, their length
            /// and the path of the previous file.
            /// </summary>
            public System.Action<int, byte[], int, string> OnRebuild = null;
            /// <summary>
            /// ファイルパス
            /// </summary>
            public string Path { get { return path_; } }
            /// <summary>
            /// リビルド時の以前のファイルが保存されているパス
            /// </summary>
            public string PrevFilePath { get { return path_ + ".prev"; } }
            /// <summary>
            /// The FileStream that commits are appended to; each rebuild replaces it.
            /// </summary>
            public System.IO.Stream Stream { get { return stream_; } }
            /// <summary>
            /// リビルドを行うかどうか
            /// </summary>
            public bool EnableRebuild = true;

            /// <summary>
            /// bufSize bounds a single commit chunk, 1 MiB by default; minSize is the lowest
            /// rebuild threshold. Nothing is opened until Connect.
            /// </summary>
            public FileStorage(string path, int bufSize = 0x100000, int minSize = 0x400, float factor = 8f, bool flashOnCommit = false) { path_ = path; minSize_ = minSize; factor_ = factor; buf_ = new byte[bufSize]; flashOnCommit_ = flashOnCommit; }
            /// <summary>
            /// Opens or creates the file. A new file gets only the header; an existing one is read
            /// whole and replayed into the cabinet, with the first chunk's spans kept over that
            /// read array. After a bad header or chunk, the file is rewritten at once from what was
            /// recovered, and the old file is kept at PrevFilePath.
            /// </summary>
            public void Connect(Cabinet c)
            {
                if (c_ != null) { throw new InvalidOperationException(); } c_ = c;
                stream_ = new FileStream(path_, FileMode.OpenOrCreate);
                if (stream_.Length == 0) { writeHeader(); }
                else
                {
                    var buf = new byte[stream_.Length];
                    stream_.Read(buf, 0, buf.Length);
                    var reader = new Reader(c_, buf, 0);
                    if (!reader.ReadHeader()) { c_.recoveryInfo_ = new RecoveryInfo() { CommitId = 0, Message = "Invalid file header", LastValidCommitPosition = 0 }; }
                    else { c_.recoveryInfo_ = reader.ReadWithRecovery(false); }
                }
                // Set before the Rebuild call that follows, which replaces it with a threshold
                // based on the dump size.
                rebuildThreshold_ = minSize_;
                writer_ = new Writer(c_, buf_, 0);
                if (c_.recoveryInfo_ != null) { Rebuild(); }
            }
            private void writeHeader() { var buf = new byte[Cabinet.GetHeaderSize()]; Cabinet.PutHeader(buf, 0); stream_.Write(buf, 0, buf.Length); }
            private void check() { if (c_ == null) { throw new InvalidOperationException("No cabinet connected"); } if (disposed_) { throw new InvalidOperationException("FileStorage already disposed"); } }
            /// <summary>
            /// Writes the header and one dump chunk of all live records to a .tmp file, swaps it
            /// in, and reopens the path for appending. Dump rebinds every live record's data to the
            /// new array. Example: a 1000-byte dump with factor 8 sets the next threshold to 8000
            /// bytes, or to minSize_ if that is larger.
            /// </summary>
            public void Rebuild()
            {
                check();
                string tmp = path_ + ".tmp";
                // Clears any leftover temporary file before creating it.
                System.IO.File.Delete(tmp);
                byte[] buf = null;
                using (var fs = new FileStream(tmp, FileMode.Create, FileAccess.ReadWrite))
                {
                    int sz = writer_.GetDumpSize(true);
                    buf = new byte[sz];
                    var w = new Writer(c_, buf, 0);
                    w.WriteHeader();
                    w.Dump();
                    fs.Write(buf, 0, buf.Length);
                    rebuildThreshold_ = Math.Max((int)(sz * factor_), minSize_);
                }
                // ファイル入れ替え
                stream_.Dispose();
                // Moves the temporary file over path_ and keeps the previous file as PrevFilePath.
                System.IO.File.Replace(tmp, path_, PrevFilePath);
                // Append mode puts later commit chunks after the dump.
                var newFile = new FileStream(path_, FileMode.Append);
                stream_ = newFile;
                if (OnRebuild != null) { OnRebuild(c_.commitId_, buf, buf.Length, PrevFilePath); }

            }
            /// <summary>
            /// Encodes the dirty records into buf_ from position 0 and appends them to the file;
            /// nothing is written when nothing is dirty. Flush(bool) asks for a flush to disk when
            /// flashOnCommit_ is true. The rebuild check comes after the append, so a rebuilt file
            /// already holds this commit's state.
            /// </summary>
            public void Commit()
            {
                check();
                writer_.Reset();
                if (!writer_.Commit()) { return; }
                stream_.Write(writer_.Buf, 0, writer_.Position);
                stream_.Flush(flashOnCommit_);
                if (OnCommit != null) { OnCommit(c_.commitId_, writer_.Buf, writer_.Position); }
                if (EnableRebuild && stream_.Length > rebuildThreshold_) { Rebuild(); }
            }
            /// <summary>
            /// Closes the stream once; after that, Commit and Rebuild throw in check.
            /// </summary>
            public void Dispose() { if (stream_ != null && !disposed_) { stream_.Close(); disposed_ = true; } }
        }
        /// <summary>
        /// メモリで実装するストレージ
        /// </summary>
        public sealed class MemoryStorage : IStorage
        {
            private Cabinet c_;
            private int minSize_;
            private int maxSize_;
            private byte[] buf_;
            /// <summary>
            /// True when the constructor received a buffer to load; Connect then replays it instead
            /// of writing a header.
            /// </summary>
            private bool hasInitialData_;
            /// <summary>
            /// 32 MiB; the largest initial buffer the constructor accepts.
            /// </summary>
            public const int DefaultMaxSize = 0x2000000;
            private Writer writer_;
            /// <summary>
            /// Bytes of serialized data at the start of BinaryBuffer.
            /// </summary>
            public int BinarySize { get { return writer_.Position; } }
            /// <summary>
            /// Current backing array; Rebuild replaces it.
            /// </summary>
            public byte[] BinaryBuffer { get { return writer_.Buf; } }
            /// <summary>
            /// Without initialBuf, allocates minSize bytes. An initial buffer longer than maxSize
            /// throws. One shorter than minSize is copied into a minSize array; otherwise the
            /// caller's array itself becomes the backing store and later commits write into it.
            /// </summary>
            public MemoryStorage(int minSize = 0x400, int maxSize = DefaultMaxSize, byte[] initialBuf = null)
            {
                minSize_ = minSize; maxSize_ = maxSize;
                if (initialBuf == null)
                {
                    buf_ = new byte[minSize_];
                }
                else
                {
                    if (initialBuf.Length > maxSize) { throw new ArgumentException("Invalid buffer size"); }
                    if (initialBuf.Length < minSize_) { buf_ = new byte[minSize_]; System.Buffer.BlockCopy(initialBuf, 0, buf_, 0, initialBuf.Length); }
                    else { buf_ = initialBuf; }
                    hasInitialData_ = true;
                }
            }
            /// <summary>
            /// Replays the initial buffer with spans sharing it. When the header is valid, the
            /// write position is the end of the last chunk that read cleanly, so a damaged tail is
            /// overwritten by the next commit, or just past the header if no chunk read. A storage
            /// without initial data starts by writing the header.
            /// </summary>
            public void Connect(Cabinet c)
            {
                if (c_ != null) { throw new InvalidOperationException(); } c_ = c;
                int writePos = 0;
                if (hasInitialData_ && buf_.Length > 0)
                {
                    var reader = new Reader(c_, buf_, 0);
                    if (!reader.ReadHeader()) { c_.recoveryInfo_ = new RecoveryInfo() { CommitId = 0, Message = "Invalid file header", LastValidCommitPosition = 0 }; }
                    else { c_.recoveryInfo_ = reader.ReadWithRecovery(true); writePos = Math.Max(reader.LastSucceededPos, GetHeaderSize()); }
                }
                // Later commits append after the loaded chunks.
                writer_ = new Writer(c_, buf_, writePos);
                if (!hasInitialData_) { writer_.WriteHeader(); }
            }
            private void check() { if (c_ == null) { throw new InvalidOperationException("No cabinet connected"); } }
            /// <summary>
            /// Compacts into a fresh array holding the header and one dump chunk. The size is the
            /// next power of two at least twice the dump, but never less than the current array.
            /// Example: a 1500-byte dump gives log2(3000) ≈ 11.55, rounded up to 12, so 4096 bytes.
            /// </summary>
            public void Rebuild()
            {
                int sz = writer_.GetDumpSize(true);
                int maxsz = (int)Math.Pow(2, Math.Ceiling(Math.Log(sz * 2, 2)));
                int size = buf_.Length;
                if (maxsz > buf_.Length) { size = maxsz; }
                buf_ = new byte[size];
                writer_ = new Writer(c_, buf_, 0);
                writer_.WriteHeader();
                writer_.Dump();
            }
            /// <summary>
            /// The estimate includes the header, three bytes more than an incremental commit
            /// writes.
            /// </summary>
            public bool CanCommit()
            {
                int commitSize = writer_.GetCommitSize(false, true);
                return ((writer_.Position + commitSize) <= writer_.Buf.Length);
            }
            /// <summary>
            /// Rebuilds first when the next chunk would not fit at the current write position.
            /// </summary>
            public void Commit()
            {
                if (!CanCommit()) { Rebuild(); }
                writer_.Commit();
            }
            /// <summary>
            /// Commits pending changes through the cabinet, then copies the bytes written so far,
            /// header included, in a form the byte[] constructor of Cabinet can load.
            /// </summary>
            public byte[] Dump()
            {
                c_.Commit();
                byte[] result = new byte[writer_.Position];
                System.Buffer.BlockCopy(writer_.Buf, 0, result, 0, writer_.Position);
                return result;
            }
        }
        /// <summary>
        /// 辞書のように動作するスキップリスト
        /// </summary>
        private sealed class RecordSkipList : System.Collections.Generic.IEnumerable<Record>
        {
            /// <summary>
            /// Highest level index; the head has MaxLevel + 1 links.
            /// </summary>
            private const int MaxLevel = 20;
            private readonly System.Random _random;
            /// <summary>
            /// Sentinel without a key whose Forward links start every level.
            /// </summary>
            private readonly Record _head;
            /// <summary>
            /// Bumped by structural changes (Insert of a new key, Remove, Clear) so enumerators
            /// notice them.
            /// </summary>
            private int _version;
            /// <summary>
            /// Highest level currently in use.
            /// </summary>
            private int _level;

            /// <summary>
            /// Random bits for level selection, taken one at a time from bit 31 downward; -1 means
            /// a refill is due.
            /// </summary>
            uint randCache; int randCachePos = -1;
            /// <summary>
            /// Scratch array holding the last node before the target at each level, shared by
            /// Insert and Remove.
            /// </summary>
            Record[] updateList = new Record[MaxLevel + 1];

            public RecordSkipList()
            {
                _random = new System.Random();
                _head = new Record();
                _head.SetLevel(MaxLevel);
                _version = 0;
                for (int i = 0; i <= MaxLevel; i++)
                {
                    _head.Forward[i] = null;
                }
            }
            internal Record FindNode(ulong item)
            {
                return this.Search(item);
            }
            /// <summary>
            /// Finds the predecessor of key at every level and unlinks the matching record from
            /// each level it is on, then lowers _level while the top levels are empty.
            /// </summary>
            public bool Remove(ulong key)
            {
                Record record = this._head;
                int num = this._level;
                while (num >= 0)
                {
                    while (record.Forward[num] != null && comp(record.Forward[num].Key, key) < 0)
                    {
                        record = record.Forward[num];
                    }
                    this.updateList[num] = record;
                    num--;
                }
                record = record.Forward[0];
                if (record == null || comp(record.Key, key) != 0)
                {
                    return false;
                }
                for (int i = 0; i <= this._level; i++)
                {
                    // A record of level n is linked only at levels 0 through n, so the first
                    // mismatch ends its levels.
                    if (this.updateList[i].Forward[i] != record)
                    {
                        break;
                    }
                    this.updateList[i].Forward[i] = record.Forward[i];
                }
                while (this._level > 0 && this._head.Forward[this._level] == null)
                {
                    this._level--;
                }
                this._version++;
                return true;
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            /// <summary>
            /// Walks level 0 in key order; a structural change after enumeration starts makes the
            /// next step throw. Replacing Data on an existing record does not count as such a
            /// change.
            /// </summary>
            private IEnumerable<Record> Items
            {
                get
                {
                    int version = this._version;
                    Record node = _head.Forward[0];
                    while (node != null)
                    {
                        if (version != this._version)
                        {
                            throw new InvalidOperationException("Collection was modified after the enumerator was instantiated.");
                        }
                        yield return node;
                        node = node.Forward[0];
                    }
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.Items.GetEnumerator();
            }

            public IEnumerator<Record> GetEnumerator()
            {
                return this.Items.GetEnumerator();
            }

            /// <summary>
            /// Returns the record even when it is tombstoned; callers check IsDeleted.
            /// </summary>
            public bool TryGetValue(ulong key, out Record rec)
            {
                var node = this.Search(key);
                if (node == null)
                {
                    rec = null;
                    return false;
                }
                rec = node;
                return true;
            }

            /// <summary>
            /// Drops all records by clearing the head's links and resetting the level.
            /// </summary>
            public void Clear()
            {
                for (int i = 0; i <= MaxLevel; i++)
                {
                    _head.Forward[i] = null;
                }
                this._level = 0;
                this._version++;
            }

            // 符号なしで比較
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static long comp(ulong a, ulong b) { return a < b ? -1 : (a > b ? 1 : 0); }


            /// <summary>
            /// Keys are compared by comp as unsigned values, in TryGetValue, Insert, Remove and
            /// SearchRange alike.
            /// </summary>
            private Record Search(ulong key)
            {
                // Descends from the top level, moving right while the next key is not greater and
                // returning as soon as a key is equal.
                Record node = this._head;

                for (int i = this._level; i >= 0; i--)
                {
                    while (node.Forward[i] != null)
                    {
                        long s = comp(node.Forward[i].Key, key);
                        if (s > 0) { break; }
                        if (s == 0) { return node.Forward[i]; }
                        node = node.Forward[i];
                    }
                }

                node = node.Forward[0];
                if ((node != null) && (comp(node.Key, key) == 0))
                {
                    return node;
                }

                return null;
            }

            /// <summary>
            /// Returns the bits of one Random.Next value from the top down and draws a new value
            /// after 32 calls.
            /// </summary>
            private bool nextRandBit()
            {
                if (randCachePos < 0)
                {
                    randCache = (uint)_random.Next();
                    randCachePos = 31;
                }
                int msk = 1 << randCachePos;
                randCachePos--;
                return (randCache & msk) != 0;
            }

            /// <summary>
            /// Finds the predecessor of key at each level. An existing key only gets its Data
            /// replaced, without touching _version. A new record gets a level equal to the count of
            /// consecutive set bits from nextRandBit, capped at MaxLevel.
            /// </summary>
            public Record Insert(ulong key, ByteSpan data)
            {
                Record record1 = this._head;

                for (int i = this._level; i >= 0; i--)
                {
                    while (record1.Forward[i] != null && comp(record1.Forward[i].Key, key) < 0)
                    {
                        record1 = record1.Forward[i];
                    }

                    this.updateList[i] = record1;
                }

                record1 = record1.Forward[0];

                if (record1 != null && comp(record1.Key, key) == 0)
                {
                    record1.Data = data;
                    return record1;
                }

                int num = 0;
                for (;
                    nextRandBit() && num < MaxLevel;
                    num++) {}

                // Levels above the current top have the head as their predecessor.
                if (num > this._level)
                {
                    for (int i = this._level + 1; i <= num; i++)
                    {
                        this.updateList[i] = this._head;
                    }

                    this._level = num;
                }

                Record record = new Record { Key = key, Data = data, };
                record.SetLevel(num);

                // Splices the record in after its predecessor on each of its levels.
                for (int i = 0; i <= num; i++)
                {
                    record.Forward[i] = this.updateList[i].Forward[i];
                    this.updateList[i].Forward[i] = record;
                }
                this._version++;
                return record;
            }

            /// <summary>
            /// Lazily yields records with start &lt;= key &lt; end, compared unsigned, in ascending
            /// order.
            /// </summary>
            internal IEnumerable<Record> SearchRange(ulong start, ulong end)
            {
                Record record = this._head;

                for (int i = this._level; i >= 0; i--)
                {
                    while (record.Forward[i] != null && comp(record.Forward[i].Key, start) < 0)
                    {
                        record = record.Forward[i];
                    }
                }

                record = record.Forward[0];

                while (record != null && comp(record.Key, end) < 0)
                {
                    yield return record;
                    record = record.Forward[0];
                }
            }
        }
    }
}

/*
 * Implements FNV-1 and FNV-1a hashing in 32- and 64-bit forms as HashAlgorithm subclasses.
 * ComputeHash feeds bytes to HashCore, takes the bytes from HashFinal and then calls Initialize,
 * which resets the running value to the offset basis. This lets one instance be reused between
 * inputs. Each running value lives in a private field, so an instance must not be fed from two
 * threads at once.
 */
using System;
using System.Security.Cryptography;

/// <summary>
/// A .NET implementation of the Fowler-Noll-Vo hash function.
/// Supports versions 1 and 1a of FNV.
/// Usage: ... byte[] bytes =
/// Encoding.ASCII.GetBytes("test"); FNV1Hash32 hash = new FNV1Hash32();
/// hash.ComputeHash(bytes); uint hashCode = hash.Hash32(); ... </summary>
public abstract class FNVHash : HashAlgorithm
{
    /// <summary>
    /// These are the published FNV primes and offset bases for 32 and 64 bits. The arithmetic wraps
    /// on unsigned overflow as FNV expects.
    /// </summary>
    protected const UInt32 FNV32_PRIME = 16777619;
    protected const UInt32 FNV32_OFFSETBASIS = 2166136261;
    protected const UInt64 FNV64_PRIME = 1099511628211;
    protected const UInt64 FNV64_OFFSETBASIS = 14695981039346656037;

    public FNVHash(int hashSize)
    {
        this.HashSizeValue = hashSize;
        // Initialize is virtual and runs here, in the base constructor, so the derived override
        // seeds the field before the derived constructor body runs.
        Initialize();
    }
} //FNVHash

public class FNV1Hash32 : FNVHash
{
    private UInt32 _hash;

    public FNV1Hash32()
        : base(32)
    { }

    public override void Initialize()
    {
        this._hash = FNV32_OFFSETBASIS;
    }

    protected override void HashCore(byte[] array, int ibStart, int cbSize)
    {
        for (int i = 0; i < cbSize; i++)
        {
            // FNV-1 multiplies first and then XORs in the byte. The 1a classes below do it the
            // other way round, so the two give different results for the same input.
            this._hash *= FNV32_PRIME;
            this._hash ^= (UInt32)array[ibStart + i];
        }
    }

    protected override byte[] HashFinal()
    {
        // BitConverter uses the machine's byte order, so the Hash bytes are platform-endian.
        // Hash32 reads them back with the same converter, so the number round-trips. An empty
        // input leaves the offset basis as the result.
        return BitConverter.GetBytes(this._hash);
    }

    /// <summary>
    /// Reads Hash, so ComputeHash must have been called first. Bytes 0 to 3 are read in
    /// HashFinal's (BitConverter) order.
    /// </summary>
    public UInt32 Hash32()
    {
        byte[] hash = this.Hash;

        return BitConverter.ToUInt32(hash, 0);
    }
} //FNV1Hash32

public class FNV1Hash64 : FNVHash
{
    private UInt64 _hash;

    public FNV1Hash64()
        : base(64)
    { }

    public override void Initialize()
    {
        this._hash = FNV64_OFFSETBASIS;
    }

    protected override void HashCore(byte[] array, int ibStart, int cbSize)
    {
        for (int i = 0; i < cbSize; i++)
        {
            this._hash *= FNV64_PRIME;
            this._hash ^= (UInt64)array[ibStart + i];
        }
    }

    protected override byte[] HashFinal()
    {
        return BitConverter.GetBytes(this._hash);
    }
} //FNV1Hash64

public class FNV1aHash32 : FNVHash
{
    private UInt32 _hash;

    public FNV1aHash32()
        : base(32)
    { }

    public override void Initialize()
    {
        this._hash = FNV32_OFFSETBASIS;
    }

    protected override void HashCore(byte[] array, int ibStart, int cbSize)
    {
        for (int i = 0; i < cbSize; i++)
        {
            // FNV-1a XORs the byte in before multiplying. For an empty array the result is still
            // 2166136261.
            this._hash ^= array[ibStart + i];
            this._hash *= FNV32_PRIME;
        }
    }

    protected override byte[] HashFinal()
    {
        return BitConverter.GetBytes(this._hash);
    }
} //FNV1aHash32

public class FNV1aHash64 : FNVHash
{
    private UInt64 _hash;

    public FNV1aHash64()
        : base(64)
    { }

    public override void Initialize()
    {
        this._hash = FNV64_OFFSETBASIS;
    }

    protected override void HashCore(byte[] array, int ibStart, int cbSize)
    {
        for (int i = 0; i < cbSize; i++)
        {
            this._hash ^= (UInt64)array[ibStart + i];
            this._hash *= FNV64_PRIME;
        }
    }

    protected override byte[] HashFinal()
    {
        return BitConverter.GetBytes(this._hash);
    }
} //FNV1aHash64

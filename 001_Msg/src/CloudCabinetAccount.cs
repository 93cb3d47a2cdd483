/*
 * Holds a random non-negative id and a short secret, and converts them to and from a
 * "1:id:secret:hash" string. Reading recomputes the salted MD5 hash of the id and secret and
 * throws if it differs, so an edited or corrupted string is rejected.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public class CloudCabinetAccount
{
	public int CloudCabinetId { get; private set; }
	public string CloudCabinetSecret { get; private set; }

	private const string salt_ = "SALT_PLACEHOLDER";

	public CloudCabinetAccount()
	{
		var rng = new RNGCryptoServiceProvider();

		{
			var bytes = new byte[4];
			rng.GetBytes(bytes);
			// Masking the sign bit keeps the id between 0 and 2147483647; for example, random
			// bytes that read as -1 become 2147483647.
			CloudCabinetId = BitConverter.ToInt32(bytes, 0) & 0x7fff_ffff;
		}
		{
			var bytes = new byte[4];
			rng.GetBytes(bytes);
			// Four bytes encode to eight Base64 characters ending in "==". None of them is a
			// colon, so the serialized string splits into exactly four fields.
			CloudCabinetSecret = Convert.ToBase64String(bytes);
		}
	}

	public CloudCabinetAccount(string src)
	{
		DeserializeString(src);
	}

	public string SerializeString()
	{
		var md5 = MD5.Create();
		var hash = Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(salt_ + CloudCabinetId + CloudCabinetSecret)));

		return string.Format("1:{0}:{1}:{2}", CloudCabinetId, CloudCabinetSecret, hash);
	}

	public void DeserializeString(string src)
	{
		var parts = src.Split(':');
		if (parts.Length != 4) {
			throw new Exception("Invalid cloud cabinet format");
		}

		CloudCabinetId = int.Parse(parts[1]);
		CloudCabinetSecret = parts[2];

		var md5 = MD5.Create();
		var hash = Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(salt_ + CloudCabinetId + CloudCabinetSecret)));
		if (hash != parts[3]) {
			throw new Exception("Hash incorrect!");
		}
	}
}

using System.Security.Cryptography;

namespace CryptoBytes
{
	// AES-256-CBC with PKCS7 padding, for PixelCrypto's 32-byte key and 16-byte iv
	public static class Crypto
	{
		public static byte[] EncryptBytes(byte[] input, byte[] key, byte[] iv)
		{
			using (Aes aes = Aes.Create()) {
				aes.Key = key;
				return aes.EncryptCbc(input, iv);
			}
		}

		public static byte[] DecryptBytes(byte[] input, byte[] key, byte[] iv)
		{
			using (Aes aes = Aes.Create()) {
				aes.Key = key;
				return aes.DecryptCbc(input, iv);
			}
		}
	}
}

using System.Text;

namespace Tools
{
	// byte conversions for DataQueue and the save package (big-endian, strings in UTF-8)
	public static class Data
	{
		// copies src into dst from dst_offset, as much as dst holds
		public static void BytesCopy(byte[] dst, int dst_offset, byte[] src)
		{
			// A dst_offset past dst's end gives a negative length, and Array.Copy throws.
			BytesCopy(dst, dst_offset, src, 0, System.Math.Min(src.Length, dst.Length - dst_offset));
		}

		public static void BytesCopy(byte[] dst, int dst_offset, byte[] src, int src_offset, int len)
		{
			// Array.Copy keeps the result right even when src and dst are the same array and the
			// ranges overlap.
			System.Array.Copy(src, src_offset, dst, dst_offset, len);
		}

		public static void IntToByteArray(byte[] buff, int value, int offset)
		{
			LongToBytes(buff, value, offset, 4);
		}

		public static void LongToByteArray(byte[] buff, long value, int offset)
		{
			LongToBytes(buff, value, offset, 8);
		}

		public static void ShortToByteArray(byte[] buff, short value, int offset)
		{
			LongToBytes(buff, value, offset, 2);
		}

		public static void FloatToByteArray(byte[] buff, float value, int offset)
		{
			// The float's bits are written as an int, so the value reads back bit for bit.
			IntToByteArray(buff, System.BitConverter.SingleToInt32Bits(value), offset);
		}

		// writes what fits and returns the full encoded length
		public static int StringToByteArray(string str, byte[] buff, int offset)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(str ?? "");
			// Max(0, ...) keeps an offset at or past the end from throwing. A cut can split a
			// multibyte UTF-8 character; callers compare the returned length with the space they
			// have.
			System.Array.Copy(bytes, 0, buff, offset, System.Math.Max(0, System.Math.Min(bytes.Length, buff.Length - offset)));
			return bytes.Length;
		}

		public static int GetIntFromByteArray(byte[] buff, int offset)
		{
			// The cast keeps the low 32 bits, so the bytes FF FF FF FE read back as -2.
			return (int)BytesToLong(buff, offset, 4);
		}

		public static long GetLongFromByteArray(byte[] buff, int offset)
		{
			return BytesToLong(buff, offset, 8);
		}

		public static short GetShortFromByteArray(byte[] buff, int offset)
		{
			return (short)BytesToLong(buff, offset, 2);
		}

		public static float GetFloatFromByteArray(byte[] buff, int offset)
		{
			return System.BitConverter.Int32BitsToSingle(GetIntFromByteArray(buff, offset));
		}

		public static string GetStringFromByteArray(byte[] buff, int offset, int len)
		{
			return Encoding.UTF8.GetString(buff, offset, len);
		}

		private static void LongToBytes(byte[] buff, long value, int offset, int size)
		{
			for (int i = size - 1; i >= 0; i--) {
				// The lowest byte goes last, so 0x01020304 is written as 01 02 03 04; a negative
				// value keeps its two's-complement bytes.
				buff[offset + i] = (byte)value;
				value >>= 8;
			}
		}

		private static long BytesToLong(byte[] buff, int offset, int size)
		{
			long ret = 0;
			for (int i = 0; i < size; i++) {
				// The buffer's bytes are unsigned, so no sign spreads until the caller's cast.
				ret = (ret << 8) | buff[offset + i];
			}
			return ret;
		}
	}
}

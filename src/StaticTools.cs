using System.Text;
using System;

/// <summary>
/// 공용 툴
/// </summary>
public class StaticTools
{
	#region public int 관련
	/// <summary>
	/// 비율 구하기. 소수점은 버림.
	/// </summary>
	/// <param name="count">전체 얻은 수.</param>
	/// <param name="total">전체 수.</param>
	/// @return 비율 구하기. 소수점은 버림.
	public static int calPercent(int count, int total)
	{
		// Integer division truncates, so 2 of 3 gives 66. A total of zero throws
		// DivideByZeroException.
		return count * 100 / total;
	}
	#endregion

	#region public float 관련
	/**
	 * 비율 구하기. 실수형.
	 * @param count 얻은 수.
	 * @param total 전체 수.
	 * @return 비율 구하기. 실수형.
	 */
	public static float calPercent(float count, float total)
	{
		// A total of zero gives infinity or NaN instead of throwing.
		return count * 100 / total;
	}
	#endregion

	#region public boolean 관련
	/**
	 * 확률을 계산한다.
	 * @param percent 백분율.
	 * @return 성공시 true.
	 */
	public static bool isProbability(int percent)
	{
        
        // Range(0, 100) yields 0 to 99, so percent 30 succeeds 30 times in 100. Zero or less never
        // succeeds, and 100 or more always does.
        if (UnityEngine.Random.Range(0, 100) < percent)
        {
            return true;
        }
        return false;
	}
	#endregion

	#region public long 관련
	/// <summary>
	/// 숫자 자릿수
	/// </summary>
	/// @return 숫자 자릿수
	public static long getNumberCount(long num)
	{
		long count = 0;

		// 0일 땐 그냥 0 + 1을 반환
		if (num == 0)
		{
			return 1;
		}

        // Division truncates toward zero, so negative numbers count digits without the sign; -123
        // gives 3.
        for (long number = num; 0 != number; number /= 10)
		{
			count++;
		}

		return count;
	}
	#endregion

	#region public String 관련

	#region getNumberCommaString
	/// <summary>
	/// 콤마가 들어간 숫자 형태로 String 변환.
	/// </summary>
	/// @param num 숫자
	/// @return 콤마가 들어간 숫자 형태의 String
	///
	public static string getNumberCommaString(long num)
	{
		// no data
		if (0 == num)
		{
			return "0";
		}

		// The format "#,#" prints nothing for zero, hence the early return. For example, 1234567
		// gives "1,234,567".
		return string.Format (System.Globalization.CultureInfo.InvariantCulture, "{0:#,#}", num);
	}
	#endregion

	#region getTimeString
	/// <summary>
	/// 밀리세크음을 분:초 로 바꾸기.
	/// </summary>
	/// @return
	public static string getTimeString(long mili_time)
	{
		string str = null;
		int temp_sec = (int)mili_time / 1000;

		// 몇 분
		int min = temp_sec / 60;

		// 몇 초
		int sec = temp_sec % 60;

		// Pads seconds to two digits, so 65000 ms gives "1:05".
		if (sec < 10)
		{
			str = min + ":" + "0" + sec;
		}
		else
		{
			str = min + ":" + sec;
		}

		return str;
	}
	#endregion
	#endregion

	#region 비트 이동(?)
	/// <summary>
	/// 비트 이동(?)
	/// </summary>
	/// <returns>The left.</returns>
	/// <param name="value">Value.</param>
	/// <param name="shift">Shift.</param>
	/// <param name="sizet">Sizet.</param>
	public static int rotateleft(int value, int shift, int sizet)
	{
		// shift must be between 0 and sizet. The unsigned cast stops sign bits from filling in
		// from the left.
		return (value << shift) | (int)((uint)value >> (sizet - shift));
	}

	/// <summary>
	/// 비트 이동(?)
	/// </summary>
	/// <returns>The right.</returns>
	/// <param name="value">Value.</param>
	/// <param name="shift">Shift.</param>
	/// <param name="sizet">Sizet.</param>
	public static int rotateright(int value, int shift, int sizet)
	{
		return (int)((uint)value >> shift) | (value << (sizet - shift));
	}

	public static int rotateleft(int value, int shift)
	{
		return rotateleft (value, shift, 32);
	}

	public static int rotateright(int value, int shift)
	{
		return rotateright (value, shift, 32);
	}

	public static Byte rotateleft(Byte value, int shift)
	{
		// Masks to 8 bits and rotates within width 8, then cuts the result back to a byte.
		return (Byte)rotateleft ((int)(255 & value), shift, 8);
	}

	public static Byte rotateright(Byte value, int shift)
	{
		return (Byte)rotateright ((int)(255 & value), shift, 8);
	}

	public static long rotateleft(long value, int shift, int sizet)
	{
		return (value << shift) | (long)((ulong)value >> (sizet - shift));
	}

	public static long rotateright(long value, int shift, int sizet)
	{
		return (long)((ulong)value >> shift) | (value << (sizet - shift));
	}

	public static long rotateleft(long value, int shift)
	{
		return rotateleft (value, shift, 64);
	}

	public static long rotateright(long value, int shift)
	{
		return rotateright (value, shift, 64);
	}

	#endregion

	/// <summary>
	/// 색변환 함수 입니다.
	/// </summary>
	public static float changeColor(int color)
	{
		// Maps a 0-255 channel to 0-1. The factor is 1/255, so 255 gives 1.
		return 0.003921569f * color;
	}

	public static string subNextStrig(string src, string str_sub)
	{
		int nIndex = src.IndexOf(str_sub, 0);

		// Cuts only when the match lies past index 0. A match at the start, or no match, returns
		// src whole.
		if(nIndex > 0)
		{
			return src.Substring(0, nIndex);
		}

		return src;
	}

	/// <summary>
	/// Turns each '$' plus six hex digits into a rich-text color tag, and closes each tag before
	/// the next one and at the end. For example, "$ff0000A$00ff00B" becomes
	/// "&lt;color=#ff0000&gt;A&lt;/color&gt;&lt;color=#00ff00&gt;B&lt;/color&gt;". Each '$' needs
	/// six characters after it.
	/// </summary>
	public static String replaceColor(String src)
	{
		int cnt = 0;
		for (int i = 0; i < src.Length; i++) {
			if ((src[i] == '$'))
			{
				cnt++;
				String marker = src.Substring(i, 7);
				String color_tag = String.Format("<color=#{0}>", src.Substring(i + 1, 6));

				src = src.Replace(marker, color_tag);
			}
		}
		if (cnt > 0) {
			int cnt2 = 0;
			int str_len2 = src.Length;
			// Steps past each found tag by its 15-character length.
			for(int nPos = 0, nFind = 0; nPos <= str_len2 && nFind > -1; nPos = nFind + 15) {
				int sub_len = str_len2 - nPos;

				nFind = src.IndexOf("<color=#", nPos, sub_len);

				if(nFind == -1) {
					break;
				}

				if(++cnt2 >= 2)
				{
					src = src.Insert(nFind, "</color>");
					str_len2 = src.Length;
				}
			}

			return src.Insert(src.Length, "</color>");
		} else {
			return src;
		}
	}

	/// <summary>
	/// 스트링을 인코딩 했을 때 얼만큼되는지 계산
	/// </summary>
	/// <returns>The buffer length.</returns>
	/// <param name="str">String.</param>
	public static int getBufferLength(String str)
	{
		// Adds a header of one byte plus four int bytes to the UTF-8 length, so null gives 5.
		int ret = sizeof(byte) + sizeof(int);

		if (null != str) {
            byte[] buffer = Encoding.UTF8.GetBytes(str);

			if (null != buffer) {
                ret += buffer.Length;
			}
		}

		return ret;
	}
}

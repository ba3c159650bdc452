using System;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.SceneManagement;

/** 로그 인쇄 */
public class Log
{
	/** 로그 인쇄 */
	public static void Print(string str)
	{
		#if VELROVO_DEBUG
		Debug.Log(str);
		#endif
	}

	public static void Print2(string str)
	{
		#if VELROVO_DEBUG
		Debug.Log (str);
		#endif
	}

	public static void PrintByteArray(byte[] bytes)
	{
		Debug.Log (BitConverter.ToString (bytes));
	}
}

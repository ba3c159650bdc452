/*
 * Keeps a sign-in flag in one four-byte file: saveSignInFile writes a single int through
 * DataQueue, isSignIn reads that int back, and deleteSignInFile removes the file.
 */
using UnityEngine;

public class LoginSaveFileHandler
{
	private const string LOGIN_FILE_NAME = "pzh_login.sav";
	
	//	0 이하라면 Guset 상태 0보다 큰 값이라면 로그인 상태
	
	private const int FILE_SIZE = 4;

	public static void saveSignInFile (int state) {
		DataQueue queue = new DataQueue(FILE_SIZE);
		queue.Add(state);
		SaveFile.saveFile(LOGIN_FILE_NAME, queue.mBuffer, queue.GetBufferSize());
	}
	
	public static bool isSignIn () {
		DataQueue queue = new DataQueue(SaveFile.loadFile(LOGIN_FILE_NAME));
		if (queue.GetInt() > 0) {
			return true;
		}
		return false;
	}
	
	public static void deleteSignInFile () {
		SaveFile.deleteFile(LOGIN_FILE_NAME);
	}
}

using UnityEngine;

/// <summary>
/// Orders two saves by progress: level point first, then area, then stage, then weapon count.
/// </summary>
public class CompairData
{
	public long	SaveNumber;
	public long LevelPoint;
	public int HaveWeaponCount;
	public int LastOpenAreaIndex;
	public int LastOpenStageIndex;

	/// <summary>
	/// Returns 1 when this save is ahead, 0 when every field is equal, and 2 otherwise. SaveNumber
	/// is not compared here; prioritySaveData uses it to break ties.
	/// </summary>
	public int compare (CompairData data) {
		//	레벨 포인트
		if (LevelPoint > data.LevelPoint) {
			return 1;
		} else if (LevelPoint == data.LevelPoint) {
			//	마지막으로 도달한 지역
			if (LastOpenAreaIndex > data.LastOpenAreaIndex) {
				return 1;
			} else if (LastOpenAreaIndex == data.LastOpenAreaIndex) {
				//	마지막으로 도달한 스테이지
				if (LastOpenStageIndex > data.LastOpenStageIndex) {
					return 1;
				} else if (LastOpenStageIndex == data.LastOpenStageIndex) {
					if (HaveWeaponCount > data.HaveWeaponCount) {
						return 1;
					} else if (HaveWeaponCount == data.HaveWeaponCount) {
						return 0;
					}
				}
			}
		}

		// Reached only when some field is lower than in data, so 2 means data is ahead.
		return 2;
	}

	public void Log () {
	
	}

}

/// <summary>
/// Save files are an 8-byte save counter followed by the encrypted game data. Each account keeps
/// two slots, and saving overwrites the older one so the newer copy survives a failed write.
/// </summary>
public class DataStoreHandler
{
	public const int SAVERESULT_SUCCESS = 1;
	public const int SAVERESULT_FAIL1 = -2;
	public const int SAVERESULT_FAIL2 = -3;
/*
		- data 파일 구조 해더 8바이트 / 실제 데이터
		: 저장 완료 숫자 8byte / 실제 데이트
		00000001 / 실제 데이터
		
		- 파일 이름 형식은    pz_{계정ID}_{1,2}.sav
		: 계정은 google play 서비스 계정명
		
		해더제작 -> 파일 쓰기(1,2)

		- login 파일
		로컬 저장시 사용되는 계정ID 로딩
*/	
	private const string	LOG_TAG = "DataStoreHandler";
	
	private const string	FILE_LOGIN_ID = "pz_logid.dat";
	
	private const string	FILENAME_START = "pz_";
	private const string	FILENAME_END =	".sav";
	public const string		FILE_NAME =		"{0}{1}_{2}{3}"; //"pz_{계정id}_{1,2}.sav";
	
	public const string		FILE_UNKNOWN_NAME	= "unknown_pz.sav";
	
	public const int FILE_INDEX1 = 1;
	public const int FILE_INDEX2 = 2;
	
	/// <summary>
	/// Size of the long save counter written before the encrypted data.
	/// </summary>
	private const int HEADER_SIZE = 8;	//long
	
	/// <summary>
	/// Counts up with every packaged save; setGlobalData resets it to the value read from the
	/// loaded file.
	/// </summary>
	private static long 				lSaveNumber;
	private static DataSaveListener 	mDataSaveListener = null;
	private static DataLoadListener 	mDataLoadListener = null;
	
	private static string				strLastLoginID = null;
	
	public static void Init() {
		
	}
	
	private static void release() {
		mDataSaveListener = null;
		mDataLoadListener = null;
		strLastLoginID = null;
	}
	
	public static void destory() {
		lSaveNumber = 0;
		release();
	}

	public static void initSaveNumber () {
		lSaveNumber = 0;
	}

	public static string getFileName(string id, int index) {
		return string.Format(FILE_NAME, FILENAME_START, id, index, FILENAME_END);
	}
	
	/// <summary>
	/// Returns null when signed out. Callers treat null as "no account file".
	/// </summary>
	private static string getFileName (int index) {
		//	기본 파일 명
		string file_name = null;
		
		//	로그인 상태인 경우
		if (SocialMgr.IsSignIn()) {
			//	계정 ID
			file_name = getFileName(SocialMgr.getPlayerID(), index);
		}
		
		Log.Print("getFileName() : name = " + file_name);
		
		return file_name;
	}
	
	//	global_data 에서 버퍼 얻기
	public static byte[] getGlobalData (string save_file_name) {
		GlobalData.setSaveFileName(save_file_name);
		int save_size = GlobalData.getSaveSize();
		
		//	save size 가 0 이상 인 경우
		if (save_size>0) {
			DataQueue queue = new DataQueue(save_size);
			
			GlobalData.save(queue);
			
			return setPackage(queue);
		}

		return null;
	}
	
	//	global_data 에 버퍼 세팅
	public static bool setGlobalData (byte[] buff, int buff_len) {
		bool ret = false;
		
		// The counter is reset before loading, so a failed load never keeps the number from an
		// earlier save.
		initSaveNumber();

		if (buff != null && buff_len>0) {
			lSaveNumber = Tools.Data.GetLongFromByteArray(buff, 0);
			ret = GlobalData.load(setUnpackage(buff));
			// When loading fails, the counter is reset again and the input buffer is filled with
			// zeros.
			if(!ret) {
				initSaveNumber();
				//	실패 했을 경우 초기화
				for (int i=0; i<buff_len; i++) {
					buff[i] = 0;
				}
			}
		}

		return ret;
	}

	//	보안을 위해 패킹
	public static byte[] setPackage (DataQueue queue) {
		byte[] packet = new byte[HEADER_SIZE];
		// Each package uses the next counter value, so two saves in a row get different headers,
		// for example 5 and then 6.
		Tools.Data.LongToByteArray(packet, ++lSaveNumber, 0);

		byte[] bufferEn = PixelCrypto.encryption (queue.GetBuffer());

		byte[] sendData = new byte[packet.Length + bufferEn.Length];
		Tools.Data.BytesCopy(sendData, 0, packet, 0, packet.Length);
		Tools.Data.BytesCopy(sendData, packet.Length, bufferEn, 0, bufferEn.Length);
		packet = null;
		bufferEn = null;
		
		return sendData;
	}
	
	//	보안을 위해 언패키지 queue 생성
	public static DataQueue setUnpackage (byte[] buff) {
		DataQueue ret = null;
		if (buff != null) {
			// Expects at least HEADER_SIZE bytes. The 8-byte header is removed before decryption.
			byte[] data = new byte[buff.Length - HEADER_SIZE];
			
			Tools.Data.BytesCopy(data, 0, buff, HEADER_SIZE, buff.Length - HEADER_SIZE);
			
			try {
				ret = new DataQueue(PixelCrypto.decryption(data));
			} catch(System.Exception) {
				return null;
			}
			data = null;
			
		}
		return ret;
	}
	
	/// <summary>
	/// Reads the header counter from a packaged buffer, or 0 when there is no buffer.
	/// </summary>
	public static long getSaveNumber (byte[] buff) {
		if (buff==null) return 0;
		return Tools.Data.GetLongFromByteArray(buff, 0);
	}
	
	public static void saveFile (string file_name, byte[] buff, int len) {
		Log.Print("saveFile() : file_name = " + file_name);
		
		// The buffer is packaged once more with a new header and a new round of encryption before
		// it is written.
		byte[] new_buff = setPackage(new DataQueue(buff));
		SaveFile.saveFile(file_name, new_buff, new_buff.Length);
	}
	
	public static byte[] loadFile (string file_name) {
		DataQueue load_data = setUnpackage(SaveFile.loadFile(file_name));
		if (load_data != null) {
			return load_data.mBuffer;
		}
		
		return null;
	}
	
	/**
	 * 	로컬에 저장중 파일중 우선 순위가 높은 파일 명을 얻습니다.
	 * */
	private static string getHighPriorityLocalFileName () {
		string fileName = null;
		
		int fileCount = SaveFile.getFileCount(FILENAME_START, FILENAME_END);
		byte[][] buff  = new byte[fileCount][];
		string[] fileNames = new string[fileCount];
		int priority_index = -1;
		
		if (fileCount > 0) {
			
			for (int i=0; i<fileCount; i++) {
				fileNames[i] = SaveFile.getFileNameByIndex(i, FILENAME_START, FILENAME_END);
				buff[i] = loadFile(fileNames[i]);	//	파일을 읽어서 일단 저장
			}
			
			byte[] temp_buff = null;
			
			for (int i=0; i<fileCount; i++) {
				// A null temp_buff counts as empty progress, so the first readable file wins, and
				// a later file replaces it only when it compares strictly higher.
				if(prioritySaveData(temp_buff, buff[i]) == 2) {
					temp_buff = buff[i];
					priority_index = i;
				}
			}
		}

		if (priority_index != -1) {
			int len = fileNames[priority_index].Length;
			//	pz_{계정id}_{1,2}.sav
			//	계정id
			fileName = fileNames[priority_index].Substring(3, System.Math.Max(0, len-9));
		}
		
		return fileName;
	}
	
	//	로컬 파일 저장
	private static void saveLocalProcess () {
		string save_file_name = null;
		string file_name1 = null;
		string file_name2 = null;
		
		// When signed out, the last account used, or the account of the best local file, picks the
		// slot names so offline progress stays with that account.
		if (SocialMgr.IsSignIn()) {
			Log.Print("SignIn 상태에서 저장");
			file_name1 = getFileName(1);
			file_name2 = getFileName(2);
		} else {
			//	로그인 중 저장에 사용했던 계정ID 가 있는지 확인
			string id = getLastLoginID();
			if (id == null) {
				//	파일중 우선순위가 높은 파일이 있으면꺼냄
				id = getHighPriorityLocalFileName();
				if (id != null) {
					//	우선순위가 높은 파일의 계정ID 를 마지막으로 사용했던 계정으로 저장
					saveLastLoginID(id);
				}
			}
			
			if (id != null) {
				file_name1 = getFileName(id, 1);
				file_name2 = getFileName(id, 2);
			}
		}
		
		if (file_name1 == null && file_name2 == null) {
			//	저장 될 파일명이 없을 때
			save_file_name = FILE_UNKNOWN_NAME;
		} else if (file_name1 != null && file_name2 == null) {
			//	file_name1 만 있을 경우
			save_file_name = file_name1;
		} else if (file_name1 == null && file_name2 != null) {
			//	file_name2 만 있을 경우
			save_file_name = file_name2;
		} else if (file_name1 != null && file_name2 != null) {
			//	둘다 있을 경우 컨테츠 버전으로 우선순위 체크
			long file_size1 = SaveFile.getFileSize(file_name1);
			long file_size2 = SaveFile.getFileSize(file_name2);
			
			if (file_size1 > 0 && file_size2 > 0) {
				long version1 = getSaveNumber(loadFile(file_name1));
				long version2 = getSaveNumber(loadFile(file_name2));
				
				Log.Print("file_name = " + file_name1 + ", version = " + version1);
				Log.Print("file_name = " + file_name2 + ", version = " + version2);
				
				//	file1 이 version 이 낮을경우 file1 을 최신화 한다
				if (version1 < version2) {
					save_file_name = file_name1;
				} else {
					//	file2 이 version 이 낮을경우 file2 을 최신화 한다
					save_file_name = file_name2;
				}
			} else {
				//	둘 중 하나 이상 size 가 0 인 경우
				if (file_size1 > 0) {
					save_file_name = file_name2;		//	file2 을 최신화
				} else {
					save_file_name = file_name1;		//	or default는 file1
				}
				
			}
		}
		
		// The data is packaged before any slot is deleted, so an empty save leaves the files as they are.
		byte[] buff = (save_file_name != null) ? getGlobalData(save_file_name) : null;
		if (buff != null) {
			//	unknown 파일 삭제
			if (save_file_name.Equals(FILE_UNKNOWN_NAME) == false) {
				Log.Print("unknown 파일 삭제");
				SaveFile.deleteFile(FILE_UNKNOWN_NAME);
			}
			
			Log.Print(save_file_name + " 파일 삭제");
			SaveFile.deleteFile(save_file_name);
			
			saveFile(save_file_name, buff, buff.Length);
		}
	}

	//	가장 최신 데이터를 불러오는 조건을 가진 파일명
	public static string getSnapshotFileName () {
		return "Snapshot_" + SocialMgr.getPlayerID();
	}
	
	//	저장
	public static void save(DataSaveListener listener = null) {
		mDataSaveListener = listener;
		
		saveLocalProcess();
		
		// The cloud snapshot is written only when signed in, after the local save.
		if (SocialMgr.IsSignIn()) {
			string file_name = getSnapshotFileName();
			byte[] buff = getGlobalData(file_name);
			SocialMgr.SaveSnapshot(file_name, buff, null);
		}
		
		if (mDataSaveListener != null) {
			// Reports success as soon as the local write is done. The cloud result comes in later
			// through onSaveSnapshotResult.
			mDataSaveListener.onSaveResult(SAVERESULT_SUCCESS);
		}
	}
	
	
	//	클라우드 저장함수 콜백
	public static void onSaveSnapshotResult(int result) {
		if (mDataSaveListener != null) {
			mDataSaveListener.onSaveResult(result);
		}
	}
	
	//	불러오기
	public static void load(DataLoadListener listener) {
		mDataLoadListener = listener;
		
		//	게스트가 아닐 경우
		if (SocialMgr.IsSignIn()) {
			Log.Print("load()1");
			// The result is reported from inside the callback, so load returns before loading has
			// finished.
			SocialMgr.LoadSnapshot(getSnapshotFileName(),
			                       delegate (PlatformToolsManager.SnapshotData[] data) {
				bool loaded = selectSignInSaveData(data);

				if (mDataLoadListener != null) {
					mDataLoadListener.onLoadResult(loaded? 1 : 0);
				}
			});

			return ;
		} 

		bool ret = selectSignOutSaveData();
		if (mDataLoadListener != null) {
			mDataLoadListener.onLoadResult(ret? 1 : 0);
		}
	}
	
	//	sign in 상태에서 어떤 데이터를 읽어 들일지 
	public static bool selectSignInSaveData (PlatformToolsManager.SnapshotData[] data) {
		Log.Print("selectSignInSaveData()");
		
		byte[] buff1 = null;
		byte[] buff2 = null;
		byte[] unknown_buff = null;
		byte[] choose_data = null;
		byte[] choose_data2 = null;
		byte[] load_buff = null;

		int priority = 0;

		Log.Print("Cloud Compare");
		int cloud_priority = -1;
		byte[] temp_cloud_data = null;
		if(data != null) {
			int len = data.Length;
			Log.Print("len = " + len);
			for (int i=0; i<len; i++) {
				// Snapshots with no data are skipped. Among the rest, the one with the most
				// progress is kept.
				if(data[i].data != null && prioritySaveData(temp_cloud_data, data[i].data) == 2) {
					temp_cloud_data = data[i].data;
					cloud_priority = i;
				}
			}
			
			if(cloud_priority != -1) {
				choose_data2 = data[cloud_priority].data;
			}
		}
        Log.Print("cloud_priority = " + cloud_priority);

		Log.Print("Local Compare");
		//	1 vs 2 파일 비교
		buff1 = loadFile(getFileName(1));
		buff2 = loadFile(getFileName(2));
		priority = prioritySaveData(buff1, buff2);
		//	우선순위 데이터에 따라 데이터 세팅
		if (priority == 1) {
			load_buff = buff1;
		} else {
			load_buff = buff2;
		}
		Log.Print("local_priority = " + priority);
		
		Log.Print("Cloud and local Compare");
		//	Cloud vs Local 파일 비교
		if (prioritySaveData(choose_data2, load_buff) == 1) {
			choose_data = choose_data2;
			Log.Print("priority = cloud_buff");
		} else {
			choose_data = load_buff;
			Log.Print("priority = local_buff");
		}

		unknown_buff = loadFile(FILE_UNKNOWN_NAME);

		int unknown_priority = 0;
		
		//	null인 경우 priority 0 유지
		if (unknown_buff != null) {
			Log.Print("Unknown and Data Compare");
			//	위에 우선순위 데이터 데이터
			//	unknwon vs 위에 비교
			unknown_priority = prioritySaveData(unknown_buff, choose_data);
		}
		Log.Print("unknown_priority = " + unknown_priority);
		
		bool ret = false;
		//	최종 우선순위
		if (unknown_priority == 1) {
			//	unknown 선택
			ret = readData(unknown_buff);
		} else {
			//	위에 있는 파일 선택
			ret = readData(choose_data);
		}
		
		Log.Print("ret = " + ret);

        return ret;
	}
	
	//	sign out 상태에서 어떤 데이터를 읽어 들일지
	public static bool selectSignOutSaveData () {
		bool ret = false;
		
		byte[] buff1 = null;
		byte[] buff2 = null;
		byte[] buff = null;
		
		byte[] unknown_buff = null;
		
		int result = 0;
		
		//	로그인 중 저장에 사용했던 계정ID 가 있는지 확인
		string count = getLastLoginID();
		// This variable holds an account id, not a count.
		if (count == null) {
			//	파일중 우선순위가 높은 파일이 있으면꺼냄
			count = getHighPriorityLocalFileName();
			if (count != null) {
				//	우선순위가 높은 파일의 계정ID 를 마지막으로 사용했던 계정으로 저장
				saveLastLoginID(count);
			}
		}
		
		if (count != null) {
			//	1 vs 2 비교 : 1,2 는 fabric 저장 내용이 존재함으로 우선순위 비교 필요
			buff1 = loadFile(getFileName(count, 1));
			buff2 = loadFile(getFileName(count, 2));
			if (prioritySaveData(buff1, buff2) == 1) {
				buff = buff1;
			} else {
				buff = buff2;
			}
		}
		
		//	unknown 파일은 fabric 저장 내용을 뒤집어 저장하지 않고 로컬에 있는
		//	파일을 그대로 저장함으로 우선순위 체크가 필요없지만
		//	다른 파일을 로딩했을 경우 unknown 파일이 남아 있는 상태에서 세이브 된것이 로딩
		//	되는 버그가 있는것 같았음
		
		//	unknown 파일 읽음
		//	sign out 상태일 때 unknown 파일은 로컬에만 저장됨
		unknown_buff = loadFile(FILE_UNKNOWN_NAME);
		if (unknown_buff != null) {
			result = prioritySaveData(unknown_buff, buff);
		}
		
		if (result == 1) {
			ret = readData(unknown_buff);
		} else {
			ret = readData(buff);
		}
		
		return ret;
	}
	
	/// <summary>
	/// Returns 1 only when buff1 is ahead. A null or unreadable buffer compares as all zeros. On a
	/// full tie, the higher save counter wins, and equal counters give 2.
	/// </summary>
	public static int prioritySaveData (byte[] buff1, byte[] buff2) {
		long save_number1 = 0;
		long save_number2 = 0;
		
		CompairData data1 = new CompairData();
		CompairData data2 = new CompairData();

		if (buff1 != null) {
			int len1 = buff1.Length;
			
			save_number1 = getSaveNumber(buff1);
			Log.Print("buff1_savenumber = " + save_number1);
			
			SaveDataToCompairData(setUnpackage(buff1), data1);
			data1.Log();
        }
		
		if (buff2 != null) {
			int len2 = buff2.Length;
			
			save_number2 = getSaveNumber(buff2);
			Log.Print("buff2_savenumber = " + save_number2);
			
			SaveDataToCompairData(setUnpackage(buff2), data2);
			data2.Log();
		}

		int ret = data1.compare(data2);
		Log.Print("ret = " + ret);

		if (ret == 1) {
			return 1;
		} else if (ret == 2) {
			return 2;
		} else {
			if (save_number1 > save_number2) {
				return 1;
			} else {
				return 2;
			}
		}
	}
	
	/**	return false : null
	 *	return true : data
	 * @param data
	 * @return
	 */
	private static bool readData (byte[] data) {
		// setGlobalData's result is ignored, so true only means there was data, not that it
		// loaded.
		if (data == null || data.Length == 0) {
			return false;
		}
		
		//	데이터 세팅
		setGlobalData(data, data.Length);

        return true;
	}
	
	//	마지막으로 로그인한 기기의 계정ID 세이브
	public static void saveLastLoginID (string id) {
		if (id == null) {
			// A null id is stored as the unknown file name and later used as an account id.
			strLastLoginID = FILE_UNKNOWN_NAME;
		} else {
			strLastLoginID = id;
		}

		DataQueue queue = new DataQueue(100);
		queue.Add(strLastLoginID);
		SaveFile.saveFile(FILE_LOGIN_ID, queue.GetBuffer(), queue.GetOffset());
	}
	
	//	마지막으로 로그인한 기기의 계정ID 로드
	public static bool loadLastLoginID () {
		if (SaveFile.getFileSize(FILE_LOGIN_ID) > 0) {
			DataQueue queue = new DataQueue(SaveFile.loadFile(FILE_LOGIN_ID));
			
			strLastLoginID = queue.GetString();
			Log.Print("strLastLoginID = " + strLastLoginID);
			return true;
		}
		
		return false;
	}
	
	public static string getLastLoginID () {
		// Reads the file at most until a value is found. If the file is missing, it is read again
		// on each call.
		if (strLastLoginID == null) {
			loadLastLoginID ();
		}
		return strLastLoginID;
	}

	public static void SaveDataToCompairData (DataQueue queue, CompairData data) {
		// Field order must match the save format. Version 1 and above read each block in turn only
		// to reach the stage data.
		if (queue == null || queue.mBufferSize < sizeof(int)) {
			return;
		}
		Log.Print("queue.mBufferSize = "+queue.mBufferSize);

		int version = queue.GetInt();
		Log.Print("version = " + version);
		
		if (version >= 1) {
			CLong save_number = new CLong(queue);
			CLong	level_point = new CLong(queue);
			CLong death_count = new CLong(queue);
			CLong point = new CLong(queue);

			WeaponSaveData weapon_data = new WeaponSaveData();

			weapon_data.load(queue);

			CardSaveData cardSaveData = new CardSaveData();
			cardSaveData.load(queue);
			
			ItemDataUnit itemDataUnit = new ItemDataUnit();
			itemDataUnit.load(queue);
			
			MailSaveData mail_data = new MailSaveData();
			mail_data.load(queue);
			
			StageSaveData stage_data = new StageSaveData();
			stage_data.load(queue);

			data.LevelPoint = level_point.get();
			data.HaveWeaponCount = weapon_data.getHaveWeaponCount();
			data.LastOpenAreaIndex = stage_data.getLastOpenAreaIndex();
			data.LastOpenStageIndex = stage_data.getLastOpenStageIndex();
		}
	}
}

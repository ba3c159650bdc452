/*
 * Holds a reward's type and amount, both set once in the constructor; getRewardType returns the
 * same value as getType.
 */
using UnityEngine;

// リワード内容
public class PresentCardData
{
	private	int	iType;
	private	int	iCount;

	public PresentCardData( int type, int count )
	{
		iType = type;
		iCount = count;
	}

	public void release()
	{
	}

	//タイプを取得.
	public int getType() 
	{
		return iType;
	}

	//量を取得.
	public int getCount() 
	{
		return iCount;
	}

	//リワードのタイプを取得.
	public int getRewardType()
	{
		return iType;
	}
};

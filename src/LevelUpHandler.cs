/*
 * Decides what a player level unlocks and pays: empty card boxes are filled once their opening
 * level is reached, and coin, heart and bonus rewards are worked out from the level.
 */
using UnityEngine;

//レベルアップを管理するクラス
public class LevelUpHandler
{
	public void release()
	{

	}

    //指定したレベルに必要なカードボックス解放
    public void checkCardBox(int level)
    {
        // Each isOpenCardBox call fills at most one box; for level 5 this checks levels 1 to 4.
        for (int l = 1; l < level; l++)
        {
            isOpenCardBox(l);
        }
    }

    //指定したレベルで開くカードボックスを解放し、解放したかを返す
    public bool isOpenCardBox(int level)
    {
        CardSaveData cCardData = GlobalData.getCardData();

        // Boxes 1 to 4 are checked in order, and the first empty box whose opening level is at or
        // below level gets NORMAL_SLASH and a slot count of i + 1.
        for (int i = 1; i < 5; i++)
        {
            if( CardDefine.getCardSocketOpen( i ) <= level )
            {
                if( cCardData.getCardBoxID(i) == CardDefine.CARD_ID.NONE )
                {
                    cCardData.setCardBoxID(i, CardDefine.CARD_ID.NORMAL_SLASH);
                    cCardData.setBoxSlotCount(i + 1);

                    return true;
                }
            }
        }
        return false;
    }

    //レベルアップした報酬について、コインの量
    public int getRewardCoinCount(int level)
    {
        // Coins rise by 500 every ten levels: level 15 gives 1000, level 40 gives 2000, and any
        // level above 40 gives 2500.
        if (level <= 10)
        {
            return 500;
        }
        else if (level <= 20)
        {
            return 1000;
        }
        else if (level <= 30)
        {
            return 1500;
        }
        else if (level <= 40)
        {
            return 2000;
        }
        return 2500;
    }

    //レベルアップした報酬について、ハートの量
    public int getRewardHeartCount(int level)
    {
        return 5;
    }

    //レベルアップした報酬について、ボーナス
    public int getRewardBounsPercent(int level)
    {
        return level;
    }
}

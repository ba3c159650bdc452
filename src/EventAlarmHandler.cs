/*
 * Grants mail rewards at fixed hours of the day, at most once per event until its flag is reset.
 * checkEventAlarmReward compares the current hour with EVENT_HOUR, 12 and 18. When the hour
 * matches and the event's flag in the shared alarm save data is still false, it adds that event's
 * mails and sets the flag. resetRecvState clears every flag. The constructor fetches both save
 * objects, so it has to run before any other call, and release drops them.
 */
using UnityEngine;

public class EventAlarmHandler
{
	public	const int	EVENT_COUNT			= 2;
	
	public	const int	ID_EVENT1			= 0;

	public	const int	ID_EVENT2			= 1;
	
	public	static readonly int[] EVENT_HOUR	= { 12, 18 };
	
	public	static readonly int[] EVENT_MINUTE	= { 0, 0 };
	
	public	static readonly int[] EVENT_ID		= { ID_EVENT1, ID_EVENT2 };
	
	EventAlarmData	mEventAlarmData	= null;
	
	MailSaveData	mMailHandler	= null;
	
	public EventAlarmHandler()
	{
 		mEventAlarmData	= GlobalData.getEventAlarmData();

		mMailHandler	= GlobalData.getMailData();
	}
	
	public void release()
	{
		mEventAlarmData	= null;
		
		mMailHandler	= null;
	}
	
	public void checkEventAlarmReward()
	{
		int			now_hour	= Times.Now().Hour	;

		// Check
		for (int i=0; i<EVENT_COUNT; ++i)
		{
			// The hour alone is compared, so a check at 12:00 or at 12:59 both match; the flag is
			// what keeps repeated checks in that hour from mailing again.
			if(now_hour == EVENT_HOUR[i] && mEventAlarmData.getRecvState(EVENT_ID[i]) == false)
			{
				// 메일 보상
				setEventAlarmReward(EVENT_ID[i]);
				
				// 보낸걸로 체크
				mEventAlarmData.setRecvState(EVENT_ID[i], true);	
			}
		}
	}
	
	public void setEventAlarmReward(int event_id)
	{
		switch(event_id)
		{
			case ID_EVENT1:
				// The last argument works out to 2 * 24 * 3600 * 1000 = 172,800,000, which is 48
				// hours in milliseconds and fits within int range.
				mMailHandler.add(3, 3000, 9, 2 * 24 * 3600 * 1000);	// 2개 합산 수령 기한 48시간
				mMailHandler.add(17, 1, 9, 2 * 24 * 3600 * 1000);
				break;
			case ID_EVENT2:
				mMailHandler.add(3, 3000, 9, 2 * 24 * 3600 * 1000);	// 2개 합산 수령 기한 48시간
				mMailHandler.add(17, 1, 9, 2 * 24 * 3600 * 1000);
				break;
		}
	}
	
	public void resetRecvState()
	{
		for (int i=0; i<EVENT_COUNT; ++i)
		{
			// The loop index is passed as the event id, which matches EVENT_ID because ID_EVENT1
			// and ID_EVENT2 are 0 and 1.
			mEventAlarmData.setRecvState(i, false);
		}
	}
}

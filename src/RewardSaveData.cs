/*
 * Applies a reward to the player's global state. saveReward switches on a numeric reward type and
 * passes the count to the matching GlobalData counter, item slot, boss handler or membership
 * setter. Card rewards either add experience to an owned card or create a new one. The
 * two-argument overload passes a default card id and zero levels, so it only suits types whose
 * branch ignores the card arguments. A type with no case does nothing.
 */
using UnityEngine;

public class RewardSaveData
{
    /// <summary>
    /// 보상 저장
    /// </summary>
    /// <param name="reward_type"></param>
    /// <param name="reward_count"></param>
    public static void saveReward(int reward_type, int reward_count)
    { saveReward(reward_type, reward_count, default(CardDefine.CARD_ID), 0, 0); }

    /// <summary>
    /// 보상 저장
    /// </summary>
    /// <param name="reward_type"></param>
    /// <param name="reward_count"></param>
    public static void saveReward(int reward_type, int reward_count, CardDefine.CARD_ID card_type, int card_class_level, int card_level)
    {


        // 보상 타입 별로 처리
        switch (reward_type)
        {
            // Types 2 and 3 pass the count unchanged to GlobalData's diamond and coin calculators.
            case 2:
                {
                    GlobalData.calDiamondCount(reward_count);
                }
                break;
            case 3:
                {
                    GlobalData.calCoinCount(reward_count);
                }
                break;

            // Types 11 to 16 each add the count to one slot of the shared ItemDataUnit. The type
            // numbers do not follow the slot names in order (16 maps to CHAP_3, 12 to CHAP_5), so
            // check this table before adding a type.
            case 16:
                {
                    ItemDataUnit item = GlobalData.getItemData();
                    item.plusItemValue(ItemDefine.eITEM_INDEX.CHAP_3, reward_count);
                }
                break;

            case 11:
                {
                    ItemDataUnit item = GlobalData.getItemData();
                    item.plusItemValue(ItemDefine.eITEM_INDEX.CHAP_1, reward_count);
                }
                break;

            case 12:
                {
                    ItemDataUnit item = GlobalData.getItemData();
                    item.plusItemValue(ItemDefine.eITEM_INDEX.CHAP_5, reward_count);
                }
                break;

            case 13:
                {
                    ItemDataUnit item = GlobalData.getItemData();
                    item.plusItemValue(ItemDefine.eITEM_INDEX.CHAP_2, reward_count);
                }
                break;

            case 14:
                {
                    ItemDataUnit item = GlobalData.getItemData();
                    item.plusItemValue(ItemDefine.eITEM_INDEX.CHAP_6, reward_count);
                }
                break;

            case 15:
                {
                    ItemDataUnit item = GlobalData.getItemData();
                    item.plusItemValue(ItemDefine.eITEM_INDEX.CHAP_4, reward_count);
                }
                break;

            // Types 17 to 20 pass the count to the ticket, premium ticket, boss and auto-play
            // counters.
            case 17:
                {
                    GlobalData.addCardTicketCount(reward_count);
                }
                break;

            case 18:
                {
                    GlobalData.addCardPremiumTicketCount(reward_count);
                }
                break;

            case 19:
                {
                    GlobalData.getBossHandler().addBossCount(reward_count);
                }
                break;
            case 20:
                {
                    GlobalData.calAutoPlayCount(reward_count);
                }
                break;


            // All four membership types share one path with Index fixed at 0. The expiry is
            // today's year, month and day at hour 24, plus getSpecialDay days at 86,400,000 ms
            // each; for example, 30 days adds 2,592,000,000 ms. The purchase count then rises and
            // the entry's diamond bonus is added.
            case 21:
            case 22:
            case 23:
            case 24:
                {
                    int Index = 0;
                    GlobalData.setMembershipIndex(Index);
                    int times = ChargeData.getSpecialDay(Index);
                    GlobalData.setMembershipExpiredDate(StaticTimes.getMiliTime(StaticTimes.getYear(Times.getNowTime()), StaticTimes.getMonth(Times.getNowTime()), StaticTimes.getDay(Times.getNowTime()), 24, 0, 0) + times * 86400000L);
                    GlobalData.setMembershipIndex(Index);
                    GlobalData.addBuyMembershipCount();
                    GlobalData.calDiamondCount(ChargeData.getSpecialDiamond(Index));
                }
                break;
            // If a card with this id is owned, experience matching the given class level and level
            // goes to an upgradable copy, or a mail is queued when none is found. If the card is
            // not owned, a new card at those levels is created and added.
            case 101:
                {
                    CardSaveData cardData = GlobalData.getCardData();
                    if (cardData.hasCardDataByCardID(card_type))
                    {
                        CardDataUnit _card_data = cardData.getAbleUpgradeCardData(card_type);
                        if (_card_data != null)
                        {
                            _card_data.addExp( CardLevelData.GetTotalExp(card_class_level, card_level)  );
                        }
                        else
                        {
                            GlobalData.getMailData().add(MailData.MAIL_STORAGE.MISSILE, 1000, 11, 172800000L);
                        }
                    }
                    else
                    {
                        CardDataUnit _card_data = MakeCardData.make(card_type, card_class_level, card_level);
                        cardData.add(_card_data);

                        // The first time a card id is opened, it is flagged for notification and
                        // the GET_CARD mission record rises by 1.
                        if (cardData.isOpenedCard(card_type) == false)
                        {
                            //개방한 카드 알림 설정
                            cardData.setOpendCardCard(card_type);

                            GlobalData.getMissionHandler().addRecordCount(MissionDefine.MISSION_RECODE_CODE.GET_CARD, 1, true);
                        }
                    }
                }
                break;
        }
    }
}

/*
 * Turns numeric file and line ids into menu text. Each lookup builds a Resources path from a
 * folder chosen by the file id and a file chosen by the language id, loads that file as a
 * TextAsset, splits it into lines and picks one line by index. loadText also turns '@' and "<br>"
 * into newlines and applies StaticTools.replaceColor, while loadSourceText returns the raw line.
 * The get... helpers pick a file and a line for a game value and fill that line's placeholders,
 * which come either in printf style (%s, %d) or as the tokens *00 to *03. Many helpers pass the
 * file-id constants as plain line numbers.
 */
using UnityEngine;

public class MenuString
{
    //파일별 ID
    public const int PRICE = 1;
    public const int CARD = 2;
    public const int WEAPON = 3;
    public const int ITEM =  4;
    public const int PRESENT = 5;
    public const int DIALOG =  6;
    public const int STAGE = 7;
    public const int GAME = 8;
    public const int RANKING = 9;
    public const int MISSION = 10;
    public const int MAIL = 11;
    public const int GACHA = 12;
    public const int BOSS = 14;
    public const int SPECIAL = 15;
    public const int CARDWINDOW = 16;
    public const int REWARD = 17;
    public const int ATTENDANCE = 19;
    public const int OPTION = 20;
    public const int BONUS = 21;
    public const int TUTORIAL = 22;
    public const int IOS = 23;
    public const int NOTIFICATION = 24;

    // File ids under the names some windows use: the reward list's mission row is line 0 of the reward file
    // (the mission file's lines are the missions themselves).
    public static class FILE_KEY
    {
        public const int MENUSTRING_POPUPWINDOW_KEY = DIALOG;
        public const int MENUSTRING_MISSION_KEY = REWARD;
    }

    // Line 0 of the dialog file is the 2001 error text (the packets load it with loadText(6, 0)).
    public enum eINDEX { TEXT_ERR_CODE_2001 = 0 }
    public enum eID { ERR = DIALOG }
    /// <summary>
    /// Takes the line first and the file second, which is the reverse of the int overloads, and
    /// passes them on in file, line order.
    /// </summary>
    public static string loadText(eINDEX index, eID file_id)
    {
        return loadText((int)file_id, (int)index);
    }

    // Lines of the option file (20) for the velrovo door reward, after the door label (9).
    public enum OPTION_INDEX20 { GET_DIAMOND_SUCCESS = 10, GET_DIAMOND_FAIL = 11 }

    //default 값 = 글로벌의 현재 언어
    public static string loadText(int file_id, int index)
    {
        // Reads the language from GlobalData's option data on every call, so the text follows a
        // language change without any caching.
        return loadText(file_id, GlobalData.getOptionData().getLanguage(), index);
    }

    //언어별로
    public static string loadText(int file_id, int language_id, int index)
    {
        // The asset is loaded again on each call. A missing or empty file gives null instead of an
        // exception, but the index goes straight into the split lines, so it must be below the
        // file's line count.
        TextAsset asset = Resources.Load(getFilePath(file_id, language_id), typeof(TextAsset)) as TextAsset;

        if (asset != null && asset.text != null && !asset.text.Equals(""))
        {
            string src = Tools.String.GetStringLines(asset.text)[index];
            return replaceText(src);
        }
        return null;
    }

    public static string replaceText(string src)
    {
        // Both '@' and "<br>" become newlines before color markup is handled, so a line passed
        // through here cannot show a literal '@'.
        return StaticTools.replaceColor(src.Replace('@', '\n').Replace("<br>", "\n"));
    }

    public static string loadSourceText(int file_id, int language_id, int index)
    {
        // Unlike loadText, this has no null or empty check, and it does not convert '@', "<br>" or
        // color markup.
        TextAsset asset = Resources.Load(getFilePath(file_id, language_id), typeof(TextAsset)) as TextAsset;
        return Tools.String.GetStringLines(asset.text)[index];
    }

    public static string loadSourceText(int file_id, int index)
    {
        return loadSourceText(file_id, GlobalData.getOptionData().getLanguage(), index);
    }

    /// <summary>
    /// Puts a one-character marker, chosen by asset type, in front of the count: 2 gives '^', 3
    /// '~', 17 '$', 18 '%', 19 '@' and 20 '#'. Any other type leaves the marker null, which
    /// string.Format prints as empty, so type 10 with 5 gives " x " followed by the formatted 5.
    /// </summary>
    public static string getAssetString(int asset_type, int asset_count)
    {
        string add_icon = null;
        if (asset_type == 2) {
            add_icon = "^";
        } else if (asset_type == 3) {
            add_icon = "~";
        }
        else if (asset_type == 19) {
            add_icon = "@";
        }
        else if (asset_type == 20) {
            add_icon = "#";
        }
        else if (asset_type == 17) {
            add_icon = "$";
        }
        else if (asset_type == 18) {
            add_icon = "%";
        }
        return string.Format("{0} x {1}", add_icon, StaticTools.getNumberCommaString(asset_count));
    }

    /// <summary>
    /// Maps the file id to a folder under Resources and appends the language file name, so file 6
    /// with language 3 gives "Text/Dialog/02_ja". An unlisted id such as 13 leaves str_path null,
    /// and null + string yields just the file name, so Resources.Load then looks for "02_ja" at the
    /// root.
    /// </summary>
    private static string getFilePath(int file_id, int language_id)
    {
        string str_path = null;
        switch (file_id)
        {
            case PRICE:
                str_path = "Text/Price/";
                break;
            case CARD:
                str_path = "Text/Card/";
                break;
            case WEAPON:
                str_path = "Text/Weapon/";
                break;
            case ITEM:
                str_path = "Text/Item/";
                break;
            case PRESENT:
                str_path = "Text/Present/";
                break;
            case DIALOG:
                str_path = "Text/Dialog/";
                break;
            case STAGE:
                str_path = "Text/Stage/";
                break;
            case GAME:
                str_path = "Text/Game/";
                break;
            case RANKING:
                str_path = "Text/Ranking/";
                break;
            case MISSION:
                str_path = "Text/Mission/";
                break;
            case MAIL:
                str_path = "Text/Mail/";
                break;
            case GACHA:
                str_path = "Text/Gacha/";
                break;
            case BOSS:
                str_path = "Text/Boss/";
                break;
            case SPECIAL:
                str_path = "Text/Special/";
                break;
            case CARDWINDOW:
                str_path = "Text/CardWindow/";
                break;
            case REWARD:
                str_path = "Text/Reward/";
                break;
            case ATTENDANCE:
                str_path = "Text/Attendance/";
                break;
            case OPTION:
                str_path = "Text/Option/";
                break;
            case BONUS:
                str_path = "Text/Bonus/";
                break;
            case TUTORIAL:
                str_path = "Text/Tutorial/";
                break;
            case IOS:
                str_path = "Text/iOS/";
                break;
            case NOTIFICATION:
                str_path = "Text/Notification/";
                break;

        }
        str_path = str_path + getLanuageFileName(language_id);

        return str_path;
    }

    /// <summary>
    /// Language ids 1 to 16 map to numbered files, but ids 6 and 7 do not follow the prefix order:
    /// 6 is 06_pt_br and 7 is 05_id. Any other id, including 0, falls back to English.
    /// </summary>
    private static string getLanuageFileName(int language_id)
    {
        switch (language_id)
        {
            case 1: return "00_kr";
            case 2: return "01_en";
            case 3: return "02_ja";
            case 4: return "03_cn_hant";
            case 5: return "04_es";
            case 7: return "05_id";
            case 6: return "06_pt_br";
            case 8: return "07_zh_hans";
            case 9: return "08_it";
            case 10: return "09_fr";
            case 11: return "10_de";
            case 12: return "11_th";
            case 13: return "12_tr";
            case 14: return "13_vi";
            case 15: return "14_hi";
            case 16: return "15_ru";
            default: return "01_en";
        }
    }

    public static string getChargeTypeString(int type)
    {
        //소모 타입
        switch (type)
        {
            case 1: return loadText(PRICE, 0);
            case 21: return loadText(PRICE, MAIL);
            case 2: return loadText(PRICE, 1);
            case 3: return loadText(PRICE, 2);
        }
        return null;
    }

    public static string getAssetTypeName(int reward_type)
    {
        switch (reward_type)
        {
            case 2: return loadText(PRICE, 1);
            case 3: return loadText(PRICE, 2);
            case 10: return loadText(PRICE, ITEM);
            case 17: return loadText(PRICE, 13);
            case 18: return loadText(PRICE, BONUS);
            case 19: return loadText(PRICE, SPECIAL);
            case 20: return loadText(PRICE, BOSS);
            case 21: return loadText(PRICE, CARDWINDOW);
            case 22: return loadText(PRICE, REWARD);
            case 23: return loadText(PRICE, 18);
            case 24: return loadText(PRICE, ATTENDANCE);
            case 101: return loadText(PRICE, OPTION);
            case 16: return loadText(ITEM, 5);
            case 11: return loadText(ITEM, 3);
            case 12: return loadText(ITEM, 7);
            case 13: return loadText(ITEM, 4);
            case 14: return loadText(ITEM, 8);
            case 15: return loadText(ITEM, 6);
            default: return null;
        }
    }

    /// <summary>
    /// Fixed English labels that do not depend on the language setting; type 52 appears only here.
    /// </summary>
    public static string getAssetTypeNameEnglish(int reward_type)
    {
        switch (reward_type)
        {
            case 2: return "DIAMOND";
            case 3: return "COIN";
            case 13: return "BULLET TIME";
            case 11: return "GRENADE";
            case 16: return "MAGAZINE";
            case 19: return "BOSS TICKET";
            case 17: return "TICKET";
            case 52: return "BULLET";
            case 18: return "PREMIUM TICKET";
            default: return null;
        }
    }

    public static string getPriceString(int price_type, int price)
    {
        switch (price_type)
        {
            case 1: return string.Format(loadText(PRICE, 9).Replace("%s","{0}"), StaticTools.getNumberCommaString(price));
            case 2:
            case 3: return string.Format(loadText(MAIL, OPTION).Replace("%s", "{0}").Replace("%d","{1}"), getChargeTypeString(price_type), StaticTools.getNumberCommaString(price));
        }
        return null;
    }

    public static string getCardBoxOpenString(int index)
    {
        return string.Format(loadText(CARDWINDOW, 0), CardDefine.getCardSocketOpen(index));
    }

    public static string getString(int point)
    {
        return string.Format("{0}", point);
    }

    public static string getWeaponText(int index)
    {
        switch (index)
        {
            case 0: return loadText(WEAPON, 8);
            case 1: return loadText(WEAPON, 9);
            case 2: return loadText(WEAPON, MISSION);
            case 3: return loadText(WEAPON, MAIL);
            case 4: return loadText(WEAPON, GACHA);
        }
        return null;
    }

    public static string getModeString(int mode_index)
    {
        switch (mode_index)
        {
            case 0: return loadText(STAGE, 0);
            case 1: return loadText(STAGE, 1);
            case 2: return loadText(STAGE, 2);
        }
        return null;
    }

    public static string getGameTypeString(GameDefine.GAMETYPE type)
    {
        switch (type)
        {
            case GameDefine.GAMETYPE.STAGE: return loadText(GAME, 0);
            case GameDefine.GAMETYPE.SURVIVAL: return loadText(GAME, 1);
        }
        return null;
    }

    /// <summary>
    /// Builds a weapon's unlock condition from one of several weapon-file lines. For printf-style
    /// lines, "(%d/%d)" is rewritten to "({1}/{2})" first, so the later general "%d" to "{0}" pass
    /// only reaches the goal. With total 30 and count 12, "Clear %d (%d/%d)" becomes "Clear 30
    /// (12/30)". Token lines get a class or mode name in *00 and then total, count and total in *01
    /// to *03. Weapons not listed return null.
    /// </summary>
    public static string getUnlockString(PrefabManager.WEAPON weapon_id, int count, int total)
    {
        string unlock = null;
        switch (weapon_id)
        {
            case PrefabManager.WEAPON.M134:
            case PrefabManager.WEAPON.M4_SUPER_90:
            case PrefabManager.WEAPON.UZI:
            case PrefabManager.WEAPON.IZH_43:
            case PrefabManager.WEAPON.GLOCK18:
                unlock = loadText(WEAPON, 0);
                unlock = unlock.Replace("(%d/%d)", "({1}/{2})");
                unlock = unlock.Replace("%d", "{0}");
                unlock = string.Format(unlock, total, count, total);
                break;
            case PrefabManager.WEAPON.M16:
            case PrefabManager.WEAPON.RPG_7:
            case PrefabManager.WEAPON.REVOLVER:
                unlock = loadText(WEAPON, 1);
                unlock = unlock.Replace("(%d/%d)", "({1}/{2})");
                unlock = unlock.Replace("%d", "{0}");
                unlock = string.Format(unlock, total, count, total);
                break;
            case PrefabManager.WEAPON.MP_5:
                unlock = loadText(WEAPON, 2);
                unlock = unlock.Replace("(%d/%d)", "({1}/{2})");
                unlock = unlock.Replace("%d", "{0}");
                unlock = string.Format(unlock, total,count,total);
                break;
            case PrefabManager.WEAPON.P90:
                unlock = loadText(WEAPON, ATTENDANCE);
                unlock = unlock.Replace("*00", CardDefine.getClassLevelString(2));
                unlock = unlock.Replace("*01",total.ToString());
                unlock = unlock.Replace("*02", count.ToString());
                unlock = unlock.Replace("*03", total.ToString());
                break;
            case PrefabManager.WEAPON.G36K:
                unlock = loadText(WEAPON, ATTENDANCE);
                unlock = unlock.Replace("*00", CardDefine.getClassLevelString(3));
                unlock = unlock.Replace("*01", total.ToString());
                unlock = unlock.Replace("*02", count.ToString());
                unlock = unlock.Replace("*03", total.ToString());
                break;
            case PrefabManager.WEAPON.SAWED_OFF_SHOTGUN:
            case PrefabManager.WEAPON.SPAS_12:
                unlock = loadText(WEAPON, 3);
                unlock = unlock.Replace("*00", getGameTypeString(GameDefine.GAMETYPE.STAGE));
                unlock = unlock.Replace("*01", total.ToString());
                unlock = unlock.Replace("*02", count.ToString());
                unlock = unlock.Replace("*03", total.ToString());
                break;
            case PrefabManager.WEAPON.AK47:
            case PrefabManager.WEAPON.SCAR_L:
            case PrefabManager.WEAPON.UMP45:
                unlock = loadText(WEAPON, 5);
                unlock = unlock.Replace("*00", getGameTypeString(GameDefine.GAMETYPE.SURVIVAL));
                // Only the survival-mode weapons group their numbers through
                // StaticTools.getNumberCommaString; the other token lines use plain ToString.
                unlock = unlock.Replace("*01", StaticTools.getNumberCommaString(total));
                unlock = unlock.Replace("*02", StaticTools.getNumberCommaString(count));
                unlock = unlock.Replace("*03", StaticTools.getNumberCommaString(total));
                break;
            case PrefabManager.WEAPON.FAMAS_F1:
            case PrefabManager.WEAPON.KSG_15:
                unlock = loadText(WEAPON, 7);
                unlock = unlock.Replace("(%d/%d)", "({1}/{2})");
                unlock = unlock.Replace("%d", "{0}");
                unlock = string.Format(unlock, total, count, total);
                break;
        }
        return unlock;
    }

    public static string getItemName(int item_id, int level)
    {
        switch(item_id)
        {
            case 1: return string.Format(loadText(ITEM, 0), level);
            case 2: return string.Format(loadText(ITEM, 1), level);
            case 3: return string.Format(loadText(ITEM, 2), level);
            case 4: return loadText(ITEM, 3);
            case 5: return loadText(ITEM, 4);
            case 6: return loadText(ITEM, 5);
            case 7: return loadText(ITEM, 6);
            case 8: return loadText(ITEM, 7);
            case 9: return loadText(ITEM, 8);
        }
        return null;
    }

    public static string getExplain1(int item_id)
    {
        switch (item_id)
        {
            case 1: return loadText(ITEM, 9);
            case 2: return loadText(ITEM, MAIL);
            case 3: return loadText(ITEM, 13);
            case 4: return loadText(ITEM, SPECIAL);
            case 5: return loadText(ITEM, REWARD);
            case 6: return loadText(ITEM, ATTENDANCE);
            case 7: return loadText(ITEM, BONUS);
            case 8: return loadText(ITEM, IOS);
            case 9: return loadText(ITEM, 25);
        }
        return null;
    }

    public static string getExplain2(int item_id)
    {
        ItemDataUnit mItemData = GlobalData.getItemData();
        int item_count = 0;
        switch (item_id)
        {
            case 1:
                string str1 = loadText(ITEM, MISSION);
                // Item 1's held amount is shown ten times over, so a stored 3 prints as 30; items
                // 2 and 3 show the stored amount as it is.
                item_count = mItemData.get(item_id) * 10;
                return str1.Replace("*00", item_count.ToString());
            case 2:
                string str2 = loadText(ITEM, GACHA);
                item_count = mItemData.get(item_id);
                return str2.Replace("*00", item_count.ToString());
            case 3:
                string str3 = loadText(ITEM, BOSS);
                item_count = mItemData.get(item_id);
                return str3.Replace("*00", item_count.ToString());
            case 4: return loadText(ITEM, CARDWINDOW);
            case 5: return loadText(ITEM, 18);
            case 6: return loadText(ITEM, OPTION);
            case 7: return loadText(ITEM, TUTORIAL);
            case 8: return loadText(ITEM, NOTIFICATION);
            case 9: return loadText(ITEM, 26);
        }
        return null;
    }

    /// <summary>
    /// Returns a fixed 4 rather than counting the lines in the present file.
    /// </summary>
    public static int getPresentPointConditionCount()
    {
        return 4;
    }

    public static string getPresentPointCondition(int index)
    {
        return loadText(PRESENT, index);
    }

    public static string getCardText(CardDefine.CARD_ID card_type, int class_level, int level)
    {
        int line = 0;
        if (card_type == CardDefine.CARD_ID.ATTENDANCE_COIN) line = 0;
        else line = ((int)card_type) - 1 + 1;

        switch (card_type)
        {
            case CardDefine.CARD_ID.ATTENDANCE_COIN:
            case CardDefine.CARD_ID.ATTENDANCE_DIAMOND:
            
            case CardDefine.CARD_ID.ATTENDACE_ITEM_GRENADE:
            case CardDefine.CARD_ID.ATTENDACE_ITEM_BULLETTIME:
            case CardDefine.CARD_ID.ATTENDACE_ITEM_CRITICAL:
            case CardDefine.CARD_ID.ATTENDACE_ITEM_EXP:
            case CardDefine.CARD_ID.ATTENDACE_ITEM_SHIELD:

                // Attendance reward cards fill %d with the reward count from CardDefine. The
                // chained Replace calls rewrite "Hand gun", "handgun" and "Handgun" to Pistol, and
                // "Machine gun" to Assault rifle, in whatever line was loaded.
                return string.Format(loadText(CARD, line).Replace("%d", "{0}").Replace("Hand gun", "Pistol").Replace("handgun","Pistol").Replace("Handgun","Pistol")
                    .Replace("Machine gun", "Assault rifle").Replace("machine gun", "Assault rifle")
                    , CardDefine.getRewardCount(card_type, class_level, level));
            default:
                // Other cards show a probability with two decimals. The replaced token "%.2f%"
                // includes one trailing percent sign, so "%.2f%%" becomes "{0:F2}%" and 12.5
                // prints as "12.50%".
                return string.Format(loadText(CARD, line).Replace("%.2f%", "{0:F2}")
                    .Replace("Hand gun", "Pistol").Replace("handgun", "Pistol").Replace("Handgun", "Pistol")
                    .Replace("Machine gun", "Assault rifle").Replace("machine gun", "Assault rifle")
                    , CardDefine.getProbability(card_type, class_level, level));
        }
    }

    public static string getWeaponNickNameString(PrefabManager.WEAPON weapon_id)
    {
        switch (weapon_id)
        {
            case PrefabManager.WEAPON.K_9: return loadText(WEAPON, OPTION);
            case PrefabManager.WEAPON.COLT1911: return loadText(WEAPON, BONUS);
            case PrefabManager.WEAPON.IZH_43: return loadText(WEAPON, TUTORIAL);
            case PrefabManager.WEAPON.GLOCK18: return loadText(WEAPON, IOS);
            case PrefabManager.WEAPON.UZI: return loadText(WEAPON, NOTIFICATION);
            case PrefabManager.WEAPON.FAMAS_F1: return loadText(WEAPON, 25);
            case PrefabManager.WEAPON.MP_5: return loadText(WEAPON, 26);
            case PrefabManager.WEAPON.KSG_15: return loadText(WEAPON, 27);
            case PrefabManager.WEAPON.SCAR_L: return loadText(WEAPON, 28);
            case PrefabManager.WEAPON.REVOLVER: return loadText(WEAPON, 29);
            case PrefabManager.WEAPON.UMP45: return loadText(WEAPON, 30);
            case PrefabManager.WEAPON.SPAS_12: return loadText(WEAPON, 31);
            case PrefabManager.WEAPON.M16: return loadText(WEAPON, 32);
            case PrefabManager.WEAPON.P90: return loadText(WEAPON, 33);
            case PrefabManager.WEAPON.SAWED_OFF_SHOTGUN: return loadText(WEAPON, 34);
            case PrefabManager.WEAPON.M4_SUPER_90: return loadText(WEAPON, 35);
            case PrefabManager.WEAPON.AK47: return loadText(WEAPON, 36);
            case PrefabManager.WEAPON.G36K:return loadText(WEAPON, 37);
            case PrefabManager.WEAPON.RPG_7: return loadText(WEAPON, 38);
            case PrefabManager.WEAPON.M134: return loadText(WEAPON, 39);
        }
        return null;
    }

    public static string getMissionText(int mission_id, int goal_count)
    {
        int line = 0;
        switch(mission_id)
        {
            case 1: line = 0; break;
            case 2: line = 1; break;
            case 3: line = 2; break;
            case 4: line = 3; break;
            case 5: line = 4; break;
            case 6: line = 5; break;
            case 7: line = 6; break;
            case 8: line = 7; break;
            case 9: line = 8; break;
            case 10: line = 9; break;
            case 11: line = MISSION; break;

            case 12: line = MAIL; break;
            case 13: line = GACHA; break;
            case 14: line = 13; break;
            case 15: line = BOSS; break;
            case 16: line = SPECIAL; break;
            case 17: line = CARDWINDOW; break;
            case 19: line = 18; break;
            case 20: line = ATTENDANCE; break;
            case 21: line = OPTION; break;
            case 22: line = BONUS; break;

            case 23: line = TUTORIAL; break;
            case 24: line = IOS; break;
            case 25: line = NOTIFICATION; break;
            case 26: line = 25; break;
            case 27: line = 26; break;
            case 28: line = 27; break;
            case 29: line = 29; break;
        }

        return string.Format(loadText(MISSION, line).Replace("%s", "{0}"), StaticTools.getNumberCommaString(goal_count));
    }


}

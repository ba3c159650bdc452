using System.Linq;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// options: music, sound effects, push, control, language (kept on Back); the character page
// and the ranking window
public class OptionJobTests
{
	static OptionDataUnit Options()
	{
		return GlobalData.getOptionData().getOptionData();
	}

	static AudioSource MenuMusic()
	{
		return GameObject.Find("MENU_BGM").GetComponent<AudioSource>();
	}

	// the reminders scheduled when the game loses focus
	static int RemindersOnLeaving()
	{
		Engine.ApplicationFocus(false);
		return NotificationManager.Scheduled.Count;
	}

	// music, sound effects and push turned off and the control moved, kept on a new start;
	// music and push back on
	[Fact]
	public void OptionsSwitchedOffAndTheControlMovedAreKeptAndSwitchBackOn()
	{
		string save = Game.StartAfterTutorial();
		Assert.True(MenuMusic().isPlaying);
		Assert.Equal(2, RemindersOnLeaving());
		Engine.ApplicationFocus(true);
		Game.Command("call TopMenuMgr onOptionButtonClick");

		Game.Command("call OptionWindowMgr OnMusicOffButtonClick");
		Assert.False(Options().isMusicOn());
		Assert.False(MenuMusic().isPlaying);
		Game.Command("call OptionWindowMgr OnSoundFxOffButtonClick");
		Assert.False(Options().isSoundFxOn());
		Game.Command("call OptionWindowMgr OnPushOffButtonClick");
		Assert.False(Options().isPushOn());
		OptionWindowMgr window = Game.Find<OptionWindowMgr>();
		Slider control = MainHandlerMgr.GetTransformInChildren(window.gameObject, "ControlSlider").GetComponent<Slider>();
		control.value = 0;
		window.OnControlValueChnaged(control);
		Assert.Equal(0, Options().getControl());
		Game.Command("call OptionWindowMgr onBackButtonClick");
		Assert.Null(Game.Find<OptionWindowMgr>());

		Game.Start(save);
		Assert.False(Options().isMusicOn());
		Assert.False(MenuMusic().isPlaying);
		Assert.False(Options().isSoundFxOn());
		Assert.False(Options().isPushOn());
		Assert.Equal(0, Options().getControl());
		Assert.Equal(0, RemindersOnLeaving());
		Engine.ApplicationFocus(true);

		Game.Command("call TopMenuMgr onOptionButtonClick");
		Game.Command("call OptionWindowMgr OnMusicOnButtonClick");
		Assert.True(MenuMusic().isPlaying);
		Game.Command("call OptionWindowMgr OnPushOnButtonClick");
		Game.Command("call OptionWindowMgr onBackButtonClick");
		Assert.True(Options().isMusicOn());
		Assert.Equal(2, RemindersOnLeaving());
	}

	// the language window (its button is hidden by OptionWindowMgr.Start; its public handler is
	// what the button calls): two languages picked in turn, the last kept on a new start
	[Fact]
	public void TwoLanguagesPickedInTurnAndTheLastIsKept()
	{
		string save = Game.StartAfterTutorial();
		Game.Command("call TopMenuMgr onOptionButtonClick");
		Game.Command("call OptionWindowMgr OnLanguageButtonClick");
		Assert.Null(Game.Find<OptionWindowMgr>());

		Game.Command("call LanguageWindowMgr OnJapanButtonClick");
		Assert.Equal(3, GlobalData.getOptionData().getLanguage());
		Game.Command("call LanguageWindowMgr OnDeutschButtonClick");
		Assert.Equal(11, GlobalData.getOptionData().getLanguage());
		Game.Command("call LanguageWindowMgr OnCloseButtonClick");
		Assert.Null(Game.Find<LanguageWindowMgr>());
		Game.Command("call OptionWindowMgr onBackButtonClick");

		Game.Start(save);
		Assert.Equal(11, GlobalData.getOptionData().getLanguage());
	}

	// the character page lists the first character by its name; its back button returns to the
	// main menu
	[Fact]
	public void TheCharacterPageListsTheCharactersAndGoesBack()
	{
		Game.StartAfterTutorial();
		Game.Command("call MainMenuMgr onCharacterButtonClick");
		CharacterMgr page = Game.Find<CharacterMgr>();
		Assert.NotNull(page);
		CharacterCellMgr cell = Game.Find<CharacterCellMgr>();
		Assert.Equal(GlobalData.getCharacterData().getCharacterDataOrder(0).getName(),
			MainHandlerMgr.GetTransformInChildren(cell.gameObject, "nameLabel").GetComponent<Text>().text);

		MainHandlerMgr.GetTransformInChildren(page.gameObject, "BackButton").GetComponent<Button>().onClick.Invoke();
		Engine.Frame();
		Assert.Null(Game.Find<CharacterMgr>());
		Assert.NotNull(Game.Find<MainMenuMgr>());
	}

	// the ranking window (no caller in the code; MainHandlerMgr's public maker) with its stage
	// rows, the survival tab, and its back button
	[Fact]
	public void TheRankingWindowShowsItsRowsAndCloses()
	{
		Game.StartAfterTutorial();
		Game.Command("call MainHandlerMgr makeRankingWindow");
		RankingWindowMgr window = Game.Find<RankingWindowMgr>();
		Assert.NotNull(window);
		Assert.NotNull(Game.Find<RankingCellMgr>());

		MainHandlerMgr.GetTransformInChildren(window.gameObject, "SurvivalTab").GetComponent<Toggle>().isOn = true;
		Engine.Frame();
		Assert.NotNull(Game.Find<RankingCellMgr>());

		MainHandlerMgr.GetTransformInChildren(window.gameObject, "BackButton").GetComponent<Button>().onClick.Invoke();
		Engine.Frame();
		Assert.Null(Game.Find<RankingWindowMgr>());
	}
}

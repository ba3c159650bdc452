using Xunit;

// firing in a stage match, through GameProcess's and Player's own handlers: a shot spends a bullet of the
// magazine, a reload refills it from the reserve, a shot in bullet time spends none, a change equips the
// next carried weapon
public class WeaponFireTests
{
	[Fact]
	public void AShotSpendsABulletAReloadRefillsAndAChangeEquipsTheNextWeapon()
	{
		Game.StartAfterTutorial();
		Game.Command("call MainMenuMgr onStageButtonClick");
		Game.Command("call ItemMgr onBuyButtonClick " + ItemDefine.ID.BULLET);	// bullet time, for coins
		Player player = MatchTests.StartFirstStage().GetPlayerScript();
		Assert.True(Game.RunUntil(player.IsControlable));
		WeaponData weapon = player.GetEquipedWeaponData();
		int magazine = weapon.mStat_Magazine, left = weapon.mLeftBullet;
		Assert.Equal(magazine, weapon.mBullet);

		Assert.Equal("True", Game.Command("call Player Shoot NORMAL").Trim());
		Assert.Equal(magazine - 1, weapon.mBullet);
		Game.Command("call GameProcess OnWeaponReload");
		Assert.True(Game.RunUntil(() => player.GetMotion() == Character.MOTION.MOTION_NORMAL));
		Assert.Equal(magazine, weapon.mBullet);
		Assert.Equal(left - 1, weapon.mLeftBullet);

		Game.Command("call GameProcess OnBulletTime");
		Assert.True(player.IsBulletTime());
		Assert.Equal("True", Game.Command("call Player Shoot NORMAL").Trim());
		Assert.Equal(magazine, weapon.mBullet);

		Game.Command("call GameProcess OnWeaponChange");
		Assert.NotEqual(weapon.mWeaponIdx, player.GetEquipedWeaponData().mWeaponIdx);
	}
}

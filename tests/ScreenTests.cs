/*
 * xUnit tests that build the achievement and shop screens with Program's builders, advance frames
 * through Host.Run, and check labels, sprites, button states and MotoState. The constructor runs
 * before each test and resets the scene, Host's started set and its waiting coroutines, and every
 * static field the scripts read, since those keep their values from one test to the next. Parallel
 * runs are turned off for the assembly because all tests share these statics and the console. Time
 * moves only when a test calls Host.Run, so an assertion placed between two Run calls sees a
 * coroutine at that exact point.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Program;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The screens are built as the start builds them. The scripts keep their state in static fields,
// so each test starts from a new scene and a new player.
public class ScreenTests {
	public ScreenTests() {
		// Clearing the scene first also drops old objects that GameObject.Find would otherwise
		// return ahead of the new ones with the same name.
		Host.Clear();
		MotoState.distance = 0f;
		MotoState.kill = 0;
		MotoState.nitro = 0;
		MotoState.coin = 0;
		// The arrays are replaced rather than reset in place, because tests write single entries
		// such as buyMoto[3] or stateDistance[1].
		MotoState.buyColdWeapon = new bool[]{true, false, false, false};
		MotoState.buyHotWeapon = new bool[]{true, false, false, false};
		MotoState.buyMoto = new bool[]{true, false, false, false, false, false};
		MotoState.stateDistance = new int[7];
		MotoState.state_coldWeapon = 1;
		MotoState.state_hotWeapon = 1;
		ShopShowItem.hien = true;
		// index and itemIAB are statics of the shop buttons, so a value left by one test would
		// change what the next one opens or keeps visible.
		ButtonShowShop.index = 1;
		ButtonShowShop.itemIAB = 0;
	}

	static readonly Color32 White = new Color32(255, 255, 255, 255);
	/// <summary>
	/// Grey is the icon colour the tests expect on a row whose Get button is off and not yet
	/// claimed; White is the control's default.
	/// </summary>
	static readonly Color32 Grey = new Color32(80, 80, 80, 255);

	static AchievementScrip[] StartedAchievementScreen() {
		AchievementScrip[] rows = AchievementScreen();
		// One frame of 0.02 s is enough to call Start on every behaviour of the new screen.
		Host.Run(Host.Step);
		return rows;
	}

	static void Claim(AchievementScrip row) {
		row.getAchi = true;
		row.StartCoroutine(row.AddAchi(new Vector2(10f, 20f)));
	}

	static bool Shown(string name) {
		// False also for an object set inactive, or one whose parent is inactive, since Find skips
		// both.
		return GameObject.Find(name) != null;
	}

	static string Label(string name) {
		return GameObject.Find(name).GetComponent<dfLabel>().Text;
	}

	[Fact]
	public void RowShowsItsTracksCurrentStep() {
		// Kill row at step 1 with 120 kills shows "120/100", and its bar is 120 / 100 = 1.2, not
		// capped at 1.
		MotoState.kill = 120;
		MotoState.stateDistance[1] = 1;
		MotoState.nitro = 20;
		MotoState.buyColdWeapon[1] = true;
		// With stateDistance[4] at 1 and a second cold weapon owned, row 5 shows "1/1" with an
		// empty, disabled Get button and the "none" icon.
		MotoState.stateDistance[4] = 1;
		AchievementScrip[] rows = StartedAchievementScreen();
		AchievementScrip newPlayer = rows[0], met = rows[1], notMet = rows[2], allClaimed = rows[4];

		Assert.Equal("0/1000", Part<dfLabel>(newPlayer, "chitieu").Text);
		Assert.Equal("200", Part<dfButton>(newPlayer, "Get").Text);
		Assert.False(Part<dfButton>(newPlayer, "Get").IsEnabled);

		Assert.Equal("三杀", Part<dfLabel>(met, "Name").Text);
		Assert.Equal("击败100辆摩托", Part<dfLabel>(met, "info").Text);
		Assert.Equal("120/100", Part<dfLabel>(met, "chitieu").Text);
		Assert.Equal(1.2f, Part<dfSprite>(met, "tiendo").FillAmount, 4);
		Assert.Equal("200", Part<dfButton>(met, "Get").Text);
		Assert.True(Part<dfButton>(met, "Get").IsEnabled);
		Assert.Equal(White, Part<dfSprite>(met, "iconCoin").Color);

		Assert.Equal("20/50", Part<dfLabel>(notMet, "chitieu").Text);
		Assert.False(Part<dfButton>(notMet, "Get").IsEnabled);
		Assert.Equal(Grey, Part<dfSprite>(notMet, "iconCoin").Color);

		Assert.Equal("冷血杀手", Part<dfLabel>(allClaimed, "Name").Text);
		Assert.Equal("1/1", Part<dfLabel>(allClaimed, "chitieu").Text);
		Assert.False(Part<dfButton>(allClaimed, "Get").IsEnabled);
		Assert.Equal(string.Empty, Part<dfButton>(allClaimed, "Get").Text);
		Assert.Equal("none", Part<dfSprite>(allClaimed, "iconCoin").SpriteName);
	}

	[Fact]
	public void ClaimShowsTheNextStepAndPaysAfterTwoSeconds() {
		// The kill row is at step 1 with 120 kills, and the nitro row is at step 1 with 400.
		MotoState.kill = 120;
		MotoState.stateDistance[1] = 1;
		MotoState.nitro = 400;
		MotoState.stateDistance[2] = 1;
		AchievementScrip[] rows = StartedAchievementScreen();
		AchievementScrip unmet = rows[1], met = rows[2];
		Claim(unmet);
		Claim(met);

		Assert.Equal("有潜力", Part<dfLabel>(unmet, "Name").Text);
		Assert.Equal("120/200", Part<dfLabel>(unmet, "chitieu").Text);
		Assert.Equal("1000", Part<dfButton>(unmet, "Get").Text);
		// Right after its claim the nitro row's button is off and grey while its bar still reads
		// 400 / 300; it is on again by three seconds.
		Assert.False(Part<dfButton>(met, "Get").IsEnabled);
		Assert.Equal(Grey, Part<dfSprite>(met, "iconCoin").Color);
		Assert.Equal(400f / 300f, Part<dfSprite>(met, "tiendo").FillAmount, 4);

		// 1.9 s is 95 frames, short of the two-second wait, so no coins are paid yet; 0.2 s more
		// makes 105 frames, and both rewards, 200 and 300, arrive together.
		Host.Run(1.9f);
		Assert.Equal(0, MotoState.coin);
		Assert.Equal("0", Label("sovang"));
		// The kill row's bar starts above its new value and falls to 120 / 200 = 0.6, which it
		// reaches by 5.1 s.
		Assert.True(Part<dfSprite>(unmet, "tiendo").FillAmount > 0.6f);
		Host.Run(0.2f);
		Assert.Equal(200 + 300, MotoState.coin);
		Assert.Equal("500", Label("sovang"));

		Host.Run(1f);
		Assert.False(Part<dfButton>(unmet, "Get").IsEnabled);
		Assert.Equal(Grey, Part<dfSprite>(unmet, "iconCoin").Color);
		Assert.True(Part<dfButton>(met, "Get").IsEnabled);
		Assert.Equal(White, Part<dfSprite>(met, "iconCoin").Color);
		Host.Run(2f);
		Assert.Equal(0.6f, Part<dfSprite>(unmet, "tiendo").FillAmount, 4);
		Assert.Equal(2, MotoState.stateDistance[1]);
		Assert.Equal(2, MotoState.stateDistance[2]);
	}

	[Fact]
	public void ClaimingTheLastStepPaysLogsAndLeavesEveryStepClaimed() {
		// Owning bike 4 meets row 7's only step, worth 5000.
		MotoState.buyMoto[3] = true;
		AchievementScrip row = StartedAchievementScreen()[6];
		Claim(row);
		Assert.False(Part<dfButton>(row, "Get").IsEnabled);
		Assert.Equal(string.Empty, Part<dfButton>(row, "Get").Text);
		Assert.Equal("none", Part<dfSprite>(row, "iconCoin").SpriteName);

		// The console is captured to read the log line and restored in finally, so a failed Run
		// does not leave later output redirected.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			Host.Run(2f);
		} finally {
			Console.SetOut(console);
		}
		Assert.Equal(5000, MotoState.coin);
		Assert.Contains("Get achievement 摩托车手", log.ToString());
		Assert.Equal(1, MotoState.stateDistance[6]);

		// Only the scene is cleared; MotoState keeps stateDistance[6] at 1, so the rebuilt row
		// must still show every step claimed.
		Host.Clear();
		AchievementScrip later = StartedAchievementScreen()[6];
		Assert.Equal("none", Part<dfSprite>(later, "iconCoin").SpriteName);
		Assert.False(Part<dfButton>(later, "Get").IsEnabled);
	}

	[Fact]
	public void OpeningAnItemShowsItsPricesAndOnlyOneAtATime() {
		ShopScreen();
		Click("Show3");

		Assert.True(Shown("item") && Shown("nen"));
		Assert.Equal(3, ButtonShowShop.index);
		Assert.True(GameObject.Find("UI Camera").GetComponent<AudioSource>().played);
		Assert.True(Shown("muavang") && Shown("muatien") && !Shown("equip"));
		Assert.Equal("4,000", Label("GiavangShow"));
		Assert.Equal("70", Label("GiatienShow"));
		Assert.Equal("托尔闪电锤", Label("Tenvp"));
		Assert.Equal(new Vector3(83f, 40f, 0f), GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition);

		// While one item is open, a second Show click changes nothing: index stays 3 and the name
		// stays the same.
		Click("Show5");
		Assert.Equal(3, ButtonShowShop.index);
		Assert.Equal("托尔闪电锤", Label("Tenvp"));
	}

	[Fact]
	public void AnOwnedItemShowsEquipHighlightedOnlyWhenEquipped() {
		ShopScreen();
		// Only the equipped cold weapon is changed; buyColdWeapon keeps the new player's values.
		MotoState.state_coldWeapon = 2;
		Click("Show5");
		Assert.True(Shown("equip") && !Shown("muavang") && !Shown("muatien"));
		Assert.Equal("nut-equip", GameObject.Find("equip").GetComponent<dfSprite>().SpriteName);
		Assert.Equal(new Vector3(205f, 113f, 0f), GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition);

		// Close comes first because, as above, a second item cannot open while one is showing.
		Click("Close");
		Click("Show1");
		Assert.Equal("nut-equip-white", GameObject.Find("equip").GetComponent<dfSprite>().SpriteName);
	}

	[Fact]
	public void ClosingHidesThePopupAndTheBigPictureUnlessItemIAB() {
		ShopScreen();
		Click("Show2");
		Click("Close");
		Assert.False(Shown("nen") || Shown("setlanh") || Shown("setnong"));
		Assert.True(ShopShowItem.hien);
		Assert.False(Shown("BigAxe"));
		Assert.True(Shown("BigTick"));

		// With itemIAB at 1, the big picture for item 4 is still shown after the popup closes.
		ButtonShowShop.itemIAB = 1;
		Click("Show4");
		Click("Close");
		Assert.True(ShopShowItem.hien);
		Assert.True(Shown("BigSword"));
	}
}

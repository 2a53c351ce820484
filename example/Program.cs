// The start: does the engine's part when it loads the achievement screen and the shop popup,
// through the stand-ins in stubs/, and prints what they show.
using System;
using UnityEngine;

public static class Program {
	public static void Main() {
		// Progress is set before the screens are built, so the first Host.Run frame that calls
		// Start already sees it; the gold label, for one, copies MotoState.coin in its Start.
		MotoState.distance = 3200f;
		MotoState.stateDistance[0] = 1;
		MotoState.kill = 60;
		MotoState.coin = 250;
		MotoState.buyColdWeapon[1] = true;
		MotoState.state_coldWeapon = 2;

		AchievementScrip[] rows = AchievementScreen();
		// One frame calls Start on each behaviour added so far, which fills the labels before they
		// are printed.
		Host.Run(Host.Step);
		PrintRows(rows);

		// The Get button of the kill row is clicked.
		rows[1].getAchi = true;
		// rows[1] is type 2. StartCoroutine runs AddAchi at once up to its first yield, and
		// Run(3f) then plays 150 frames, past the two-second wait after which the tests see the
		// reward paid.
		rows[1].StartCoroutine(rows[1].AddAchi(new Vector2(0f, 0f)));
		Host.Run(3f);
		Console.WriteLine("After claiming the kill step:");
		PrintRows(rows);

		// The shop is added to the same scene; the next frame starts only its new behaviours,
		// since Host remembers those already started.
		ShopScreen();
		Host.Run(Host.Step);
		Click("Show2");
		Console.WriteLine("Shop item: " + GameObject.Find("Tenvp").GetComponent<dfLabel>().Text);
		// Find returns null for an inactive object, so this tells whether the popup shows the
		// equip button or the two prices.
		if (GameObject.Find("equip") != null)
			Console.WriteLine("  equip: " + GameObject.Find("equip").GetComponent<dfSprite>().SpriteName);
		else
			Console.WriteLine("  gold " + GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text + ", money " + GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text);
		Click("Close");
		// Close sets hien back to true, as the tests check.
		Console.WriteLine("Closed, another item can open: " + ShopShowItem.hien);
	}

	/// <summary>One row for each type 1..7, the gold label "sovang" and the analytics object.</summary>
	public static AchievementScrip[] AchievementScreen() {
		// GoogleAnalytics.instance is set only in its Start, so this object has to exist before
		// the first Host.Run.
		new GameObject("GoogleAnalytics").AddComponent<GoogleAnalytics>();
		GameObject sovang = new GameObject("sovang");
		sovang.AddComponent<dfLabel>();
		sovang.AddComponent<CoinLabelScrip>();
		// rows[type - 1] holds the row for type 1..7; PrintRows and the tests reach its parts by
		// child name through Part.
		AchievementScrip[] rows = new AchievementScrip[7];
		for (int type = 1; type <= 7; type++) {
			GameObject row = new GameObject("Achievement" + type);
			rows[type - 1] = row.AddComponent<AchievementScrip>();
			rows[type - 1].type = type;
			Child<dfButton>(row, "Get");
			Child<dfSprite>(row, "iconCoin");
			Child<dfLabel>(row, "chitieu");
			Child<dfSprite>(row, "tiendo");
			Child<dfLabel>(row, "Name");
			Child<dfLabel>(row, "info");
		}
		return rows;
	}

	/// <summary>The popup's objects, hidden until an item opens, and the controls Show1..Show8 and Close.</summary>
	public static void ShopScreen() {
		GameObject camera = new GameObject("UI Camera");
		// SoundClick.play_click fetches the AudioSource from its own GameObject, so both go on "UI
		// Camera".
		camera.AddComponent<AudioSource>();
		camera.AddComponent<SoundClick>();
		foreach (string label in new[] { "GiavangShow", "GiatienShow", "Tenvp" })
			new GameObject(label).AddComponent<dfLabel>();
		foreach (string big in new[] { "BigTick", "BigAxe", "BigHerm", "BigSword", "BigGun1", "BigGun2", "BigGun3", "BigGun4" })
			new GameObject(big);
		// These start inactive, so Find cannot reach them; each button holds direct references
		// through which they can be shown.
		GameObject item = Hidden("item"), nen = Hidden("nen"), muavang = Hidden("muavang"), muatien = Hidden("muatien"),
			equip = Hidden("equip"), setlanh = Hidden("setlanh"), setnong = Hidden("setnong");
		equip.AddComponent<dfSprite>();
		// Close gets the same references as the eight Show buttons.
		foreach (string control in new[] { "Show1", "Show2", "Show3", "Show4", "Show5", "Show6", "Show7", "Show8", "Close" }) {
			GameObject g = new GameObject(control);
			g.AddComponent<dfButton>();
			ButtonShowShop shop = g.AddComponent<ButtonShowShop>();
			shop.item = item;
			shop.nen = nen;
			shop.muavang = muavang;
			shop.muatien = muatien;
			shop.equip = equip;
			shop.setlanh = setlanh;
			shop.setnong = setnong;
		}
	}

	/// <summary>Delivers a click on the named control, as the GUI does.</summary>
	public static void Click(string control) {
		GameObject g = GameObject.Find(control);
		// An empty dfMouseEventArgs is passed, since the stub class has no members.
		g.GetComponent<ButtonShowShop>().OnClick(g.GetComponent<dfButton>(), new dfMouseEventArgs());
	}

	/// <summary>
	/// Looks only at direct children and returns the first with that name; null when no child has
	/// it, or when that child has no T.
	/// </summary>
	public static T Part<T>(AchievementScrip row, string name) where T : Component {
		foreach (Transform t in row.transform)
			if (t.name == name)
				return t.GetComponent<T>();
		return null;
	}

	static GameObject Hidden(string name) {
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	static void Child<T>(GameObject row, string name) where T : Component, new() {
		GameObject g = new GameObject(name);
		// Parenting under the row is what lets Part find the child through row.transform.
		g.transform.parent = row.transform;
		g.AddComponent<T>();
	}

	static void PrintRows(AchievementScrip[] rows) {
		foreach (AchievementScrip row in rows) {
			dfButton get = Part<dfButton>(row, "Get");
			Console.WriteLine("  " + Part<dfLabel>(row, "Name").Text + "  " + Part<dfLabel>(row, "chitieu").Text + "  Get " + get.Text + (get.IsEnabled ? " (on)" : " (off)"));
		}
		Console.WriteLine("  gold: " + GameObject.Find("sovang").GetComponent<dfLabel>().Text);
	}
}

/*
 * Drives the game through Game.Start and Game.Do, the same text commands the console program
 * reads. The tests then check objects, script fields, PlayerPrefs values, played clip names and
 * the ad log. The helpers look scripts up including inactive objects. GameObject.Find sees only
 * active objects, so Null or NotNull on Find tells whether a panel is shown. Open saves values
 * only after the reset in Game.Start, then reloads the scene so that the new scripts' Awake reads
 * them.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps static state, so the tests share one class and run one at a time.
public class JobTests
{
	/// <summary>
	/// This takes the first match, including inactive objects, and throws when there is none.
	/// </summary>
	static T Script<T>() where T : Object => Object.FindObjectsOfType<T>(true)[0];
	/// <summary>
	/// The SoundManager's AudioSource is the only one the scenes build.
	/// </summary>
	static string[] Played() => Script<AudioSource>().played.Select(c => c.name).ToArray();
	static int Bullets() => GameObject.Find("MermiChild").transform.childCount;

	// A fresh start with these values saved, then the scene loaded as a menu button does.
	static void Open(string scene, params (string key, int value)[] saved)
	{
		// Start clears PlayerPrefs, so the values are saved only after it.
		Game.Start(scene);
		foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
		Game.Do("load " + scene);
	}

	[Fact]
	public void Firing_spawns_the_saved_weapons_bullets_counts_ammo_and_plays_shots()
	{
		// Weapon 7 fires from two muzzles: 2 bullets, 100 − 2 = 98 rounds left, and a shot sound
		// for each.
		Open("MainScene", ("IsRifleSold", 7), ("soundsOn", 1));
		Game.Do("AtesEt");
		Assert.Equal(2, Bullets());
		Assert.Equal("98", Script<Ates>().mermitext.text);
		Assert.Equal(new[] { "shoot", "shoot" }, Played());
	}

	/// <summary>
	/// Each row gives the weapon, the rounds set, the bullets expected and the rounds left. For
	/// example, weapon 10 with 2 rounds fires only 2 of its 3 muzzles and leaves 0. With nothing
	/// saved for soundsOn, no clip plays.
	/// </summary>
	[Theory]
	[InlineData(4, 100, 1, 99)]
	[InlineData(5, 100, 2, 98)]
	[InlineData(9, 1, 1, 0)]
	[InlineData(10, 100, 3, 97)]
	[InlineData(10, 2, 2, 0)]
	[InlineData(10, 1, 1, 0)]
	[InlineData(4, 0, 0, 0)]
	public void Muzzles_follow_the_weapon_and_the_last_rounds(int weapon, int rounds, int bullets, int left)
	{
		Open("MainScene", ("IsRifleSold", weapon));
		Game.Do("set Ates.mermi " + rounds);
		Game.Do("AtesEt");
		Assert.Equal(bullets, Bullets());
		Assert.Equal(left.ToString(), Script<Ates>().mermitext.text);
		Assert.Empty(Played());
	}

	[Fact]
	public void Joker_keeps_the_ammo_and_shows_the_infinity_mark()
	{
		Open("MainScene", ("IsRifleSold", 10));
		Game.Do("set SilahKontrol.jokeraktif true");
		Game.Do("AtesEt");
		Assert.Equal(3, Bullets());
		Assert.Equal(100, Script<Ates>().mermi);
		Assert.NotNull(GameObject.Find("sonsuz"));
		Assert.Null(GameObject.Find("mermitext"));
	}

	[Fact]
	public void Pause_stops_time_and_shots_then_resumes()
	{
		// Nothing is saved, and the script is found before pausing so its sprites can be compared.
		Game.Start("MainScene");
		var pause = Script<DuraklatMenu>();
		Game.Do("duraklat");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.Find("DuraklatPanel"));
		Assert.Same(pause.devambt, pause.DuraklatButon.GetComponent<Image>().sprite);
		Game.Do("AtesEt");
		Assert.Equal(0, Bullets());
		Game.Do("duraklat");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("DuraklatPanel"));
		Assert.Same(pause.duraklatbt, pause.DuraklatButon.GetComponent<Image>().sprite);
	}

	[Fact]
	public void Game_over_adds_earnings_and_revives_with_five_diamonds_for_three_seconds()
	{
		// Money 10 + 50 = 60 after the game ends. The revive costs 5 of the 7 diamonds, leaving 2.
		// "wait 3" runs 180 frames, after which the character is opaque and visible to hits again.
		Open("MainScene", ("soundsOn", 1), ("moneyAmount", 10), ("elmas", 7));
		Game.Do("set GameControlScript.Paraekle 50");
		Game.Do("bitti");
		var end = Script<EndMenu>();
		Assert.Equal(60, PlayerPrefs.GetInt("moneyAmount"));
		Assert.Equal(new[] { "fail" }, Played());
		Assert.Equal("7", end.elmasmiktar.text);
		Assert.Equal("WITH 5", end.Revivecounttext.text);
		Game.Do("Reklamgoster");
		var karakter = GameObject.Find("Karakter");
		Assert.Null(GameObject.Find("EndMenu"));
		Assert.Equal(0.5f, karakter.GetComponent<Image>().color.a);
		Assert.True(Script<GameControlScript>().invisible);
		Assert.Equal(2, PlayerPrefs.GetInt("elmas"));
		Game.Do("wait 3");
		Assert.Equal(1f, karakter.GetComponent<Image>().color.a);
		Assert.False(Script<GameControlScript>().invisible);
	}

	[Fact]
	public void Without_five_diamonds_the_revive_shows_an_ad_and_Back_shows_the_info()
	{
		// With 4 diamonds, fewer than 5, the revive shows an ad, keeps the diamonds and leaves the
		// end menu up.
		Open("MainScene", ("elmas", 4));
		Game.Do("bitti");
		Assert.Equal("WATCH AND EARN", Script<EndMenu>().Revivecounttext.text);
		Game.Do("Reklamgoster");
		Assert.Contains("full-screen ad shown", BannerView.asked);
		Assert.NotNull(GameObject.Find("EndMenu"));
		Assert.Equal(4, PlayerPrefs.GetInt("elmas"));
		Game.Do("Back");
		Assert.Null(GameObject.Find("revivepanel"));
		Assert.NotNull(GameObject.Find("endinfo"));
	}

	[Fact]
	public void Invisibility_counts_game_time_so_a_pause_lengthens_it()
	{
		// While timeScale is 0 each frame adds 0 to Time.time, so the 5 s wait adds nothing. The 3
		// s of invisibility is used up only during the final wait.
		Open("MainScene", ("elmas", 5));
		Game.Do("bitti");
		Game.Do("DevamEt");
		Game.Do("duraklat");
		Game.Do("wait 5");
		Assert.True(Script<GameControlScript>().invisible);
		Game.Do("duraklat");
		Game.Do("wait 3");
		Assert.False(Script<GameControlScript>().invisible);
	}

	[Fact]
	public void Settings_show_the_state_and_are_saved_only_when_leaving_for_the_menu()
	{
		// Nothing is saved, so both toggles start off. The music starts at once, but musicOn stays
		// 0 until gotoMenu saves it.
		Game.Start("Ayarlar");
		Game.Do("müzikayar");
		Game.Do("soundsayar");
		Assert.True(Script<SesKontrol>().audios.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("musicOn"));
		Game.Do("gotoMenu");
		Assert.Equal("Menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.Equal(1, PlayerPrefs.GetInt("musicOn"));
		Assert.Equal(1, PlayerPrefs.GetInt("soundsOn"));
		Assert.Contains("banner destroyed", BannerView.asked);
		Assert.True(Script<SesKontrol>().audios.isPlaying);
		Game.Do("load Ayarlar");
		Assert.True(Script<Ayarlar>().müzikayar.isOn);
		Assert.True(Script<Ayarlar>().soundsayar.isOn);
		Game.Do("müzikayar");
		Assert.False(Script<SesKontrol>().audios.isPlaying);
	}

	[Fact]
	public void Reset_deletes_all_saved_data()
	{
		Open("Ayarlar", ("moneyAmount", 300), ("musicOn", 1));
		// "Reset" here is a script's public method called by name, not Engine.Reset.
		Game.Do("Reset");
		Assert.Equal(0, PlayerPrefs.GetInt("moneyAmount"));
		Assert.Equal(0, PlayerPrefs.GetInt("musicOn"));
	}

	// Opens the case panel with this much money and this price on it.
	static CaseScript Shop(int money, string price = "100")
	{
		Open("Menu", ("moneyAmount", money));
		Game.Do("caseBttn");
		var shop = Script<CaseScript>();
		// The price text is overwritten after the panel opens.
		shop.casepricetext.text = price;
		return shop;
	}

	static Transform Reel() => Script<ScrollScript>().transform;

	static void DropEveryItemAs(Sprite sprite)
	{
		// Giving every item the same sprite makes the drop known wherever the reel stops.
		for (int i = 0; i < Reel().childCount; i++) Reel().GetChild(i).GetComponent<Image>().sprite = sprite;
	}

	[Fact]
	public void Case_opening_pays_fills_the_reel_by_rarity_spins_and_drops_the_item_under_the_line()
	{
		// The purchase takes 500 − 100 = 400, and the reel is filled with 40 items. Each item's
		// tag names its tier, and its sprite must come from that tier.
		var shop = Shop(500);
		Assert.Null(GameObject.Find("shoppanels"));
		Game.Do("caseOpen");
		Assert.Equal(400, PlayerPrefs.GetInt("moneyAmount"));
		Assert.Equal(40, Reel().childCount);
		var ws = shop.ws[0];
		for (int i = 0; i < 40; i++)
		{
			var item = Reel().GetChild(i);
			var tier = new[] { ("Blue", ws.blueW), ("Purple", ws.purpleW), ("Red", ws.redW), ("Yellow", ws.knife) }.Single(t => t.Item1 == item.gameObject.tag);
			Assert.Contains(item.GetComponent<Image>().sprite, tier.Item2);
		}
		DropEveryItemAs(ws.redW[1]);
		// After 2 s the reel has moved but nothing has dropped. After 4 s in all, weapon 11 has
		// dropped, and its slot holds 11.
		Game.Do("wait 2");
		Assert.Null(GameObject.Find("dropPan"));
		Assert.NotEqual(0f, Reel().position.x);
		Game.Do("wait 2");
		Assert.NotNull(GameObject.Find("dropPan"));
		Assert.Same(shop.sprites[11], shop.finalDrop.sprite);
		Assert.Equal(11, Script<ShopControlScript>().alindisayi[11]);
		Game.Do("kullan");
		Assert.Equal(11, PlayerPrefs.GetInt("IsRifleSold"));
		Game.Do("cik");
		Assert.NotNull(GameObject.Find("shoppanels"));
		Assert.Null(GameObject.Find("CasePanel"));
	}

	[Fact]
	public void A_knife_pays_100_diamonds_once()
	{
		var shop = Shop(500);
		Game.Do("caseOpen");
		DropEveryItemAs(shop.ws[0].knife[0]);
		Game.Do("wait 5");
		Assert.Same(shop.ws[0].knife[0], shop.finalDrop.sprite);
		Assert.Equal(100, PlayerPrefs.GetInt("elmas"));
	}

	/// <summary>
	/// The case opens only when money is strictly above the price, so 100 against "100" stays shut.
	/// The third row expects a price text that is not a number to let the case open.
	/// </summary>
	[Theory]
	[InlineData(100, "100", false)]
	[InlineData(101, "100", true)]
	[InlineData(1, "free", true)]
	public void A_case_opens_only_with_more_money_than_the_price(int money, string price, bool opens)
	{
		Shop(money, price);
		Game.Do("caseOpen");
		Assert.Equal(opens ? 40 : 0, Reel().childCount);
	}

	[Fact]
	public void No_new_case_opens_while_one_spins()
	{
		// The second press while spinning neither charges again nor adds items.
		Shop(500);
		Game.Do("caseOpen");
		Game.Do("caseOpen");
		Assert.Equal(400, PlayerPrefs.GetInt("moneyAmount"));
		Assert.Equal(40, Reel().childCount);
	}

	/// <summary>
	/// The 100 by 50 sprite in a 300 by 300 rect gives a 300 by 300 box when stretched and 300 by
	/// 150 when fitted.
	/// </summary>
	[Theory]
	[InlineData(false, 300, 300)]
	[InlineData(true, 300, 150)]
	public void Reel_items_get_colliders_of_their_drawn_size(bool preserveAspect, float width, float height)
	{
		var shop = Shop(500);
		foreach (var image in shop.prefabsImages)
		{
			image.preserveAspect = preserveAspect;
			image.rectTransform.rect = new Rect(0, 0, 300, 300);
		}
		Game.Do("caseOpen");
		Game.Do("wait 0.1");
		Assert.Equal(new Vector2(width, height), Reel().GetChild(0).GetComponent<BoxCollider2D>().size);
	}

	[Fact]
	public void An_item_without_a_collider_is_left_alone()
	{
		// The item is built outside any scene and has no BoxCollider2D. The test passes if
		// SetBoxCollider does not throw.
		var item = new GameObject("item");
		item.AddComponent<Image>();
		item.AddComponent<AutoCollider>().SetBoxCollider();
	}

	[Fact]
	public void Animation_speed_follows_animasyonhiz()
	{
		Game.Start("MainScene");
		Game.Do("set Animasyonhizi.animasyonhiz 2.5");
		Assert.Equal(2.5f, GameObject.Find("Karakter").GetComponent<Animator>().speed);
	}

	[Fact]
	public void Frame_rate_is_held_at_the_target_with_vsync_off()
	{
		Game.Start("MainScene");
		// FrameRate has already run in Start's frame and switched vSync off.
		Assert.Equal(0, QualitySettings.vSyncCount);
		Application.targetFrameRate = 30;
		// round(0.02 × 60) = 1 frame is enough for the target to be set back to 120.
		Game.Do("wait 0.02");
		Assert.Equal(120, Application.targetFrameRate);
	}
}

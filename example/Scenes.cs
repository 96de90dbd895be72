// Unity's part: each scene's objects, built in code with their inspector values. Sprites and clips are
// blank placeholders that carry only a name.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Game's load command accepts only these names. Build given any other name still adds
	/// SoundManager and AdMob.
	/// </summary>
	public static readonly string[] Names = { "MainScene", "Ayarlar", "Menu" };

	public static void Build(string scene)
	{
		// Every scene gets the sound manager with its AudioSource on the same object. The clips
		// are named so that played sounds can be listed by name.
		var sk = Obj("SoundManager").AddComponent<SesKontrol>();
		sk.audios = sk.gameObject.AddComponent<AudioSource>();
		sk.NoBullet = new AudioClip { name = "NoBullet" };
		sk.shoot = new AudioClip { name = "shoot" };
		sk.fail = new AudioClip { name = "fail" };
		// The ad object exists in MainScene and Ayarlar but never in Menu.
		if (scene != "Menu") Obj("AdMob").AddComponent<AdMobReklam>();
		if (scene == "MainScene") MainScene();
		if (scene == "Ayarlar") Ayarlar();
		if (scene == "Menu") Menu();
	}

	static void MainScene()
	{
		// Obj's third argument sets the object's tag.
		Obj("GameControl", null, "oyunkontrol").AddComponent<GameControlScript>();
		// Karakter is an Image, so its colour alpha can be read and set. The Animator and
		// Animasyonhizi sit on the same object, with animasyonhiz starting at 1.
		var karakter = Picture("Karakter", null, "karakter").gameObject;
		karakter.AddComponent<Animator>();
		karakter.AddComponent<Animasyonhizi>().animasyonhiz = 1;
		var silah = Obj("Silah", karakter);
		silah.AddComponent<SilahKontrol>();
		// The three muzzles are tagged children of Silah. Ates.AtesNoktasi below gets three empty
		// slots.
		for (int i = 1; i <= 3; i++) Obj("atesnoktasi" + i, silah, "atesnoktasi" + i);
		var prefabs = Obj("prefabs");
		// The inactive parent keeps the bullet prefab out of active lookups, Update and the
		// screen. Only copies made from it take part.
		prefabs.SetActive(false);

		var ates = Obj("AtesButon").AddComponent<Ates>();
		ates.AtesNoktasi = new Transform[3];
		ates.top = Picture("mermi", prefabs, "mermi").transform;
		// Bullets are counted as the children of this object.
		ates.MermiChild = Obj("MermiChild");
		ates.mermitext = Obj("mermitext").AddComponent<Text>();
		ates.sonsuz = Picture("sonsuz", null, "sonsuz").gameObject;

		var dm = Obj("Duraklat").AddComponent<DuraklatMenu>();
		// The two swapped sprites are separate objects from the placeholder that DuraklatButon
		// starts with, though that placeholder is also named duraklatbt.
		dm.duraklatbt = Placeholder("duraklatbt");
		dm.devambt = Placeholder("devambt");
		dm.DuraklatMenuUI = Obj("DuraklatPanel");
		dm.DuraklatMenuUI.SetActive(false);
		dm.DuraklatButon = Picture("DuraklatButon", null, "duraklatbt").gameObject;

		var em = Obj("EndMenu").AddComponent<EndMenu>();
		em.Karakter = karakter;
		em.revivepanel = Obj("revivepanel", em.gameObject);
		em.Revivecounttext = Obj("Revivecounttext", em.revivepanel).AddComponent<Text>();
		em.elmasmiktar = Obj("elmasmiktar", em.gameObject).AddComponent<Text>();
		em.endinfo = Obj("endinfo", em.gameObject);
		em.endinfo.SetActive(false);
		em.Submit = Obj("Submit", em.endinfo);
		// The end menu is built inactive, so its scripts get no Awake, Start or Update until it is
		// shown. Inside it, revivepanel starts active and endinfo starts hidden.
		em.gameObject.SetActive(false);

		Obj("FrameRate").AddComponent<FrameRate>();
	}

	static void Ayarlar()
	{
		var ar = Obj("Ayarlar").AddComponent<Ayarlar>();
		// The names must match the keys of Game's toggleHandlers.
		ar.müzikayar = Obj("müzikayar").AddComponent<Toggle>();
		ar.soundsayar = Obj("soundsayar").AddComponent<Toggle>();
	}

	static void Menu()
	{
		var scs = Obj("ShopControl").AddComponent<ShopControlScript>();
		var cs = Obj("CasePanel").AddComponent<CaseScript>();
		var panel = cs.gameObject;
		// The case script is handed the shop script directly rather than finding it.
		cs.scs = scs;
		cs.shoppanels = Obj("shoppanels");
		cs.casepricetext = Obj("caseprice", panel).AddComponent<Text>();
		cs.casepricetext.text = "100";
		cs.cancelCase = Obj("cancelCase", panel);
		cs.dropPan = Obj("dropPan", panel);
		cs.finalDrop = Picture("finalDrop", cs.dropPan, null);
		cs.dropPan.SetActive(false);
		cs.centerline = Obj("centerline", panel);
		// Since the panel sits at the origin, the line's world x is 200.
		cs.centerline.transform.position = new Vector2(200, 0);
		cs.sp = Obj("sp", panel);
		// The layout group re-rows the active children of sp each frame from x 0 by width.
		// ScrollScript moves sp itself.
		cs.sp.AddComponent<HorizontalLayoutGroup>();
		cs.ss = cs.sp.AddComponent<ScrollScript>();
		cs.ss.cs = cs;

		// Weapons 0-4 fire from one muzzle, 5-9 from two, 10 and 11 from three.
		cs.sprites = Enumerable.Range(0, 12).Select(i => Placeholder("silah" + i)).ToArray();
		// This holds one slot per sprite, all 0 until a weapon drops.
		scs.alindisayi = new int[cs.sprites.Length];
		Sprite[] Pick(params int[] weapons) => weapons.Select(i => cs.sprites[i]).ToArray();
		// The red tier repeats weapons 10 and 11 twice, and the knife tier has one sprite.
		cs.ws = new[] { new WSprites { blueW = Pick(0, 1, 2, 3, 4), purpleW = Pick(5, 6, 7, 8, 9), redW = Pick(10, 11, 10, 11), knife = new[] { Placeholder("bicak") } } };

		var prefabs = Obj("prefabs");
		prefabs.SetActive(false);
		// Each tier prefab is tagged with its tier name and kept under an inactive parent.
		cs.prefabs = new[] { "Blue", "Purple", "Red", "Yellow" }.Select(tier => Obj(tier, prefabs, tier)).ToArray();
		foreach (var item in cs.prefabs)
		{
			item.AddComponent<Image>();
			item.AddComponent<BoxCollider2D>();
			item.AddComponent<AutoCollider>();
		}
		// The images are listed in the same order as prefabs.
		cs.prefabsImages = cs.prefabs.Select(p => p.GetComponent<Image>()).ToArray();
		// 1500 eased by 500 a second: the reel spins for 3 s over about 22 items.
		cs.scrollSpeed = -1500;
		cs.velocity = 500;
		// The case panel starts hidden.
		panel.SetActive(false);
	}

	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
	{
		// The stub constructor also adds a RectTransform and registers the object with the engine.
		var go = new GameObject(name) { tag = tag };
		// SetParent keeps the world position, so a child built at the origin stays at the origin.
		if (parent) go.transform.SetParent(parent.transform);
		return go;
	}

	static Image Picture(string name, GameObject parent, string sprite)
	{
		var image = Obj(name, parent).AddComponent<Image>();
		// With a null sprite the image stays empty, as finalDrop does until a drop.
		if (sprite != null) image.sprite = Placeholder(sprite);
		return image;
	}

	/// <summary>
	/// Placeholders are 100 by 50, a 2:1 sprite. Fitted with preserved aspect into a 300 by 300
	/// rect, it is drawn at 300 by 150.
	/// </summary>
	static Sprite Placeholder(string name) => new Sprite { name = name, rect = new Rect(0, 0, 100, 50) };
}

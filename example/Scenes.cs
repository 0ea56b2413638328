using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes as the host builds them: blank placeholder art, made-up values and only the
/// objects, fields and button wiring that the scripts use. Panels the code opens start inactive.
/// </summary>
public static class Scenes
{
	public static readonly int[] Rings = { 3, 3, 4, 4, 5, 5, 6, 6, 7, 7 };
	public static readonly int[] Stunts = { 1, 1, 1, 2, 2, 2, 3, 3, 3, 3 };
	public static readonly int[] Times = { 240, 240, 240, 210, 210, 210, 180, 180, 180, 180 };
	public static readonly int[] Scores = { 500, 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1500 };

	public static void Register()
	{
		Engine.Register("Splash", Splash);
		Engine.Register("Menu", Menu);
		for (int level = 1; level <= 10; level++)
		{
			int number = level;
			Engine.Register("Level" + number + "_1", () => Level(number));
		}
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		if (parent)
			go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	static Text Label(string name, GameObject parent, string text = "", bool active = true)
	{
		Text label = Add<Text>(name, parent, active);
		label.text = text;
		return label;
	}

	/// <summary>A button wired as a scene's onClick would be.</summary>
	static GameObject Button(string name, GameObject parent, Action click, bool active = true)
	{
		GameObject go = Make(name, parent, active);
		go.AddComponent<Image>();
		go.AddComponent<Button>().onClick.AddListener(click);
		return go;
	}

	static T[] Many<T>(string name, int count, Func<string, T> make)
	{
		return Enumerable.Range(1, count).Select(i => make(name + i)).ToArray();
	}

	static GameObject[] Points(GameObject parent, params Vector3[] at)
	{
		return at.Select((p, i) =>
		{
			GameObject point = Make("Point" + (i + 1), parent, true, p.x, p.y, p.z);
			point.AddComponent<Renderer>();
			return point;
		}).ToArray();
	}

	static AudioClip Clip(string name, float length)
	{
		return new AudioClip { name = name, length = length };
	}

	static AudioSource[] Sources(GameObject parent, int count)
	{
		return Many("Source", count, n => Add<AudioSource>(n, parent));
	}

	static GameObject[] Wings(GameObject parent)
	{
		return Many("Wing", 10, n => Make(n, parent));
	}

	static void Splash()
	{
		GameObject services = Make("Services");
		AdsManager ads = services.AddComponent<AdsManager>();
		ads.rateLevels.AddRange(new[] { 2, 5 });
		ads.shareLevels.AddRange(new[] { 3, 6 });
		ads.rateMessage = "Enjoying the flight? Rate it for 500 coins";
		ads.shareMessage = "Share your flight for 300 coins";
		ads.rateBonus = 500;
		ads.shareBonus = 300;
		ads.levelCompleteAdDelay = 1;
		ads.levelFailAdDelay = 1;
		foreach (string id in new[] { "coins_1", "coins_2", "coins_3", "coins_4", "coins_5", "all_levels", "all_suits" })
			ads.productIds.Add(new AdsManager.Product { id = id });
		services.AddComponent<Purchaser>();
		services.AddComponent<PlayGameServicesHandler>();
		services.AddComponent<FacebookHandler>();
		UnityEngine.Object.DontDestroyOnLoad(services);

		Make("Premenu").AddComponent<Premenu>();

		QuitPage quit = Make("QuitPage").AddComponent<QuitPage>();
		quit.Quit_Page = Make("Quit_Page", quit.gameObject);
		foreach (string exit in new[] { "Exit_Yes", "Exit_No" })
		{
			GameObject button = Make(exit, quit.Quit_Page);
			button.AddComponent<Collider>();
			button.AddComponent<onMousePress>();
		}
		quit.Tint = Make("Tint", quit.gameObject);
		quit.Tint.AddComponent<Image>().color = new Color(0, 0, 0);
		Button("Quit", quit.gameObject, quit.ShowQuitPage);
	}

	static void Menu()
	{
		RenderSettings.skybox = new Material { name = "Skybox" };
		Soundmanager sound = Make("Soundmanager").AddComponent<Soundmanager>();
		sound.Clips = new[] { Clip("Menumusic", 90), Clip("Click", 0.2f), Clip("Levelclick", 0.3f), Clip("Wind", 10) };
		sound._thissource = Sources(sound.gameObject, 3);

		Animator character = Make("Character", null, true, 0, 0, -20).AddComponent<Animator>();
		GameObject[] wings = Wings(character.gameObject);
		GameObject playerpos = Make("Playerpos");
		GameObject upgradepos = Make("Upgradepos", null, true, 3, 0, 2);
		upgradepos.transform.eulerAngles = new Vector3(0, 330, 0);

		// Made before the menu page, so that its Start still sees a completed level.
		Menucamfollow follow = Make("Camerapath").AddComponent<Menucamfollow>();
		Points(follow.gameObject, new Vector3(30, 20, -40), new Vector3(15, 8, -25), new Vector3(5, 3, -12), new Vector3(0, 2, -8));
		follow.Camobj = Make("Menucamera");
		follow.Camobj.AddComponent<Camera>();
		follow.Lookobj = Make("Lookat", character.gameObject, true, 0, 1, 0);
		follow._playerpos = playerpos;
		follow._Upgradepos = upgradepos;
		follow._charanim = character;

		GameObject ui = Make("Canvas");
		Menupage menu = Make("Menupage", ui).AddComponent<Menupage>();
		menu._set1 = Make("Menuset1", menu.gameObject);
		Button("Play", menu._set1, menu.Levelsopen);
		Button("Settings", menu._set1, menu.Settingsopen);
		menu._set2 = Make("Menuset2", menu.gameObject);
		Button("Moregames", menu._set2, menu.Moregamesopen);
		Button("Leaderboard", menu._set2, menu.Showleaderboards);
		Button("Achievements", menu._set2, menu.Showachievements);
		menu.Title = Add<Image>("Title", menu.gameObject);
		menu.Title.transform.localPosition = new Vector3(0, 700, 0);
		menu._Frame1 = Make("Frame1", ui, true, 0, -500);
		menu._Frame2 = Make("Frame2", ui, true, 0, 500);
		menu._Playerchar = character.gameObject;
		menu._Upgradepos = upgradepos;
		menu._Soundmanager = sound;

		Levelselection levels = Make("Levelselection", ui).AddComponent<Levelselection>();
		levels.Parentobj = Make("Levels", levels.gameObject);
		for (int i = 1; i <= 10; i++)
		{
			int number = i;
			GameObject level = Button("Level" + i, levels.Parentobj, () => levels.Selectnow(number));
			Make("Lock", level);
			Make("Selectbtn", level);
			Add<Image>("Levelimg", level);
			Label("Leveltext", level);
		}
		levels._Unlockalllevelsbtn = Button("Unlockalllevels", levels.gameObject, levels.Purchaselevels);
		Button("Levelsback", levels.gameObject, levels.Showmenupage);
		levels.Levelscreenobj = Add<Image>("Levelscreen", levels.gameObject);
		levels._Menuobj = menu.gameObject;
		levels._Soundmanager = sound;

		Upgradepage suits = Make("Upgradepage", ui).AddComponent<Upgradepage>();
		GameObject page = suits.gameObject;
		suits._Upgradecharimg = Add<Image>("Suitimage", page);
		suits.Totalupgradeimgs = Many("Suit", 5, n => new Sprite { name = n });
		suits.Totalcosttexts = new[] { 0, 1000, 1500, 3000, 5000 };
		suits._Costbar = Make("Costbar", page);
		suits._costtext = Label("Cost", suits._Costbar);
		suits._Watchvideobtn = Button("Watchvideo", page, suits.watchvideonow);
		suits._Watchcounttext = Label("Watchcount", suits._Watchvideobtn);
		suits._Availablecosttext = Label("Coins", page);
		suits.Playbtn = Button("Playlevel", page, suits.Gogolevelnow);
		suits.Buybtn = Button("Buy", page, suits.Puchasecharnow);
		suits._FBbtn = Button("Fbshare", page, suits.Fbshare);
		suits._Unlockallcharbtn = Button("Unlockallsuits", page, suits.Purchasesuits);
		Button("Prevsuit", page, suits.Prevclick);
		Button("Nextsuit", page, suits.Nextclick);
		Button("Store", page, suits.Showstorepage);
		Button("Freecoins", page, suits.GetCash_FreeVideo);
		Button("Suitsback", page, suits.showlevlselectionpage);
		suits._Loadingset = Make("Loading", ui, false);
		suits._wingobjs = wings;
		suits._Charanim = character;
		suits.Body1 = new Material { name = "Body1" };
		suits.Body2 = new Material { name = "Body2" };
		suits.Bagmat = new Material { name = "Bag" };
		suits.Helmetmat = new Material { name = "Helmet" };
		suits.Charactertexture1 = Many("Body1texture", 5, n => new Texture { name = n });
		suits.Chartexture2 = Many("Body2texture", 5, n => new Texture { name = n });
		suits.Bagtextures = Many("Bagtexture", 5, n => new Texture { name = n });
		suits.Helmettextures = Many("Helmettexture", 5, n => new Texture { name = n });
		suits._Levelobj = levels.gameObject;
		suits._Soundmanager = sound;
		levels._Upgradeobj = page;
		menu._Upgradeobj = page;

		Storepage store = Make("Storepage", ui).AddComponent<Storepage>();
		store._Storecosttext = Enumerable.Range(1, 5).Select(i =>
			Label("Itemcost" + i, Button("Item" + i, store.gameObject, () => store.Purchaseitem(i)))).ToArray();
		Button("Storeback", store.gameObject, store.Upgradepageopen);
		store._Upgradepage = page;
		store._Soundmanager = sound;
		suits._Storeobj = store.gameObject;

		Settingspage settings = Make("Settingspage", ui).AddComponent<Settingspage>();
		settings._Mutebutton = Button("Mute", settings.gameObject, settings.Mutefunction).GetComponent<Image>();
		settings._Mutetex = new Sprite { name = "Soundon" };
		settings._Unmutetex = new Sprite { name = "Soundoff" };
		Button("Settingsmoregames", settings.gameObject, settings.Moregamesopen);
		Button("Settingsback", settings.gameObject, settings.Openmenu);
		settings._Menuobj = menu.gameObject;
		settings._Soundmanager = sound;
		menu._Settingsobj = settings.gameObject;
		menu._Levelsobj = levels.gameObject;
	}

	static void Level(int number)
	{
		GameObject ui = Make("Canvas");
		UIcontrol control = Make("UIcontrol").AddComponent<UIcontrol>();
		control.Assigncirclecount = Rings;
		control.Assignstuntcount = Stunts;
		control.Assigntimervalues = Times;
		control.Assignscorevalues = Scores;

		GameObject controls = control._Controlset = Make("Controls", ui);
		Image stick = Add<Image>("Joystick", controls);
		stick.transform.localPosition = new Vector3(-300, -200, 0);
		control._virtualjoystickobj = stick.gameObject.AddComponent<Virtualjoystick>();
		GameObject boost = Button("Boost", controls, control.Boostnow);
		Button("Parachute", controls, control.Parachutenow);
		GameObject pause = Button("Pause", controls, control.Pausenow);
		Button("Camview", controls, control.Changecamview);
		Button("Soundtrack", controls, control.Changesoundtrack);
		control.Boosterfillimg = Add<Image>("Boostfill", controls);
		control.Boosterfillimg.fillAmount = 0;
		control.Stuntfillset = Make("Stuntset", controls, false);
		GameObject stunt = Button("Stunt", control.Stuntfillset, control.Performstuntnow);
		control.Stuntfillimg = Add<Image>("Stuntfill", control.Stuntfillset);
		control.Showcheckpointtarget = Label("Rings", ui);
		control.Showstunttarget = Label("Stunts", ui);
		control._Timertext = Label("Timer", ui);
		control.Goggleset = Make("Goggles", ui, false);
		control._Loadingset = Make("Loading", ui, false);

		control._Pauseset = Make("Pauseset", ui, false);
		Button("Resume", control._Pauseset, control.Resumenow);
		Button("Pausehome", control._Pauseset, control.Gotohome);
		Button("Exit", control._Pauseset, control.Pausehomeclicked);
		Button("Pausemoregames", control._Pauseset, control.Showmoregames);
		control._Exitset = Make("Exitset", ui, false);
		Button("Exityes", control._Exitset, control.Exitclicked);
		Button("Exitno", control._Exitset, control.Exitclosenow);

		Levelcomplete complete = Make("Levelcomplete", ui, false).AddComponent<Levelcomplete>();
		GameObject panel = control.Levelcompleteset = complete._Levelcompleteset = complete.gameObject;
		complete._UIcontrol = control;
		complete._Assigntime = Label("Time", panel);
		complete._Assingscore = Label("Score", panel);
		complete._TotalStars = Many("Star", 3, n => Make(n, panel));
		Button("Next", panel, complete.Nextbtnclicked);
		Button("Completefreecoins", panel, complete.GetCash_FreeVideo);
		Button("Completeshare", panel, complete.Fbsharebuttonfunc);
		complete._Rateset = Make("Rateset", panel, false);
		complete._Ratetext = Label("Ratetext", complete._Rateset);
		Button("Rate", complete._Rateset, complete.Ratenow);
		complete._Shareset = Make("Shareset", panel, false);
		complete._fbsharetext = Label("Sharetext", complete._Shareset);
		Button("Share", complete._Shareset, complete.Fbsharenow);

		GameObject fail = control.Levelfailset = Make("Levelfail", ui, false);
		fail.AddComponent<Levelfail>();
		Button("Retry", fail, () => { fail.SetActive(false); control.Resetlevl(); });
		Button("Failhome", fail, control.Gotohome);

		if (number <= 2)
		{
			Helpscript help = Make("Help", ui).AddComponent<Helpscript>();
			help.Levelnumber = number;
			help._Virtualjoystickimg = stick;
			help._boostimg = boost.GetComponent<Button>();
			help._stuntbtn = stunt.GetComponent<Button>();
			help.Pausebtn = pause.GetComponent<Button>();
			help.Level1set = Make("Level1help", help.gameObject, false);
			help.Level1popups = new[]
			{
				Label("Joystickhint", help.Level1set, "Touch and drag the joystick to steer", false).gameObject,
				Label("Boosthint", help.Level1set, "Press Boost to fly faster", false).gameObject,
				Label("Ringhint", help.Level1set, "Fly through the rings", false).gameObject,
				Label("Routehint", help.Level1set, "Follow the route to the finish", false).gameObject,
			};
			help.Level2set = Make("Level2help", help.gameObject, false);
			help.Level2popups = new[]
			{
				Label("Stunthint", help.Level2set, "Pick up a stunt icon to do a stunt", false).gameObject,
				Label("Stuntbuttonhint", help.Level2set, "Press Stunt before the icon empties", false).gameObject,
			};
		}

		Instaneplayer spawn = Make("Spawn", null, true, 0, 800, 0).AddComponent<Instaneplayer>();
		spawn.Playerprefab = Player();

		Ingamesoundmanger sound = Make("Ingamesound").AddComponent<Ingamesoundmanger>();
		sound._clips = new[]
		{
			Clip("Helicopter", 20), Clip("Ambience", 30), Clip("Track1", 60), Clip("Track2", 60), Clip("Track3", 60),
			Clip("Track4", 60), Clip("Glide", 5), Clip("Lean", 5), Clip("Dive", 5), Clip("Ring", 1), Clip("Stunt", 1),
			Clip("Complete", 3), Clip("Fail", 3), Clip("Hit", 1), Clip("Stuntwhoosh", 1),
		};
		sound._thissource = Sources(sound.gameObject, 10);

		Parachutemove parachutist = Make("Parachutist").AddComponent<Parachutemove>();
		parachutist.Pointscontainer = Make("Parachutistpath");
		Points(parachutist.Pointscontainer, new Vector3(100, 600, 300), new Vector3(120, 500, 400), new Vector3(90, 400, 500));
		Ropemove rope = Make("Ropeway").AddComponent<Ropemove>();
		rope.Ropeobj = Make("Rope");
		rope.Positions = Points(rope.gameObject, new Vector3(-200, 300, 800), new Vector3(-200, 250, 1200));
		Createmeshpath runner = Make("Meshpath").AddComponent<Createmeshpath>();
		runner.parentobj = Make("Meshpoints");
		runner.Points = Points(runner.parentobj, new Vector3(0, 100, 0), new Vector3(50, 100, 50), new Vector3(100, 100, 0));
		runner._obj = Make("Runner");
		Wingscript glider = Make("Glider", null, true, 50, 700, 0).AddComponent<Wingscript>();
		glider.Wingobj = Make("Gliderwing", glider.gameObject);
		glider.Tailobj = Make("Glidertail", glider.gameObject, true, 0, 0, -3);
		glider._thisobj = glider.gameObject.AddComponent<Rigidbody>();
		glider._virtualjoystick = control._virtualjoystickobj;

		GameObject track = Make("Track");
		for (int i = 1; i <= Rings[number - 1]; i++)
			Make("Ring" + i, track, true, 0, 800 - 60 * i, 250 * i).tag = "Checkpoint";
		for (int i = 1; i <= Stunts[number - 1]; i++)
			Make("Stuntpickup" + i, track, true, 20, 780 - 60 * i, 250 * i + 100).tag = "Stunts";
		Make("Savepoint", track, true, 0, 600, 600).tag = "Savepoint";
		Make("Finish", track, true, 0, 0, 3000).tag = "Finishpoint";
	}

	/// <summary>The player prefab, built inactive for Instaneplayer.</summary>
	static GameObject Player()
	{
		GameObject player = Make("Player", null, false);
		wing flyer = player.AddComponent<wing>();
		flyer._charanim = player.AddComponent<Animator>();
		player.AddComponent<Animationevents>();
		flyer._wingobjs = Wings(player);
		flyer._Parachuteobj = Make("Canopy", player, true, 0, 2, 0);
		flyer._Parachuteobj.transform.localScale = Vector3.zero;
		flyer._Directionobj = Make("Direction", player);
		flyer._fpscamview = Make("Head", player, true, 0, 0.5f, 0.5f);
		// A rig's head bone points its up axis along the flight, so the view's 270 pitch looks ahead.
		flyer._fpscamview.transform.localEulerAngles = new Vector3(90, 0, 0);
		GameObject detector = Make("Crashdetector", player);
		detector.AddComponent<Collider>().isTrigger = true;
		detector.AddComponent<Checkcrash>()._wingref = flyer;
		flyer.Checkcrashobjs = new[] { detector };
		flyer.Ragdolls = new[] { "Spine", "Leftarm", "Rightarm" }.Select(n =>
		{
			Rigidbody bone = Add<Rigidbody>(n, player);
			bone.gameObject.AddComponent<Collider>();
			return bone;
		}).ToArray();

		Camfollow cam = flyer._camfollow = Make("Camera", player, true, 0, 4, -12).AddComponent<Camfollow>();
		cam.gameObject.AddComponent<Camera>();
		cam.Playercamobj = Make("Playercam", cam.gameObject, true, 0, 1.5f, 0);
		cam._Aireffect = Add<ParticleSystem>("Aireffect", cam.gameObject, false);

		GameObject targets = flyer.Parentobj = Make("Cameratargets", player);
		flyer._camobj = Make("Camtarget", targets, true, 0, 4, -12);
		flyer._lookobj = Make("Lookat", targets, true, 0, 0, 6);
		flyer._parachutecampos = Make("Parachutecam", targets, true, 0, 8, -18);
		flyer.Stuntcamposobjs = new[]
		{
			Make("Stuntcam1", targets, true, 10, 3, 5), Make("Stuntcam2", targets, true, -10, 3, 5), Make("Stuntcam3", targets, true, 0, 6, 12),
		};
		return player;
	}
}

/// <summary>
/// The events in the player's animation clips, as the host plays them: the intro clip calls
/// Makeidlenow 2 s into the level, and a stunt clip calls Finishedstunt when it ends.
/// </summary>
public class Animationevents : MonoBehaviour
{
	public float Stuntlength = 2f;

	void Start()
	{
		Invoke("Introend", 2f);
	}

	void Introend()
	{
		GetComponent<wing>().Makeidlenow();
	}

	void Update()
	{
		if (GetComponent<wing>().Isstuntnow && !IsInvoking("Stuntend"))
			Invoke("Stuntend", Stuntlength);
	}

	void Stuntend()
	{
		GetComponent<wing>().Finishedstunt();
	}
}

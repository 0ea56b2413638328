/*
 * Drives the game through the player's whole journey, one test per job. Each test starts a fresh
 * host with Play's New, Menu, Level or Flying helper. It then feeds typed commands such as wait,
 * click, drag, enter, key and send through Do. Finally it checks scenes, saved PlayerPrefs, active
 * objects, component values and the console text that Do returns. Waits are set just either side
 * of the game's delays, such as the 3 s splash or the 2 s before an end screen, so one test can
 * see both before and after. The Game collection runs these tests one at a time because they share
 * the host and the game's statics.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>One test a job of shared/jobs.md, from the splash scene with the player's input.</summary>
[Collection("Game")]
public class JobTests
{
	/// <summary>
	/// The getter is read at each use, so after New or Level it yields whatever wing.obj holds in
	/// the current scene.
	/// </summary>
	static wing Player { get { return wing.obj; } }

	[Fact]
	public void Splash_writes_the_defaults_and_loads_the_menu_after_3_s()
	{
		// A wait of 2.9 s falls before the 3 s switch and 0.2 s more passes it, so the defaults
		// must already be saved while the splash scene is still loaded.
		New();
		Do("wait 2.9");
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Equal(1000, PlayerPrefs.GetInt("Totalcashavailable"));
		Assert.Equal("10000", PlayerPrefs.GetString("Totalupgradeunlocked"));
		// Select passes each key to PlayerPrefs.GetInt, so the four saved counts are compared in
		// key order.
		Assert.Equal(new[] { 1, 5, 7, 9 }, new[] { "Totallevelsunlocked", "Charcount_2", "Charcount_3", "Charcount_4" }.Select(PlayerPrefs.GetInt));
		Assert.Equal("false", PlayerPrefs.GetString("Israted"));
		Assert.Equal("false", PlayerPrefs.GetString("Isshared"));
		Do("wait 0.2");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Menu_intro_flies_the_camera_turns_the_skybox_and_slides_the_menu_in()
	{
		New();
		// At 3.1 s the menu has just loaded and the first menu set still sits 1000 below its
		// place; 3 s later the intro is over.
		Do("wait 3.1");
		Assert.Equal(-1000, Find("Menuset1").transform.localPosition.y);
		Do("wait 3");
		Transform cam = Find("Menucamera").transform;
		Near(Find("Camerapath").transform.GetChild(3).position, cam.position);
		// Stepping along the camera's forward by its distance to Lookat lands on Lookat only if
		// the camera faces it.
		Assert.True(Vector3.Distance(cam.position + cam.forward * Vector3.Distance(cam.position, Find("Lookat").transform.position), Find("Lookat").transform.position) < 0.01f);
		// The skybox rotation tracks twice Time.time, compared to three decimals.
		Assert.Equal(Time.time * 2, RenderSettings.skybox.GetFloat("_Rotation"), 3);
		Assert.Equal(0, Find("Menuset1").transform.localPosition.y, 2);
		Assert.Equal(260, Find("Title").transform.localPosition.y, 2);
		Assert.Contains("Flynow", Get<Animator>("Character").Triggers);
		Assert.False(Active("Upgradepage"));

		// Islevelcomplete is set after New because New clears it; with it set, the menu opens
		// straight onto the upgrade page with the character at Upgradepos.
		New();
		Menupage.Islevelcomplete = true;
		Do("wait 5");
		Assert.True(Active("Upgradepage"));
		Assert.False(Active("Menupage"));
		Near(Find("Upgradepos").transform.position, Find("Character").transform.position);
	}

	[Fact]
	public void Settings_mute_and_unmute_are_saved_and_applied()
	{
		Menu();
		Do("click Settings", "wait 1", "click Mute");
		// Muting writes 0 to soundSystem, zeroes the listener volume, mutes every menu source and
		// swaps the sprite; the second click must undo all four.
		Assert.Equal(0, PlayerPrefs.GetInt("soundSystem"));
		Assert.Equal(0, AudioListener.volume);
		Assert.All(Get<Soundmanager>("Soundmanager")._thissource, s => Assert.True(s.mute));
		Assert.Equal("Soundoff", Get<Image>("Mute").sprite.name);
		Do("click Mute");
		Assert.Equal(1, PlayerPrefs.GetInt("soundSystem"));
		Assert.Equal(1, AudioListener.volume);
		Assert.All(Get<Soundmanager>("Soundmanager")._thissource, s => Assert.False(s.mute));
		Assert.Equal("Soundon", Get<Image>("Mute").sprite.name);
		Do("click Settingsback", "wait 1");
		Assert.False(Active("Settingspage"));
		Assert.Equal(0, Find("Menuset1").transform.localPosition.y, 2);
	}

	[Fact]
	public void Level_selection_locks_levels_past_the_unlocked_count()
	{
		New();
		// The count is written after New and before the menu is reached, so the level page shows
		// three unlocked levels.
		PlayerPrefs.SetInt("Totallevelsunlocked", 3);
		Do("wait 5", "click Play", "wait 1");
		Assert.Equal("Level 7", Find("Level7").transform.FindChild("Leveltext").GetComponent<Text>().text);
		// Level3 is the last unlocked button and Level4 the first locked one: disabled, with its
		// Lock child shown and its image dimmed to 0.6 red.
		Assert.True(Get<Button>("Level3").enabled);
		Assert.False(Get<Button>("Level4").enabled);
		Assert.True(Find("Level4").transform.FindChild("Lock").gameObject.activeSelf);
		Assert.Equal(0.6f, Find("Level4").transform.FindChild("Levelimg").GetComponent<Image>().color.r, 3);
		// Do returns the console text, and the host reports a click on a disabled button instead
		// of acting on it.
		Assert.Contains("can't be clicked", Do("click Level4"));
		// With fewer than all levels unlocked the unlock-all button shows; the second run with 10
		// unlocked hides it.
		Assert.True(Active("Unlockalllevels"));
		Do("click Level2", "wait 1.2");
		Assert.Equal(2, Menupage.Levelselected);
		Assert.True(Active("Upgradepage"));
		Assert.False(Active("Levelselection"));
		Near(Find("Upgradepos").transform.position, Find("Character").transform.position);
		// Backing out goes suit page, level page, then menu, with a wait after each slide.
		Do("click Suitsback", "wait 1", "click Levelsback", "wait 1");
		Assert.True(Active("Menupage"));

		New();
		PlayerPrefs.SetInt("Totallevelsunlocked", 10);
		Do("wait 5", "click Play", "wait 1");
		Assert.False(Active("Unlockalllevels"));
	}

	[Fact]
	public void Suit_page_browses_buys_and_plays_the_shown_unlocked_suit()
	{
		Menu();
		// Nextsuit from the first suit shows suit 2, which offers a share and no buy; one more
		// shows suit 3, priced 1500 coins or 5 videos.
		Do("click Play", "wait 1", "click Level1", "wait 1", "click Nextsuit");
		Assert.Equal("Suit2", Get<Image>("Suitimage").sprite.name);
		Assert.True(Active("Fbshare"));
		Assert.False(Active("Buy"));
		Do("click Nextsuit");
		Assert.Equal(new[] { "Buy", "Watchvideo" }, new[] { "Playlevel", "Buy", "Watchvideo", "Fbshare" }.Where(Active));
		Assert.Equal("1500", Text("Cost"));
		Assert.Equal("5", Text("Watchcount"));
		// Only the wing pair of the shown suit is active: suit 3 uses Wing5 and Wing6.
		Assert.Equal(new[] { "Wing5", "Wing6" }, Enumerable.Range(1, 10).Select(i => "Wing" + i).Where(Active));
		Assert.Equal("Body1texture3", Get<Upgradepage>("Upgradepage").Body1.mainTexture.name);

		// With 1000 coins, the 1500 buy opens the store and spends nothing. At 2000 it goes
		// through, leaving 500 and turning 10000 into 10100, the third flag.
		Do("click Buy", "wait 1");
		Assert.True(Active("Storepage"));
		Assert.Equal(1000, PlayerPrefs.GetInt("Totalcashavailable"));
		PlayerPrefs.SetInt("Totalcashavailable", 2000);
		Do("click Storeback", "wait 1", "click Buy");
		Assert.Equal(500, PlayerPrefs.GetInt("Totalcashavailable"));
		Assert.Equal("10100", PlayerPrefs.GetString("Totalupgradeunlocked"));
		Assert.Equal("500", Text("Coins"));
		// Playlevel from Level1 loads Level1_1 with the shown suit, so Playernumber is 3.
		Do("click Playlevel", "wait 0.1");
		Assert.Equal("Level1_1", Application.loadedLevelName);
		Assert.Equal(3, UIcontrol.Playernumber);
	}

	[Fact]
	public void Store_shows_saved_prices_and_asks_the_billing_stand_in()
	{
		New();
		// The saved coins_2 price replaces BUY on the second item only.
		PlayerPrefs.SetString("coins_2", "0.99");
		Do("wait 5", "click Play", "wait 1", "click Level1", "wait 1", "click Store", "wait 1");
		Assert.Equal(new[] { "BUY", "0.99", "BUY", "BUY", "BUY" }, Enumerable.Range(1, 5).Select(i => Text("Itemcost" + i)));
		Do("click Item2");
		// Item2 asks the purchaser for 1, so the purchaser's indices start at zero, and the click
		// alone adds no coins.
		Assert.Equal(1, Purchaser.Instance.Asked.Last());
		Assert.Equal(1000, PlayerPrefs.GetInt("Totalcashavailable"));
		Do("click Storeback", "wait 1");
		Assert.True(Active("Upgradepage"));
		Assert.False(Active("Storepage"));
	}

	[Fact]
	public void Requests_reach_the_service_stand_ins()
	{
		Menu();
		// Only the two unlock-all buttons reach the purchaser, as 5 and 6 in click order.
		// Freecoins asks for a Coins video and Watchvideo on suit 3 for an Unlock video.
		Do("click Moregames", "click Leaderboard", "click Achievements", "click Play", "wait 1", "click Unlockalllevels", "click Level1", "wait 1",
			"click Unlockallsuits", "click Freecoins", "click Nextsuit", "click Fbshare", "click Nextsuit", "click Watchvideo",
			"click Suitsback", "wait 1", "click Levelsback", "wait 1", "click Settings", "wait 1", "click Settingsmoregames");
		Assert.Equal(new[] { 5, 6 }, Purchaser.Instance.Asked);
		Assert.Equal(new[] { "ShowLeaderBoard", "ShowAcheivements" }, PlayGameServicesHandler.Instance.Received);
		// Only Show requests are compared, since the ads list can hold other requests too.
		Assert.Equal(new[] { "ShowMoreGames", "ShowRewardedVideo Coins", "ShowRewardedVideo Unlock", "ShowMoreGames" }, AdsManager.Instance.Received.Where(r => r.StartsWith("Show")));
		Assert.Equal(1, FacebookHandler.Instance.Shares);
		// Neither the share on suit 2 nor the video request on suit 3 unlocks a suit by itself.
		Assert.Equal("10000", PlayerPrefs.GetString("Totalupgradeunlocked"));
	}

	[Fact]
	public void Level_start_places_the_player_and_hands_over_the_controls_after_the_intro()
	{
		New();
		PlayerPrefs.SetInt("Totallevelsunlocked", 3);
		// The flags change after the suit page has shown suit 3 as locked, so the test backs out
		// and reopens Level3 to play suit 3 with the new flags.
		Do("wait 5", "click Play", "wait 0.6", "click Level3", "wait 0.6", "click Nextsuit", "click Nextsuit");
		PlayerPrefs.SetString("Totalupgradeunlocked", "10100");
		string said = Do("click Suitsback", "wait 1", "click Level3", "wait 1", "click Nextsuit", "click Nextsuit", "click Playlevel", "wait 1");
		// Before the intro ends the player waits at (0, 800, 0) with no rings or stunts and 03:59
		// left; the controls appear only 3 s later.
		Assert.Equal(new Vector3(0, 800, 0), Player.transform.position);
		Assert.Equal("0/4", Text("Rings"));
		Assert.Equal("0/1", Text("Stunts"));
		Assert.Equal("03:59", Text("Timer"));
		Assert.Contains("sound Helicopter", said);
		Assert.Contains("sound Ambience", said);
		Assert.Contains("sound Track", said);
		Assert.False(Active("Controls"));
		Do("wait 3");
		Assert.True(Active("Controls"));
		Assert.True(Active("Aireffect"));
		// In normal flight the air effect emits 15; the boost test shows it rising to 50.
		Assert.Equal(15, Get<ParticleSystem>("Aireffect").emissionRate);
		Assert.Equal(new[] { "Wing5", "Wing6" }, Enumerable.Range(1, 10).Select(i => "Wing" + i).Where(Active));
		Assert.False(Player._camfollow.Isintro);
		// A left drag of 60 scales the shown suit's active wing to (1, 0.7, 0.7).
		Do("drag -60 0", "wait 0.1");
		Assert.Equal(new Vector3(1, 0.7f, 0.7f), Find("Wing5").transform.localScale);
	}

	[Fact]
	public void Flight_steers_leans_scales_the_wings_and_speeds_up()
	{
		Flying();
		float speed = Player.Assignspeed;
		string said = Do("drag -60 0", "wait 1");
		Assert.True(Player._charanim.GetBool("Leftlean"));
		Assert.Equal(new Vector3(1, 0.7f, 0.7f), Find("Wing1").transform.localScale);
		Assert.Contains("sound Lean", said);
		// A yaw of 300 to 359 means the player has turned a little left of straight ahead.
		Assert.InRange(Player.transform.eulerAngles.y, 300, 359);
		Assert.True(Player.Assignspeed > speed);
		Do("drag 0 60", "wait 0.1");
		Assert.True(Player._charanim.GetBool("Downlean"));
		// A downward drag sets the static _camdownvalue to 2.51.
		Assert.Equal(2.51f, wing._camdownvalue);
		Do("drag 0 -60", "wait 0.1");
		Assert.True(Player._charanim.GetBool("Uplean"));
		Do("drag 60 0", "wait 0.1");
		Assert.True(Player._charanim.GetBool("Rightlean"));
		// After release and 3 s the player is back in Fly with unscaled wings. Assignspeed settles
		// at 10000 and the speed near 200, and the camera trails _camobj within 25.
		Do("release", "wait 3");
		Assert.True(Player._charanim.GetBool("Fly"));
		Assert.Equal(Vector3.one, Find("Wing2").transform.localScale);
		Assert.Equal(10000, Player.Assignspeed);
		Assert.InRange(Player.thisobj.velocity.magnitude, 199, 201);
		Assert.InRange(Vector3.Distance(Find("Camera").transform.position, Player._camobj.transform.position), 0, 25);
	}

	[Fact]
	public void Boost_spends_the_charge_for_more_speed_and_ends_after_its_time()
	{
		Flying();
		// Flying leaves 4.1 s since load; 20 s more fills the boost bar to 0.27–0.28.
		Do("wait 20");
		float fill = Get<Image>("Boostfill").fillAmount;
		Assert.InRange(fill, 0.27f, 0.28f);
		Do("key B", "wait 1.2");
		Assert.True(Player.Isbooster);
		Assert.Equal(1.5f, Player.Boostervalue);
		Assert.Equal(50, Get<ParticleSystem>("Aireffect").emissionRate);
		Assert.True(Get<Image>("Boostfill").fillAmount < fill);
		// Waiting fill × 10 seconds matches a drain of 0.1 per second, so the boost has run out by
		// the end of the wait.
		Do("wait " + fill * 10);
		Assert.False(Player.Isbooster);
		Assert.Equal(15, Get<ParticleSystem>("Aireffect").emissionRate);
		fill = Get<Image>("Boostfill").fillAmount;
		// Once the boost ends, Boostervalue is back to 1 and the bar regains 0.02–0.03 in 2 s; the
		// Boost button starts a boost like the B key.
		Do("wait 2");
		Assert.Equal(1, Player.Boostervalue);
		Assert.InRange(Get<Image>("Boostfill").fillAmount - fill, 0.02f, 0.03f);
		Do("click Boost", "wait 0.1");
		Assert.True(Player.Isbooster);
	}

	[Fact]
	public void Parachute_opens_and_closes_with_a_slow_descent()
	{
		Flying();
		// The parachute opens at Flycount 0. It grows the canopy to full size, moves the camera
		// target to Parachutecam, hides the wings and slows the fall to about 16.
		Do("click Parachute", "wait 0.5");
		Assert.Equal(0, Player.Flycount);
		Assert.Equal(Vector3.one, Find("Canopy").transform.localScale);
		Assert.Same(Find("Parachutecam"), Player._camobj);
		Assert.False(Active("Wing1"));
		Assert.InRange(Player.thisobj.velocity.magnitude, 15.9f, 16.1f);
		Assert.Contains("Parachute", Player._charanim.Triggers);
		// Holding a (60, 80) drag for 8 s tilts the player to about 29–30 pitch and 14–15 yaw with
		// no roll.
		Do("drag 60 80", "wait 8", "release");
		Vector3 turn = Player.transform.eulerAngles;
		Assert.InRange(turn.x, 29, 30);
		Assert.InRange(turn.y, 14, 15);
		Assert.True(turn.z < 1 || turn.z > 359);
		// Space toggles the parachute: the first press closes it and restores Flycount 1,
		// Camtarget and the wings, the second opens it, and the button then closes it.
		Do("key Space", "wait 0.2");
		Assert.Equal(1, Player.Flycount);
		Assert.Equal(Vector3.zero, Find("Canopy").transform.localScale);
		Assert.Same(Find("Camtarget"), Player._camobj);
		Assert.True(Active("Wing1"));
		Do("key Space", "wait 0.2");
		Assert.Equal(0, Player.Flycount);
		Do("click Parachute", "wait 0.2");
		Assert.Equal(1, Player.Flycount);
	}

	[Fact]
	public void Stunt_pickup_shows_the_icon_and_the_button_performs_a_stunt()
	{
		Flying();
		// The pickup hides itself and starts a window about half spent after 1.5 s; the second run
		// shows the Stuntset gone by 3.1 s without a click.
		Do("enter Stunts", "wait 1.5");
		Assert.False(Active("Stuntpickup1"));
		Assert.InRange(Get<Image>("Stuntfill").fillAmount, 0.45f, 0.55f);
		// A Stunt click counts the stunt, sets Isstuntnow, fires one of Stunt1 to Stunt4 and hides
		// the Stuntset.
		string said = Do("click Stunt");
		Assert.Equal("1/1", Text("Stunts"));
		Assert.True(Player.Isstuntnow);
		Assert.Matches("^Stunt[1-4]$", Player._charanim.Triggers.Last());
		Assert.Contains("sound Stuntwhoosh", said);
		Assert.False(Active("Stuntset"));
		Do("wait 1");
		// During the stunt the camera sits near _Stuntcampos, shifted right by Offsetvalue and
		// down by _camdownvalue; the stunt ends within 2.1 s.
		Vector3 stuntcam = Player._Stuntcampos + Player.transform.right * Player._camfollow.Offsetvalue - new Vector3(0, wing._camdownvalue, 0);
		Assert.InRange(Vector3.Distance(Find("Camera").transform.position, stuntcam), 0, 5);
		Do("wait 1.1");
		Assert.False(Player.Isstuntnow);

		Flying();
		Do("enter Stunts", "wait 3.1");
		Assert.False(Active("Stuntset"));
	}

	[Fact]
	public void Rings_count_and_retry_resumes_at_the_save_point()
	{
		Flying();
		string said = Do("enter Checkpoint");
		Assert.Equal("1/4", Text("Rings"));
		Assert.False(Active("Ring1"));
		Assert.Contains("sound Ring", said);
		Vector3 saved = Player.transform.position;
		// The savepoint stores a later position, further along z, in the static UIcontrol.Savepos.
		Do("wait 1", "enter Savepoint");
		Assert.True(UIcontrol.Savepos.z > saved.z);
		saved = UIcontrol.Savepos;
		// Retry puts the player back at Savepos in the same scene, and 0.6 s later flight resumes
		// with the controls and crash detector on.
		Do("wait 2", "enter Rock", "wait 2.1", "click Retry");
		Assert.Equal(saved, Player.transform.position);
		Assert.False(Active("Levelfail"));
		Do("wait 0.6");
		Assert.False(Player.Isstop);
		Assert.True(Active("Controls"));
		Assert.True(Active("Crashdetector"));
		Assert.True(Player.transform.position.z > saved.z);
		Assert.Equal("Level3_1", Application.loadedLevelName);

		Flying();
		// With no savepoint reached, retry resets to (0, 800, 0) and the rings to 0/4.
		Do("enter Checkpoint", "enter Rock", "wait 2.1", "click Retry", "wait 0.1");
		Assert.Equal("0/4", Text("Rings"));
		Assert.Equal(new Vector3(0, 800, 0), Player.transform.position);
	}

	[Fact]
	public void Crash_stops_the_player_as_a_ragdoll_and_opens_the_fail_screen_after_2_s()
	{
		Flying();
		// A crash stops the player and zeroes its velocity. It turns on gravity and colliders for
		// each ragdoll part, disables the animator, hides the controls and air effect, pulls
		// Playercam back to -5 and silences Source2.
		string said = Do("enter Rock");
		Assert.True(Player.Isstop);
		Assert.Equal(Vector3.zero, Player.thisobj.velocity);
		Assert.All(Player.Ragdolls, r => Assert.True(r.useGravity && r.GetComponent<Collider>().enabled));
		Assert.False(Player._charanim.enabled);
		Assert.False(Active("Controls"));
		Assert.False(Active("Aireffect"));
		Assert.Equal(-5, Find("Playercam").transform.localPosition.z);
		Assert.Contains("sound Hit", said);
		Assert.Equal(0, Get<AudioSource>("Source2").volume);
		// The fail screen is absent at 1.9 s and present at 2.1 s; the output of both waits is
		// joined so the Fail sound is found in either.
		said = Do("wait 1.9");
		Assert.False(Active("Levelfail"));
		said += Do("wait 0.2");
		Assert.True(Active("Levelfail"));
		Assert.True(Player.thisobj.isKinematic);
		Assert.Contains("sound Fail", said);
		Assert.Equal("Fail", Get<AudioSource>("Source8").clip.name);
	}

	[Fact]
	public void Finish_without_the_targets_lands_and_fails()
	{
		Flying();
		// With one ring of four, the finish still lands the player and stops the timer, but 2 s
		// later the fail screen shows.
		Do("enter Checkpoint", "enter Finishpoint");
		Assert.Equal(0, Player.Flycount);
		Assert.True(Get<UIcontrol>("UIcontrol").Stoptimer);
		Assert.False(Active("Controls"));
		Do("wait 2.1");
		Assert.True(Active("Levelfail"));
		Assert.False(Active("Levelcomplete"));
	}

	[Fact]
	public void Timer_counts_down_and_fails_the_level_at_zero()
	{
		Flying();
		// Flying plus 10 s is 14.1 s, leaving 225.9 of 240, shown as 03:46. At 239.6 s the 0.4
		// left shows as 00:01, and the next 0.5 s passes zero.
		Do("wait 10");
		Assert.Equal("03:46", Text("Timer"));
		Do("wait 225.5");
		Assert.Equal("00:01", Text("Timer"));
		Assert.False(Get<UIcontrol>("UIcontrol").Stoptimer);
		Do("wait 0.5");
		Assert.True(Get<UIcontrol>("UIcontrol").Stoptimer);
		Assert.Equal(0, Player.Flycount);
		Do("wait 2.1");
		Assert.True(Active("Levelfail"));
	}

	[Fact]
	public void Level_complete_unlocks_pays_and_goes_home_to_the_suit_page()
	{
		Flying();
		// Four rings and one stunt meet level 3's targets. The wait 1 makes the elapsed time 4.1 +
		// 1 = 5.1 s, shown as 00:05.
		string said = Do("enter Checkpoint", "enter Checkpoint", "enter Checkpoint", "enter Checkpoint", "enter Stunts", "click Stunt", "wait 1", "enter Finishpoint");
		Assert.Contains("sound Complete", said);
		said = Do("wait 2.1");
		Assert.True(Active("Levelcomplete"));
		Assert.True(Active("Star3"));
		Assert.Equal("700", Text("Score"));
		Assert.Equal("00:05", Text("Time"));
		// Finishing the highest unlocked level raises the count from 3 to 4. The 700 score adds to
		// 1000 coins for 1700, which is also the last score sent.
		Assert.Equal(4, PlayerPrefs.GetInt("Totallevelsunlocked"));
		Assert.Equal(1700, PlayerPrefs.GetInt("Totalcashavailable"));
		Assert.Equal(1700, PlayGameServicesHandler.Instance.Lastscore);
		Assert.Contains("ads: SetStatusWithDelay LevelComplete 1", said);
		Assert.Contains("ads: ShowRewardedVideo Coins", Do("click Completefreecoins"));
		Assert.Contains("facebook: Share", Do("click Completeshare"));
		// Next on a first completion offers the 300-coin share. Sharing sets Isshared, brings the
		// coins to 2000 and returns to the menu on the upgrade page.
		Do("click Next");
		Assert.True(Active("Shareset"));
		Assert.Equal("Share your flight for 300 coins", Text("Sharetext"));
		Do("click Share", "wait 2.1");
		Assert.Equal(2, FacebookHandler.Instance.Shares);
		Assert.Equal("true", PlayerPrefs.GetString("Isshared"));
		Assert.Equal(2000, PlayerPrefs.GetInt("Totalcashavailable"));
		Assert.Equal("Menu", Application.loadedLevelName);
		Do("wait 1");
		Assert.True(Active("Upgradepage"));
		Assert.Equal("2000", Text("Coins"));
	}

	[Fact]
	public void Level_fail_requests_its_ad_and_goes_home()
	{
		Flying();
		string said = Do("enter Rock", "wait 2.1");
		Assert.Contains("ads: SetStatusWithDelay LevelFail 1", said);
		Do("click Failhome", "wait 1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(Active("Menupage"));
	}

	[Fact]
	public void In_level_menu_pauses_exits_changes_view_and_track()
	{
		Flying();
		Vector3 at = Player.transform.position;
		// Pause sets timeScale to 0 so the player stays put; Resume restores 1.
		Do("click Pause", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(at, Player.transform.position);
		Assert.False(Active("Controls"));
		Do("click Resume", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Active("Controls"));
		// Camview 2 is first person: the camera is parented to Head at its position, faces the
		// player's forward and shows the goggles; another click unparents it.
		Do("click Camview", "wait 1");
		Assert.Equal(2, Player._camfollow.Camviewvalue);
		Assert.True(Active("Goggles"));
		Assert.Same(Find("Head").transform, Find("Camera").transform.parent);
		Near(Find("Head").transform.position, Find("Camera").transform.position);
		Near(Player.transform.forward, Find("Camera").transform.forward);
		Do("click Camview");
		Assert.Null(Find("Camera").transform.parent);
		Assert.False(Active("Goggles"));
		string said = Do("click Soundtrack");
		Assert.Contains("sound Track3", said);
		Assert.Contains("ads: ShowMoreGames", Do("click Pause", "click Pausemoregames"));
		// Exitno only closes the dialog; Exityes stops the player and shows the fail screen 2 s
		// later.
		Do("click Exit", "click Exitno");
		Assert.False(Active("Exitset"));
		Do("click Exit", "click Exityes");
		Assert.True(Player.Isstop);
		Do("wait 2.1");
		Assert.True(Active("Levelfail"));
		// Pausehome must restore timeScale to 1 on its way to the menu.
		Do("click Retry", "wait 0.1", "wait 4", "click Pause", "click Pausehome", "wait 0.1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Level_1_tutorial_waits_for_the_joystick_then_the_boost()
	{
		Level(1);
		// Level(1) leaves 0.1 s since load. At 3.6 s a drag is ignored, and by 8.1 s the joystick
		// hint has frozen time with Boost and Pause disabled.
		Do("wait 3.5");
		Assert.Contains("the joystick is off", Do("drag 0 60"));
		Do("wait 4.5");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("Joystickhint"));
		Assert.False(Get<Button>("Boost").interactable);
		Assert.False(Get<Button>("Pause").enabled);
		// A drag and release ends the hint. 4 s later the boost hint freezes time until Boost is
		// clicked, and the ring and route hints follow.
		Do("drag 0 60", "release");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("Joystickhint"));
		Do("wait 4");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("Boosthint"));
		Do("click Boost");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Player.Isbooster);
		Do("wait 2");
		Assert.True(Active("Ringhint"));
		Do("wait 3");
		Assert.True(Active("Routehint"));
		Do("wait 2");
		Assert.False(Active("Routehint"));
	}

	[Fact]
	public void Level_2_tutorial_freezes_at_the_first_stunt_until_the_stunt_button()
	{
		Level(2);
		// At 7.1 s the stunt hint shows with Stunt disabled and is gone 4 s later; the first
		// pickup then freezes time until Stunt is clicked.
		Do("wait 7");
		Assert.True(Active("Stunthint"));
		Assert.False(Get<Button>("Stunt").interactable);
		Do("wait 4");
		Assert.False(Active("Stunthint"));
		Do("enter Stunts");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("Stuntbuttonhint"));
		Do("click Stunt");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("Stuntbuttonhint"));
		Assert.Equal("1/1", Text("Stunts"));
	}

	[Fact]
	public void In_level_sound_cycles_tracks_fades_player_sounds_and_keeps_the_mute()
	{
		Flying();
		Assert.Equal("Track2", Get<AudioSource>("Source3").clip.name);
		Do("wait 1", "drag 0 60", "wait 0.1");
		// A lean swaps Source6 to the Lean clip and fades it in: under 0.9 after 0.1 s, full a
		// second later.
		Assert.Equal("Lean", Get<AudioSource>("Source6").clip.name);
		Assert.InRange(Get<AudioSource>("Source6").volume, 0, 0.9f);
		Do("wait 1");
		Assert.Equal(1, Get<AudioSource>("Source6").volume);
		Do("release", "wait 55");
		Assert.Equal("Track3", Get<AudioSource>("Source3").clip.name);
		// A mute set in the menu carries into the next level: its track starts muted and every
		// in-game source is muted.
		Do("click Pause", "click Pausehome", "wait 5", "click Settings", "wait 1", "click Mute", "click Settingsback", "wait 1",
			"click Play", "wait 1", "click Level3", "wait 1");
		string said = Do("click Playlevel", "wait 0.1");
		Assert.Contains("sound Track4 (muted)", said);
		Assert.All(Get<Ingamesoundmanger>("Ingamesound")._thissource, s => Assert.True(s.mute));
	}

	[Fact]
	public void Menu_sound_plays_music_and_clicks_fades_and_mutes()
	{
		New();
		// The menu music starts on load, loops and reaches full volume within 2 s. Play halves it
		// while the level page is open, and returning to the menu restores 1.
		string said = Do("wait 3.1");
		Assert.Contains("sound Menumusic", said);
		AudioSource music = Get<AudioSource>("Source1");
		Assert.True(music.loop && music.isPlaying);
		Do("wait 2");
		Assert.Equal(1, music.volume);
		said = Do("click Play");
		Assert.Contains("sound Click", said);
		Assert.Equal(0.5f, music.volume);
		Assert.Contains("sound Levelclick", Do("wait 1", "click Level1", "wait 1"));
		Do("click Suitsback", "wait 1", "click Levelsback");
		Assert.Equal(1, music.volume);
		Do("wait 1", "click Settings", "wait 1", "click Mute");
		Assert.True(music.mute);
		Do("wait 3", "click Mute");
		Assert.False(music.mute);
	}

	[Fact]
	public void Quit_dialog_shows_with_its_tint_and_closes_or_quits()
	{
		Menu();
		Transform tint = Find("Tint").transform;
		Assert.Equal(Vector3.zero, tint.localScale);
		// Hidden, the tint is scaled to zero; the quit page shows it at full scale with alpha 0.6,
		// and Exit_No returns both to zero.
		Do("click Quit", "wait 0.5");
		Assert.True(Active("Quit_Page"));
		Assert.Equal(Vector3.one, tint.localScale);
		Assert.Equal(0.6f, Get<Image>("Tint").color.a, 3);
		Do("click Exit_No", "wait 0.5");
		Assert.False(Active("Quit_Page"));
		Assert.Equal(0, Get<Image>("Tint").color.a, 3);
		Assert.Equal(Vector3.zero, tint.localScale);
		Assert.Contains("Application.Quit", Do("click Quit", "click Exit_Yes"));
	}

	[Fact]
	public void Scenery_moves_along_its_paths()
	{
		Flying();
		Transform path = Find("Parachutistpath").transform;
		Assert.Equal(Find("Ropeway").transform.GetChild(0).position, Find("Rope").transform.position);
		// 46 s after Flying, the runner is at its third mesh point and the parachutist within 1 of
		// its third path point; 25 s later both it and the rope have moved on.
		Do("wait 46");
		Near(Find("Meshpoints").transform.GetChild(2).position, Find("Runner").transform.position);
		Assert.InRange(Vector3.Distance(path.GetChild(2).position, Find("Parachutist").transform.position), 0, 1);
		Do("wait 25");
		Assert.NotEqual(path.GetChild(2).position, Find("Parachutist").transform.position);
		Assert.NotEqual(Find("Ropeway").transform.GetChild(0).position, Find("Rope").transform.position);
		Vector3 glider = Find("Glider").transform.position;
		// A (50, -50) drag rolls the glider wing to 5 and pitches the tail to 355 while the glider
		// keeps 100 forward velocity.
		Do("drag 50 -50", "wait 0.1");
		Assert.Equal(5, Find("Gliderwing").transform.eulerAngles.z, 2);
		Assert.Equal(355, Find("Glidertail").transform.eulerAngles.x, 2);
		Assert.True(Find("Glider").transform.position.z > glider.z);
		Assert.Equal(100, Get<Rigidbody>("Glider").velocity.z, 2);
	}

	[Fact]
	public void Jump_event_rises_moves_forward_and_gives_physics_back()
	{
		Level(3);
		// The player starts at (0, 800, 0), so Jump 2 lifts it to 802 within 1 s without joystick
		// control. By 1.8 s it is 2 forward, non-kinematic and steerable again.
		Do("send Player Jump 2", "wait 1");
		Assert.Equal(802, Player.transform.position.y, 2);
		Assert.False(Player.Isjoystickcontrol);
		Do("wait 0.8");
		Assert.Equal(2, Player.transform.position.z, 2);
		Assert.False(Player.thisobj.isKinematic);
		Assert.True(Player.Isjoystickcontrol);
	}
}

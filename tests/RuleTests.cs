/*
 * Checks the finer rules behind the jobs with the same Play helpers: achievements, star
 * thresholds, the one-time rate prompt, sound fades, the locked-suit fallback, the stunt hint and
 * the first-person crash camera. Finish drives each level to its end screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
[Collection("Game")]
public class RuleTests
{
	static wing Player { get { return wing.obj; } }

	/// <summary>
	/// Finish(4, 1) sends four Checkpoint entries, then Stunts and a Stunt click, then the finish;
	/// the 2.1 s wait passes the 2 s delay before the end screen.
	/// </summary>
	static string Finish(int rings, int stunts)
	{
		Do(Enumerable.Repeat("enter Checkpoint", rings).Concat(Enumerable.Repeat("enter Stunts", stunts).SelectMany(s => new[] { s, "click Stunt" })).ToArray());
		return Do("enter Finishpoint", "wait 2.1");
	}

	[Fact]
	public void Complete_screen_unlocks_achievements_for_levels_unlocked_and_suits_owned()
	{
		New();
		// Level 9 with suits flagged 11011 unlocks achievements 0–9 except 6; a plain level 3 run
		// then unlocks only 0.
		PlayerPrefs.SetInt("Totallevelsunlocked", 9);
		PlayerPrefs.SetString("Totalupgradeunlocked", "11011");
		Do("wait 5", "click Play", "wait 0.6", "click Level9", "wait 0.6", "click Playlevel", "wait 4.1");
		Finish(7, 3);
		Assert.True(Active("Levelcomplete"));
		Assert.Equal(10, PlayerPrefs.GetInt("Totallevelsunlocked"));
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 7, 8, 9 }, PlayGameServicesHandler.Instance.Achievements.OrderBy(a => a));

		Level(3);
		Do("wait 4");
		Finish(4, 1);
		Assert.Equal(new[] { 0 }, PlayGameServicesHandler.Instance.Achievements);
	}

	[Fact]
	public void Stars_follow_the_time_left_and_a_replay_unlocks_nothing()
	{
		Level(3);
		// Raising the count to 5 after level 3 starts means its completion unlocks nothing. 126.1
		// s gone gives two stars; 179.8 s gives one, shown as 02:59.
		PlayerPrefs.SetInt("Totallevelsunlocked", 5);
		Do("wait 126");
		Finish(4, 1);
		Assert.Equal(new[] { "Star1", "Star2" }, new[] { "Star1", "Star2", "Star3" }.Where(Active));
		Assert.Equal(5, PlayerPrefs.GetInt("Totallevelsunlocked"));

		Level(3);
		Do("wait 179.7");
		Finish(4, 1);
		Assert.Equal(new[] { "Star1" }, new[] { "Star1", "Star2", "Star3" }.Where(Active));
		Assert.Equal("02:59", Text("Time"));
	}

	[Fact]
	public void Rate_prompt_comes_once_on_its_level_with_its_bonus()
	{
		// Level 2 with 3 rings and a stunt pays 600 on top of 1000. Rate then adds 500 and sets
		// Israted, so a second completion skips the prompt.
		Level(2);
		Do("wait 4");
		Finish(3, 1);
		Assert.Equal(1600, PlayerPrefs.GetInt("Totalcashavailable"));
		Do("click Next");
		Assert.True(Active("Rateset"));
		Assert.Equal("Enjoying the flight? Rate it for 500 coins", Text("Ratetext"));
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Do("click Rate"));
		Assert.Equal("true", PlayerPrefs.GetString("Israted"));
		Assert.Equal(2100, PlayerPrefs.GetInt("Totalcashavailable"));
		Assert.Equal("Menu", Application.loadedLevelName);

		PlayerPrefs.SetInt("Totallevelsunlocked", 2);
		Do("wait 1", "click Suitsback", "wait 1", "click Level2", "wait 1", "click Playlevel", "wait 4.1");
		Finish(3, 1);
		Do("click Next");
		Assert.False(Active("Rateset"));
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Player_sound_fades_only_when_the_sound_changes()
	{
		Flying();
		AudioSource source = Get<AudioSource>("Source6");
		// A left lean fades Source6 in; switching straight to a right lean keeps full volume,
		// while release to Glide fades again.
		Do("wait 1", "drag -60 0", "wait 0.2");
		Assert.True(source.volume < 1);
		Do("wait 1", "drag 60 0", "wait 0.2");
		Assert.True(Player._charanim.GetBool("Rightlean"));
		Assert.Equal(1, source.volume);
		Do("release", "wait 0.2");
		Assert.Equal("Glide", source.clip.name);
		Assert.True(source.volume < 1);
	}

	[Fact]
	public void Leaving_a_locked_suit_falls_back_to_the_last_unlocked_one()
	{
		New();
		// Leaving the page on locked suit 3 falls back to owned suit 2, so _count is 1 and
		// Playernumber 2.
		PlayerPrefs.SetString("Totalupgradeunlocked", "11000");
		Do("wait 5", "click Play", "wait 1", "click Level1", "wait 1", "click Nextsuit", "click Nextsuit", "click Suitsback", "wait 1");
		Assert.Equal(1, Get<Upgradepage>("Upgradepage")._count);
		Assert.Equal(new[] { "Wing3", "Wing4" }, Enumerable.Range(1, 10).Select(i => "Wing" + i).Where(Active));
		Do("click Level1", "wait 1", "click Playlevel");
		Assert.Equal(2, UIcontrol.Playernumber);
	}

	[Fact]
	public void Stunt_hint_pauses_only_at_the_first_pickup_and_no_boost_starts_in_a_stunt()
	{
		Level(2);
		// Boost is refused during a stunt, and the second pickup does not pause.
		Do("wait 4", "enter Stunts", "click Stunt", "click Boost");
		Assert.False(Player.Isbooster);
		Do("wait 2.1", "enter Stunts");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("Stuntbuttonhint"));
	}

	[Fact]
	public void Crash_in_first_person_keeps_the_camera_close()
	{
		Flying();
		// A first-person crash keeps the near clip at 0.01 and Playercam at z 0 instead of -5.
		Do("click Camview", "enter Rock");
		Assert.Equal(0.01f, Find("Camera").GetComponent<Camera>().nearClipPlane);
		Assert.Equal(0, Find("Playercam").transform.localPosition.z);
	}
}

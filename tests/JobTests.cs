using UnityEngine;
using Xunit;
using static Play;

[Collection("Game")]
public class JobTests
{
	[Fact]
	public void Splash_writes_the_defaults_and_loads_the_menu_after_3_s()
	{
		New();
		Do("wait 2.9");
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Equal(1000, PlayerPrefs.GetInt("Totalcashavailable"));
		Assert.Equal("10000", PlayerPrefs.GetString("Totalupgradeunlocked"));
		Assert.Equal(new[] { 1, 5, 7, 9 }, new[] { PlayerPrefs.GetInt("Totallevelsunlocked"), PlayerPrefs.GetInt("Charcount_2"), PlayerPrefs.GetInt("Charcount_3"), PlayerPrefs.GetInt("Charcount_4") });
		Assert.Equal("false", PlayerPrefs.GetString("Israted"));
		Assert.Equal("false", PlayerPrefs.GetString("Isshared"));
		Do("wait 0.2");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}

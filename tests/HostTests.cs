/*
 * Checks that saved values survive a restart: one game buys plot 2's rice seed with 700 coins, and
 * its preferences file, split into key=value lines, starts a second game that must show the coins,
 * the crop, the unlock and RateUs=2.
 */
using Xunit;

public class HostTests
{
	[Fact]
	public void SavedValuesLastToTheNextRun ()
	{
		string prefs;
		using (Game first = new Game ("Score1=700", "Corn=1")) {
			first.Do ("send Canvas Play", "drag Seed_Rice Plot2");
			prefs = System.IO.File.ReadAllText (first.Prefs);
		}
		using Game second = new Game (prefs.Split ('\n', System.StringSplitOptions.RemoveEmptyEntries));
		second.Do ("send Canvas Play");
		Assert.Contains ("text=\"700\"", second.Do ("show Coins"));
		Assert.Contains ("child Rice active=True", second.Do ("show PlotHolder2"));
		Assert.Contains ("active=False", second.Do ("show LockCorn"));
		Assert.Contains ("pref RateUs=2", second.Do ("prefs"));
	}
}

/*
 * Runs Player.Main end to end with scripted console input and checks fields of the printed status
 * lines. The first line is the state after Start, and each later line follows one command.
 */
using Xunit;

public class PlayerTests {
	static string[] Run (string events) {
		var output = new StringWriter ();
		Console.SetIn (new StringReader (events));
		Console.SetOut (output);
		Player.Main ();
		return output.ToString ().TrimEnd ().Split ('\n');
	}
	[Fact]
	public void StartShowsTheClock () {
		// Outside 06:00 to 18:00 the display is expected to read 12:00. The previous minute is
		// also accepted in case the clock ticks over during the run.
		static string Clock (DateTime now) => now.Hour is >= 6 and < 18 ? now.ToString ("HH:mm") : "12:00";
		Assert.Contains (Run ("")[0][5..10], new[] { Clock (DateTime.Now), Clock (DateTime.Now.AddMinutes (-1)) });
	}
	[Fact]
	public void TimeSliderSetsClockAndSun () {
		var lines = Run ("slider 0.25\nslider 0.8329");
		Assert.StartsWith ("time 09:00 sun 5 -45 ", lines[1]);
		Assert.StartsWith ("time 15:59 ", lines[2]);
	}
	[Fact]
	public void VolcanoErupts2SecondsAfterPage52UntilLeft () {
		var lines = Run ("page 52\nwait 1.9\nwait 0.2\npage 1\nwait 0.02");
		// Fields 10 and 11 are the particle and sound flags; the first letters of each pair, T or
		// F, are joined across all six lines.
		Assert.Equal ("FFFFFFTTTTFF", string.Concat (lines.Select (line => line.Split (' ')[10][0] + line.Split (' ')[11][..1])));
	}
	[Fact]
	public void PhysicsStepsSetWindAndTexture () {
		var lines = Run ("camera 5\nwait 0.02\ncamera 30\nwait 51");
		Assert.Contains ("wind 0.5 texture 0.0004", lines[2]);
		Assert.Contains ("wind 1 texture 0.0", lines[4]);
	}
	[Fact]
	public void FirstFrameAppliesTheCameraSettings () => Assert.Equal (new[] { "NORMAL UNKNOWN_FORMAT", "CONTINUOUSAUTO RGB888" }, Run ("wait 0.02").Select (line => line.Split ("FOCUS_MODE_")[1]));
	[Fact]
	public void FlashSwapsTheTorch () => Assert.Equal (new[] { "False", "True", "False" }, Run ("flash\nflash").Select (line => line.Split (' ')[13]));
	[Fact]
	public void QuitStopsReadingEvents () => Assert.Equal (2, Run ("quit\nslider 0.25").Length);
}

/*
 * Checks the fear that the shadow raises and that GlobalVars lowers over time, reading it from
 * GlobalVars._playerD and stepping time with engine frames.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class FearTests : SceneTest {
	private GlobalVars globals => Find<GlobalVars>("GameManager");

	private static void Shadow(string message) {
		GameObject.Find("Shadow").SendMessage(message);
	}

	[Fact]
	public void LookingAtAFearObjectInReachRaisesFearUntilTheLookEnds() {
		Scene.Walk(57);
		Shadow("OnMouseEnter");
		Engine.Frame();
		// At 3 units from the shadow, the first frame is expected to give 8 and one more second to
		// give 10; the level then holds after the look ends.
		Assert.Equal(10 * 3 / 5f + 2, globals._playerD.FearLevel, 3);
		Assert.Contains("PlayClipAtPoint scream", printed.ToString());
		Engine.Run(1);
		Assert.Equal(10, globals._playerD.FearLevel, 3);
		Shadow("OnMouseExit");
		Engine.Run(2);
		Assert.Equal(10, globals._playerD.FearLevel, 3);
	}

	[Fact]
	public void OutOfReachNothingHappensAndTheFirstBurstComesAgainAfterTheCooldown() {
		Scene.Walk(54);
		Shadow("OnMouseEnter");
		Engine.Run(1);
		Assert.Equal(0, globals._playerD.FearLevel);
		Scene.Walk(56);
		Shadow("OnMouseEnter");
		// The 46 seconds cover the cooldown, after which a second scream is expected.
		Engine.Run(46);
		Assert.Equal(2, Regex.Matches(printed.ToString(), "scream").Count);
	}

	[Fact]
	public void FearFallsBy2Or1UnderATenthOrAQuarterOfFearSecsOnlyAfter5QuietSecondsAndStaysInRange() {
		PlayerClass player = globals._playerD;
		// Each tuple gives FearSecs, the quiet seconds made by moving FearSecCount back, and the
		// expected fall over 2 seconds.
		foreach((float secs, float quiet, float fall) in new[] { (5f, 5f, 2f), (20f, 5f, 1f), (30f, 5f, 0f), (5f, 0f, 0f) }) {
			player.FearLevel = 50;
			player.FearSecs = secs;
			player.FearSecCount = Time.time - quiet;
			globals.TicCount = 0;
			Engine.Run(2);
			Assert.Equal(50 - fall, player.FearLevel);
			Assert.Equal(quiet > 0 ? secs - 1 : secs, player.FearSecs);
		}
		player.FearLevel = 150;
		Engine.Frame();
		Assert.Equal(100, player.FearLevel);
		player.FearLevel = -3;
		Engine.Frame();
		Assert.Equal(0, player.FearLevel);
	}

	[Fact]
	public void TheHintTipClearsFrom5SecondsAfterTheHintTime() {
		Messenger<float>.Broadcast("SendNewHintTime", Time.time + 1);
		// 95 frames of 0.0625 s reach 5.9375 s, just short of the hint time plus 5 (6 s from now);
		// the next frame reaches it.
		Engine.Run(5.9375f);
		Assert.DoesNotContain(("", 2), tips);
		Engine.Frame();
		Assert.Contains(("", 2), tips);
	}
}

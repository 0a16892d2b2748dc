/*
 * Clicks the main menu's buttons through the engine, which sees a click only in the frame after
 * Engine.Click, so each click is followed by one frame.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : SceneTest {
	private void Click(float x, float y) {
		Engine.Click(x, y);
		Engine.Frame();
	}

	[Fact]
	public void EachButtonLoadsItsLevelAndExitQuits() {
		Screen.SetResolution(1024, 768, false);
		Click(460, 390);
		Assert.Equal(3, Application.loadedLevel);
		Click(460, 440);
		Assert.Equal(2, Application.loadedLevel);
		Click(460, 490);
		Assert.Equal(4, Application.loadedLevel);
		Click(460, 540);
		Assert.Contains("Application.Quit", printed.ToString());
	}

	[Fact]
	public void ClicksBesideTheButtonsDoNothingAndTheButtonsFollowTheScreen() {
		Screen.SetResolution(1024, 768, false);
		// Both of these points miss the buttons at 1024 by 768, so no level loads.
		Click(440, 390);
		Click(460, 428);
		Screen.SetResolution(800, 600, false);
		Click(460, 390);
		Assert.Equal(0, Application.loadedLevel);
		Click(350, 310);
		Assert.Equal(3, Application.loadedLevel);
		Assert.DoesNotContain("Application.Quit", printed.ToString());
	}
}

/*
 * Runs the example walk on a cleared scene, since SceneTest has already built one, and checks that
 * the key lines of its output appear.
 */
using Xunit;

public class StartTests : SceneTest {
	[Fact]
	public void TheExampleWalksThroughTheScene() {
		Clear();
		Program.Main();
		string walk = printed.ToString();
		foreach(string line in new[] { "Door angle 27", "PlayPlayerSound 5", "\"Dayum thats locked, bro\"", "PlayClipAtPoint locked", "PlayPlayerSound 17", "\"A Foot Stool\"", "LockedDoor angle 27", "Stool(Clone) at x 34", "PlayClipAtPoint scream", "Animation.Play Ending on Player", "PlayPlayerSound 30", "Application.LoadLevel 3" })
			Assert.Contains(line, walk);
	}
}

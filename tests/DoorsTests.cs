/*
 * Checks the two doors of the example scene. An InDoorRange broadcast stands in for pointing at a
 * door, and PressE stands in for the key. After a few seconds of frames the swing is read from the
 * door's y angle, which the engine keeps within 0 to 360.
 */
using UnityEngine;
using Xunit;

public class DoorsTests : SceneTest {
	/// <summary>
	/// Doors are told through this broadcast whether they are pointed at; the walk sends them no
	/// mouse messages.
	/// </summary>
	private static void Point(bool atDoor) {
		Messenger<bool>.Broadcast("InDoorRange", atDoor);
	}

	[Fact]
	public void EInReachOpensTheDoorAndEAgainClosesIt() {
		Doors door = Find<Doors>("Door");
		Scene.Walk(9);
		Point(true);
		Assert.Contains(("Press E to open", 1), tips);
		PressE();
		Engine.Run(3);
		Assert.True(door.Open);
		Assert.InRange(door.transform.localEulerAngles.y, 265f, 275f);
		Point(false);
		Point(true);
		Assert.Contains(("Press E to close", 1), tips);
		PressE();
		Engine.Run(3);
		Assert.False(door.Open);
		Assert.InRange(door.transform.localEulerAngles.y, 0f, 5f);
	}

	[Fact]
	public void BeyondReachEDoesNothingWhileChangeDoorSwingsTheDoors() {
		Doors door = Find<Doors>("Door");
		// x 6.9 is 3.1 short of the door at 10, which is out of reach, while x 9 in the test above
		// is in reach.
		Scene.Walk(6.9f);
		Point(true);
		PressE();
		Engine.Run(3);
		Assert.Equal(0f, door.transform.localEulerAngles.y);
		Assert.DoesNotContain(("Press E to open", 1), tips);
		Messenger<bool>.Broadcast("ChangeDoor", true);
		Engine.Run(3);
		Assert.True(door.Open);
		Assert.InRange(door.transform.localEulerAngles.y, 265f, 275f);
		Messenger<bool>.Broadcast("ChangeDoor", false);
		Engine.Run(3);
		Assert.InRange(door.transform.localEulerAngles.y, 0f, 5f);
		// A disabled door ignores ChangeDoor.
		door.enabled = false;
		Messenger<bool>.Broadcast("ChangeDoor", true);
		Assert.False(door.Moveing);
	}

	[Fact]
	public void ALockedDoorStaysShutUntilItsKeyIsHeld() {
		Doors door = Find<Doors>("LockedDoor");
		Scene.Walk(18);
		Point(true);
		PressE();
		Engine.Run(3);
		Assert.Contains(("Dayum thats locked, bro", 1), tips);
		Assert.Contains("PlayClipAtPoint locked", printed.ToString());
		Assert.Equal(0f, door.transform.localEulerAngles.y);
		Point(false);
		Scene.Walk(24);
		PressE();
		Scene.Walk(18);
		Point(true);
		PressE();
		Engine.Run(3);
		Assert.True(door.Open);
	}

	[Fact]
	public void OnlyDoorNPlaysItsSoundAndNotAgainWithinTheTrackLength() {
		Assert.Equal(1, Find<Doors>("Door").InstanceNum);
		Assert.Equal(2, Find<Doors>("LockedDoor").InstanceNum);
		// The second number picks the door by InstanceNum, so 2 is the locked door, whose sound ID
		// is 6. A repeat 0.5 s later is ignored, and one 1 s after the first plays again.
		Messenger<float, int>.Broadcast("GetTrackLength", 1, 2);
		Engine.Run(0.5f);
		Messenger<float, int>.Broadcast("GetTrackLength", 1, 2);
		Assert.Equal(new[] { 6 }, sounds);
		Engine.Run(0.5f);
		Messenger<float, int>.Broadcast("GetTrackLength", 1, 2);
		Assert.Equal(new[] { 6, 6 }, sounds);
	}
}

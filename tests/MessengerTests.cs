/*
 * Checks the Messenger. Listeners are kept per event name and argument types, hear a broadcast in
 * the order they were added, and are removed by the same delegate. A missing listener matters only
 * when REQUIRE_LISTENER is given.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class MessengerTests : SceneTest {
	[Fact]
	public void EveryListenerOfTheEventGetsTheBroadcast() {
		List<string> heard = new List<string>();
		Callback<int> first = id => heard.Add("first " + id);
		Messenger<int>.AddListener("Ping", first);
		Messenger<int>.AddListener("Ping", id => heard.Add("second " + id));
		// This two-argument listener on "Ping" hears only the two-argument broadcast, never the
		// one-argument ones.
		Messenger<int, string>.AddListener("Ping", (id, text) => heard.Add(text + " " + id));
		Messenger<int>.Broadcast("Ping", 1);
		Messenger<int, string>.Broadcast("Ping", 2, "pair");
		Messenger<int>.RemoveListener("Ping", first);
		Messenger<int>.Broadcast("Ping", 3);
		Assert.Equal(new[] { "first 1", "second 1", "pair 2", "second 3" }, heard);
	}

	[Fact]
	public void NoListenerIsNothingUnlessOneIsRequired() {
		Messenger<int>.RemoveListener("Nobody", id => { });
		Messenger<int>.Broadcast("Nobody", 1);
		Messenger<string, int>.Broadcast("Nobody", "a", 1);
		Assert.Throws<Exception>(() => Messenger<int>.Broadcast("Nobody", 1, MessengerMode.REQUIRE_LISTENER));
	}
}

/*
 * Checks EventHelper, a static registry that keys listeners by event type and reaches those whose
 * argument types match what is dispatched. The constructor clears both events these tests use,
 * since listeners stay registered in the shared static state from one test to the next.
 */
using System;
using Xunit;

public class EventHelperTests
{
    public EventHelperTests()
    {
        EventHelper.RemoveAllListener(GameEventType.ServerPing);
        EventHelper.RemoveAllListener(GameEventType.SMail);
    }

    [Fact]
    public void ListenersAreFoundByEventAndSignature()
    {
        string heard = null;
        Action<string> onPing = s => heard = "ping " + s;
        EventHelper.AddListener(GameEventType.ServerPing, onPing);
        EventHelper.AddListener(GameEventType.SMail, (string s) => heard = "mail " + s);
        // Another signature on the same event is not added.
        EventHelper.AddListener(GameEventType.ServerPing, (int i) => heard = "int");

        EventHelper.Dispatch(GameEventType.ServerPing, "a");
        Assert.Equal("ping a", heard);
        EventHelper.Dispatch(GameEventType.SMail, "b");
        Assert.Equal("mail b", heard);

        heard = null;
        // An int dispatch, or one with no arguments, finds no listener on ServerPing, because the
        // int listener was never added.
        EventHelper.Dispatch(GameEventType.ServerPing, 1);
        EventHelper.Dispatch(GameEventType.ServerPing);
        Assert.Null(heard);

        EventHelper.RemoveListener(GameEventType.ServerPing, onPing);
        EventHelper.Dispatch(GameEventType.ServerPing, "c");
        Assert.Null(heard);
    }

    [Fact]
    public void EveryListenerOfAnEventHears()
    {
        int first = 0, second = 0;
        Action<int, int> a = (x, y) => first = x + y;
        EventHelper.AddListener(GameEventType.ServerPing, a);
        EventHelper.AddListener(GameEventType.ServerPing, (int x, int y) => second = x * y);

        // Both two-int listeners hear the one dispatch: 2 + 3 = 5 and 2 * 3 = 6.
        EventHelper.Dispatch(GameEventType.ServerPing, 2, 3);
        Assert.Equal((5, 6), (first, second));

        EventHelper.RemoveListener(GameEventType.ServerPing, a);
        // Only the product listener is left, so first stays 5 and second becomes 4 * 4 = 16.
        EventHelper.Dispatch(GameEventType.ServerPing, 4, 4);
        Assert.Equal((5, 16), (first, second));
    }
}

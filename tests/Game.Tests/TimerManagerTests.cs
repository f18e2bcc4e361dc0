/*
 * These tests drive TimerManager's static registry by stepping the Host clock and calling onTick.
 * Registrations are shared across tests, so the constructor clears them all first.
 */
using System;
using UnityEngine;
using Xunit;

public class TimerManagerTests
{
    public TimerManagerTests()
    {
        TimerManager.UnRegister();
    }

    // GameManager.Update ticks the timers once a frame.
    static void Frame(float seconds)
    {
        Host.Step(seconds);
        TimerManager.onTick();
    }

    [Fact]
    public void TimerFiresAfterItsIntervalAsOftenAsItsCount()
    {
        int fired = 0;
        // With an interval of 0.5 s and a count of 2, the timer fires at 0.5 s and 1.0 s, and
        // never after.
        TimerManager.Register(0.5f, 2, p => fired++);

        Frame(0.25f);
        Assert.Equal(0, fired);
        Frame(0.25f);
        Assert.Equal(1, fired);
        Frame(0.5f);
        Assert.Equal(2, fired);
        Frame(0.5f);
        Frame(0.5f);
        Assert.Equal(2, fired);
    }

    [Fact]
    public void KeyedTimerRepeatsUntilUnregistered()
    {
        int fired = 0;
        // With a count of 0, this keyed timer keeps firing each 0.1 s until it is removed by its
        // key.
        TimerManager.Register("tick", 0.1f, 0, p => fired++);
        Frame(0.1f);
        Frame(0.1f);
        Assert.Equal(2, fired);
        Assert.NotNull(TimerManager.GetTimer("tick"));

        TimerManager.UnRegister("tick");
        Frame(0.1f);
        Assert.Equal(2, fired);
        Assert.Null(TimerManager.GetTimer("tick"));
    }

    [Fact]
    public void ThrowingCallbackDoesNotStopTheOthers()
    {
        object[] got = null;
        // The throwing timer is registered first, so it ticks before the other one.
        TimerManager.Register(0.1f, p => throw new InvalidOperationException());
        // The trailing arguments reach the callback as its object array.
        TimerManager.Register(0.1f, p => got = p, "a", 1);

        Frame(0.1f);

        Assert.Equal(new object[] { "a", 1 }, got);
    }
}

/*
 * Exercises the event bus and delayed game events directly. A listener registered for the base
 * AbsAchievementEvent hears a posted BoxingAchievementEvent until it is unregistered. A GameStart
 * posted with a one-second delay appears only after the second half-second step, following the
 * "half" marker.
 */
using System;
using Jalrinor.Achievements;
using Jalrinor.Boxing.Achievements;
using Jalrinor.Events;
using UnityEngine;
using Xunit;

public class FrameworkTests : SceneTest
{
    [Fact]
    public void PostedEventReachesBaseTypeListenerUntilUnregistered()
    {
        string heard = null;
        Action<AbsAchievementEvent> listener = e => heard = e.GetKey();
        EventManager.GetInstance().Register(listener);
        EventManager.GetInstance().Post(new BoxingAchievementEvent("x"));
        Assert.Equal("x", heard);

        EventManager.GetInstance().Unregister(listener);
        EventManager.GetInstance().Post(new BoxingAchievementEvent("y"));
        // heard keeps "x", which proves "y" never reached the removed listener.
        Assert.Equal("x", heard);
    }

    [Fact]
    public void DelayedGameEventArrivesAfterItsDelay()
    {
        string output = Capture(() =>
        {
            GameEvent.Post(GameEvent.GameEventType.GameStart, 1f, player1);
            Engine.Step(0.5f);
            Console.WriteLine("half");
            Engine.Step(0.5f);
        });
        Assert.Contains("half\nevent GameStart", output);
    }
}

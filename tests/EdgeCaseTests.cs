/*
 * Drives single components through their boundary cases: speed thresholds and game state for the
 * world scroller, the refusal paths of the continue panel, an offline purchase button, an unset or
 * expired double-reward timer, and destroyed objects. Each test builds its scene with the Scene
 * helpers and sets GameState.Instance or AdController.Instance. It then steps the engine and reads
 * back the shared variables it handed to the component.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class EdgeCaseTests : Scene
{
    [Fact]
    public void WorldScrollerSpeedFollowsThresholdsAndState()
    {
        // The test keeps these FloatVariables so it can read back what the scroller writes,
        // without querying the scroller.
        var speed = Float(0);
        var distance = Float(150);
        var desired = Float(0);
        var scroller = Make<WorldScroller>(s =>
        {
            s.objectSet = So<WorldObjectRuntimeSet>(); s.speed = speed; s.distance = Ref(distance);
            s.acceleration = Ref(Float(0)); s.MaxSpeed = Ref(Float(0)); s.desiredSpeed = Ref(desired);
            s.speedIncrease = 5;
            s.distanceSpeedIncrease = new List<int> { 0, 100, 200 };
            s.canDrive = true;
        });
        GameState.Instance.state = GameState.State.Playing;
        Engine.Step(0.1f);
        // At distance 150, two of the three thresholds (0 and 100) are passed, and the desired
        // speed is 15, three steps of speedIncrease 5.
        Assert.Equal(15f, desired.Value);

        // Below every threshold none is passed: the count stays -1.
        scroller.distanceSpeedIncrease = new List<int> { 500 };
        Engine.Step(0.1f);
        // With no threshold passed, the desired speed is one step of 5.
        Assert.Equal(5f, desired.Value);

        GameState.Instance.state = GameState.State.Menu;
        Engine.Step(0.1f);
        // Outside the Playing state, the scroller drops the speed to 0.
        Assert.Equal(0f, speed.Value);

        GameState.Instance.state = GameState.State.Playing;
        scroller.SetCanDrive(false);
        Engine.Step(0.1f);
        // With driving switched off, the speed is also 0, even while the state is Playing.
        Assert.Equal(0f, speed.Value);
    }

    [Fact]
    public void ContinuePanelRefusesWithoutContinuesOrShinies()
    {
        var remaining = Float(0);
        // A shiny total of -1 cannot cover any cost, so the shiny route stays closed.
        var totalShinies = Float(-1);
        var continued = 0;
        var panel = Make<ContinuePanel>(p =>
        {
            p.txtCountdown = Tmp(); p.txtRemaining = Tmp(); p.txtShinyAmount = Tmp();
            p.watchAd = Make<Button>(); p.btnShiniesContinue = Make<Button>();
            p.ContinuesRemaining = Ref(remaining);
            p.totalShinies = totalShinies; p.collectedCurrency = Float(5); p.InProgressCurrency = Float(0);
            p.onContinue.AddListener(() => continued++);
        });
        AdController.Instance.adReady = true;
        Engine.Step(0.1f);
        // No continues remain, so neither button is offered, even though an ad is ready.
        Assert.False(panel.btnShiniesContinue.interactable || panel.watchAd.interactable);

        remaining.Value = 1;
        panel.ContinueShinies();
        // Even with a continue available, the shinies cannot pay, so the count is untouched and
        // onContinue is not raised.
        Assert.Equal(1f, remaining.Value);
        Assert.Equal(0, continued);
    }

    [Fact]
    public void BuyButtonOfflineAndLocked()
    {
        var log = new StringWriter();
        // Console output is captured so the test can prove that clicking while offline prints
        // nothing.
        Console.SetOut(log);
        var skin = So<Character>(c =>
        {
            c.id = "kart003";
            c.baseCharacter = So<Character>();
            c.ability = So<AbilitySO>(a => a.type = AbilitySO.AbilityType.Dash);
        });
        Make<Purchasing>(p => p.characterSet = So<CharacterSet>());
        var buy = Make<ButtonBuyWithIAP>(b =>
        {
            b.text = Tmp(); b.button = Make<Button>(); b.selectedCharacter = skin; b.isLoggedIn = Ref(Float(0));
        });
        // The character set is empty and isLoggedIn is 0, so no price is known and the offline
        // label is shown straight after creation.
        Assert.Equal("Price not available offline", buy.text.text);
        buy.OnClick();
        Assert.Empty(log.ToString());

        Engine.Step(0.1f);
        // After one frame, this skin, which has a base character and an ability, shows as locked
        // and its button is disabled.
        Assert.Equal("Locked", buy.text.text);
        Assert.False(buy.button.interactable);
    }

    [Fact]
    public void DoubleButtonAcceptUnsetAndExpired()
    {
        var end = So<StringVariable>();
        var button = Make<DoubleButtonAccept>(d =>
        {
            d.gameObject.AddComponent<Button>();
            d.gameEvent = So<GameEvent>();
            d.timerEnd = end;
            d.timer = Tmp();
        });
        Engine.Step(0.1f);
        // An unset end time is filled with today's long date, which parses as midnight, so the
        // timer reads zero.
        Assert.Equal(DateTime.Now.ToLongDateString(), end.Value);
        Assert.Equal("00:00:00", button.timer.text);

        // Midnight today has passed: expired, offered again while an ad is ready.
        AdController.Instance.adReady = true;
        Engine.Step(0.1f);
        Assert.Equal("00:00:00", button.timer.text);
        // The end time has passed, so the button is offered again now that an ad is ready.
        Assert.True(button.GetComponent<Button>().interactable);

        button.OnClick();
        // A click sets the end about ten minutes ahead. The range leaves room for the time that
        // passes while the test runs.
        Assert.InRange((Convert.ToDateTime(end.Value) - DateTime.Now).TotalMinutes, 9, 10);
    }

    [Fact]
    public void DestroyedObjectsReadAsNull()
    {
        var state = GameState.Instance;
        state.state = GameState.State.Dead;
        Object.Destroy(state.gameObject);
        // Destroy is deferred: the object can still be found until the next step.
        Assert.Same(state, Object.FindObjectOfType<GameState>());
        Engine.Step(0.1f);
        // After the step, the destroyed component compares equal to null through Unity's
        // overloaded equality, although the reference itself is still held.
        Assert.True(state == null);
        Assert.Null(Object.FindObjectOfType<GameState>());
        // Reading Instance again yields an object in the Menu state, not the Dead state set
        // earlier.
        Assert.Equal(GameState.State.Menu, GameState.Instance.state);
    }
}

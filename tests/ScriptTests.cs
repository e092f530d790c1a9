/*
 * Covers one behaviour for each game script. Each test builds a minimal scene through the Scene
 * helpers, drives it with Engine.Step or Run, and asserts on the variables, UI components and
 * events it wired in. State is shared through FloatVariable, StringVariable and set
 * ScriptableObjects that the test keeps a handle to, so values the component writes are read back
 * directly. GameState.Instance and AdController.Instance gate several behaviours, and the tests
 * set them before stepping. Timing checks use whole numbers of fixed steps, so the elapsed seconds
 * are exact, or they bound the result with a range.
 */
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

public class ScriptTests : Scene
{
    [Fact]
    public void AbilitiesButtonWigglesWhileAnAbilityCanBePaid()
    {
        var set = So<AbilitySet>();
        // One ability is at level 2 and the other is left at its default level; both are
        // available.
        set.Items.Add(So<AbilitySO>(a => { a.Available = true; a.abilityLevel = 2; }));
        set.Items.Add(So<AbilitySO>(a => a.Available = true));
        var exp = Float(150);
        var button = Make<AbilitiesButton>(b =>
        {
            b.TotalEXP = exp;
            b.abilitySet = set;
            b.scale = b.gameObject.AddComponent<TweenScale>();
            b.rot = b.gameObject.AddComponent<TweenRot>();
        });
        Engine.Step(0.1f);
        // With 150 EXP, the button stays still for this set.
        Assert.False(button.rot.enabled);

        exp.Value = 200;
        button.Refresh();
        // 200 EXP is enough, so both tweens run.
        Assert.True(button.scale.enabled && button.rot.enabled);

        // The rotation is moved off identity so the next assert can prove that stopping the wiggle
        // resets it.
        button.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 10));
        exp.Value = 199;
        button.Refresh();
        Assert.False(button.scale.enabled || button.rot.enabled);
        // At 199 EXP, both tweens stop and the rotation snaps back to identity.
        Assert.Equal(Quaternion.identity, button.transform.rotation);
    }

    [Fact]
    public void AbilityMenuTakesTheListAsItsFirstPage()
    {
        var controller = Make<ScrollPositionController>();
        // The controller sits in a private serialized field, so it is set by reflection as the
        // inspector would set it.
        var view = Make<AbilityMenuScrollView>(v => Inspect(v, "scrollPositionController", controller));
        var list = new List<AbilitySO> { So<AbilitySO>(), So<AbilitySO>() };
        view.UpdateData(list);
        // The whole list becomes the single page at index 0, so the controller is told there is
        // one page, not two.
        Assert.Same(list, view.cellData[0]);
        Assert.Equal(1, controller.dataCount);
    }

    [Fact]
    public void AbilityProgressBarShowsTheActivePower()
    {
        var so = So<AbilitySO>(s => { s.abilityName = "Big Magnet"; s.Activated = true; });
        // The ability and its ScriptableObject point at each other. A timer of 3 against a length
        // of 6 should read as half done.
        so.ability = Make<Ability>(a => { a.abilityScriptableObject = so; a.timer = 3; a.length = 6; });
        var barObject = new GameObject("bar");
        var bar = Make<AbilityProgressBar>(p =>
        {
            p.currentAbility = so;
            p.progressBar = barObject;
            p.abilityName = Make<Text>();
            p.progress = Make<Image>();
        });
        Engine.Step(0.1f);
        Assert.True(barObject.activeSelf);
        // The fill is 3 / 6 = 0.5, and the bar shows the active ability's name.
        Assert.Equal(0.5f, bar.progress.fillAmount);
        Assert.Equal("Big Magnet", bar.abilityName.text);

        so.Activated = false;
        Engine.Step(0.1f);
        // Once the ability is no longer Activated, the whole bar object is hidden.
        Assert.False(barObject.activeSelf);
    }

    [Fact]
    public void AbilityStatSumsLevelsOnEachEnable()
    {
        var set = So<AbilitySet>();
        set.Items.Add(So<AbilitySO>(a => a.abilityLevel = 2));
        set.Items.Add(So<AbilitySO>(a => a.abilityLevel = 3));
        var stat = Make<AbilityStat>(s => { s.abilitySet = set; s.txtValue = Tmp(); });
        // Toggling the object off and on causes an enable, which sums the levels: 2 + 3 gives "5".
        stat.gameObject.SetActive(false);
        stat.gameObject.SetActive(true);
        Assert.Equal("5", stat.txtValue.text);
    }

    [Fact]
    public void AchievementButtonWigglesWhileARewardWaits()
    {
        // This achievement is completed but not collected, so a reward is waiting.
        var waiting = So<Achievement>(a => a.completed = true);
        var set = So<AchievementSet>();
        set.Items.Add(waiting);
        set.Items.Add(So<Achievement>());
        var button = Make<AchievementButton>(b =>
        {
            b.achSet = set;
            b.scale = b.gameObject.AddComponent<TweenScale>();
            b.rot = b.gameObject.AddComponent<TweenRot>();
        });
        Engine.Step(0.1f);
        Assert.True(button.scale.enabled && button.rot.enabled);

        waiting.collected = true;
        button.Refresh();
        // Once the reward is collected, nothing waits and both tweens stop.
        Assert.False(button.scale.enabled || button.rot.enabled);
    }

    [Fact]
    public void AchievementsPanelRebuildsOneEntryPerAchievement()
    {
        // A prefab carrying a Text component, cloned once for each achievement.
        var entry = Engine.Prefab("entry");
        entry.AddComponent<Text>();
        var set = So<AchievementSet>();
        set.Items.Add(So<Achievement>(a => { a.achievementName = "Drive"; a.statValue = Float(5); a.maxStatValue = 5; }));
        set.Items.Add(So<Achievement>(a => { a.achievementName = "Jump"; a.statValue = Float(2); a.maxStatValue = 5; }));
        Make<AchievementController>(c => { c.achievementSet = set; c.entryPrefab = entry; });
        var viewPort = new GameObject("ViewPort").transform;
        // Two stale children stand in for entries from an earlier build.
        new GameObject("old").transform.SetParent(viewPort);
        new GameObject("old").transform.SetParent(viewPort);

        // The old entries are walked and destroyed at the end of the frame.
        Make<AchievementsPanel>(p => p.ViewPort = viewPort);
        // Straight after creation, the two old entries sit beside the two new ones, giving 4
        // children.
        Assert.Equal(4, viewPort.childCount);
        Engine.Step(0.1f);
        Assert.Equal(2, viewPort.childCount);
        // Each label reads name, value, slash, maximum.
        Assert.Equal("Drive 5/5", viewPort.GetChild(0).GetComponent<Text>().text);
        // A stat of 5 against a maximum of 5 marks the achievement completed; 2 of 5 does not.
        Assert.True(set.Items[0].completed);
        Assert.False(set.Items[1].completed);
    }

    [Fact]
    public void AdTimerCountsDownWhilePositive()
    {
        var time = Float(1);
        Make<AdTimer>(t => t.timer = Ref(time));
        Run(0.5f, 0.25f);
        // Two quarter-second steps take 1 down to 0.5.
        Assert.Equal(0.5f, time.Value);
        Run(1f, 0.25f);
        // Four more steps would reach -0.5, but the value ends at exactly 0.
        Assert.Equal(0f, time.Value);
    }

    [Fact]
    public void AlphaLerpFadesForASecondThenStops()
    {
        var lerp = Make<AlphaLerp>(a => { a.gameObject.AddComponent<SpriteRenderer>(); a.end = 1; });
        var material = lerp.GetComponent<SpriteRenderer>().material;
        Run(0.75f, 0.25f);
        // After three quarter-second steps, the material's _Colour alpha reads 0.5.
        Assert.Equal(0.5f, material.GetColor("_Colour").a);
        Run(0.5f, 0.25f);
        // Two more steps pass the one-second mark, and the component disables itself.
        Assert.False(lerp.enabled);
    }

    [Fact]
    public void BackgroundFadesAfterTheDelayThenShowsTheBiome()
    {
        var biome = new Biome(Biome.BiomeType.Snowfield, null, null, null) { BG0 = new Sprite(), BGFull = new Sprite() };
        var fade = Make<TweenAlpha>(t => { t.gameObject.AddComponent<Image>(); t.enabled = false; });
        var bg = Make<Background>(b =>
        {
            b.currentBiome = So<BiomeVariable>(v => v.Value = biome);
            b.BG0 = Make<Image>(); b.BG1 = Make<Image>(); b.BG2 = Make<Image>(); b.BGFull = Make<Image>();
            b.WorldBend = So<VectorVariable>(v => v.Value = new Vector3(2, 0, 0));
            b.BG0Multiplier = 1; b.BG1Multiplier = 2; b.BG2Multiplier = 3;
            b.speed = Float(2);
            b.fade = fade;
        });
        // The fade's finish is what triggers DoChange, so the biome swap waits for the tween.
        fade.onFinished.AddListener(bg.DoChange);
        Engine.Step(0.02f);

        // 60 × 0.02 / 2 − 0.125: 0.475 s.
        bg.BiomeChangeDelay();
        // 23 steps give 0.46 s, still short of 0.475 s, so the fade has not started.
        Run(0.46f, 0.02f);
        Assert.False(fade.enabled);
        Engine.Step(0.02f);
        // The 24th step reaches 0.48 s, past the delay, and the fade is enabled.
        Assert.True(fade.enabled);
        // 51 more steps let the fade finish and DoChange run.
        Run(1.02f, 0.02f);
        Assert.Same(biome.BG0, bg.BG0.sprite);
        Assert.False(bg.BG1.enabled);
        Assert.True(bg.BGFull.enabled);
        // 4 is the bend x of 2 times BG1Multiplier 2.
        Assert.Equal(4f, bg.BG1.transform.localPosition.x);
    }

    [Fact]
    public void BigMagnetPullsCoinsUntilItsTimeEnds()
    {
        Make<UnitCurrency>();
        var coin = Make<Currency>(c => c.transform.position = new Vector3(1, 0, 5));
        // Length is 0.5 + 0.25 × level 2 = 1 s.
        var so = So<AbilitySO>(s => { s.baseLength = 0.5f; s.perLevelLength = 0.25f; s.abilityLevel = 2; });
        var magnet = Make<BigMagnetAbility>(m => { m.abilityScriptableObject = so; m.enabled = false; });
        magnet.enabled = true;
        // Enabling the ability marks its ScriptableObject Activated and sets the length right
        // away.
        Assert.True(so.Activated);
        Assert.Equal(1f, magnet.length);

        // 66 steps of 1/60 s pass the one-second length, so the ability has turned itself off.
        Run(1.1f);
        Assert.False(magnet.enabled || so.Activated);
        var x = coin.transform.position.x;
        // The coin has been pulled from x 1 to about 0.4.
        Assert.InRange(x, 0.38f, 0.41f);
        Run(0.5f);
        // After the magnet ends, the coin no longer moves.
        Assert.Equal(x, coin.transform.position.x);
    }

    [Fact]
    public void BuyButtonShowsThePriceAndTheStoreDeclines()
    {
        var kart = So<Character>(c => { c.id = "kart002"; c.price = 1.99f; c.purchasable = true; });
        var set = So<CharacterSet>();
        set.Items.Add(kart);
        Make<Purchasing>(p => p.characterSet = set);
        // One frame lets Purchasing take up the set before the button asks for a price.
        Engine.Step(0.1f);
        var buy = Make<ButtonBuyWithIAP>(b => { b.text = Tmp(); b.selectedCharacter = kart; b.isLoggedIn = Ref(Float(1)); });
        Assert.Equal("Buy Now $1.99", buy.text.text);

        var log = new StringWriter();
        System.Console.SetOut(log);
        buy.OnClick();
        // The store's refusal is reported on the console, which the test captures.
        Assert.Contains("PaymentDeclined", log.ToString());
    }

    [Fact]
    public void CameraShakesWithinItsMagnitudeThenReturns()
    {
        var rest = new Vector3(0, 1, -10);
        var cam = Make<CameraShake>(c => { c.duration = 0.5f; c.magnitude = 0.1f; c.transform.localPosition = rest; });
        Engine.Step(0.1f);
        cam.DoShake();
        Run(0.2f);
        var p = cam.transform.localPosition;
        // During the shake, x and y stay within magnitude 0.1 of rest, and z is left alone.
        Assert.InRange(p.x, -0.1f, 0.1f);
        Assert.InRange(p.y, 0.9f, 1.1f);
        Assert.Equal(-10f, p.z);
        Run(0.4f);
        // By 0.6 s, past the 0.5 s duration, the position returns exactly to rest.
        Assert.Equal(rest, cam.transform.localPosition);
    }

    [Fact]
    public void CharacterButtonCopiesAnOwnedPick()
    {
        var owned = So<Character>(c => { c.id = "dolan001"; c.owned = true; c.sprites = new SpriteArray[1]; });
        var current = So<Character>();
        var selected = 0;
        var button = Make<CharacterButton>(b => { b.selectedCharacter = owned; b.currentCharacter = current; b.selectedSkinIndex = Float(2); });
        button.OnSelected.AddListener(() => selected++);
        button.OnClick();
        Assert.Equal("dolan001", current.id);
        // The sprite array is copied, not shared, so later edits to the current character don't
        // reach the owned one.
        Assert.NotSame(owned.sprites, current.sprites);
        Assert.Equal(1, selected);

        button.selectedCharacter = So<Character>(c => c.id = "kart002");
        button.OnClick();
        // An unowned pick is not copied into the current character.
        Assert.Equal("dolan001", current.id);
        // OnSelected is raised for every click, whether or not the pick is owned.
        Assert.Equal(2, selected);
    }

    [Fact]
    public void CharacterSelectTakesItsPages()
    {
        var controller = Make<ScrollPositionController>();
        var view = Make<CharacterSelectScrollView>(v => Inspect(v, "scrollPositionController", controller));
        var pages = new List<List<Character>> { new List<Character>(), new List<Character>() };
        view.UpdateData(pages);
        // Unlike the ability menu, the page list is taken as it is, one cell per page, so the
        // count is 2.
        Assert.Same(pages, view.cellData);
        Assert.Equal(2, controller.dataCount);
    }

    [Fact]
    public void CharacterStatCountsOwnedBaseCharacters()
    {
        var owned = So<Character>(c => c.owned = true);
        var set = So<CharacterSet>();
        // The third character has a base character, so it is a skin and is not counted; one of the
        // two base characters is owned, giving "1/2".
        set.Items.AddRange(new[] { owned, So<Character>(), So<Character>(c => { c.owned = true; c.baseCharacter = owned; }) });
        var check = new GameObject("check");
        var stat = Make<CharacterStat>(s => { s.characterSet = set; s.txtValue = Tmp(); s.objCheck = check; });
        Assert.Equal("1/2", stat.txtValue.text);
        Assert.False(check.activeSelf);

        set.Items[1].owned = true;
        stat.gameObject.SetActive(false);
        // Owning the second base character and re-enabling gives 2/2, which shows the check.
        stat.gameObject.SetActive(true);
        Assert.True(check.activeSelf);
    }

    [Fact]
    public void ContinuePanelCountsDownAndContinues()
    {
        var remaining = Float(2);
        var total = Float(10);
        var inProgress = Float(0);
        int timedOut = 0, continued = 0;
        var panel = Make<ContinuePanel>(p =>
        {
            p.txtCountdown = Tmp(); p.txtRemaining = Tmp(); p.txtShinyAmount = Tmp();
            p.watchAd = Make<Button>(); p.btnShiniesContinue = Make<Button>();
            p.ContinuesRemaining = Ref(remaining);
            p.totalShinies = total; p.collectedCurrency = Float(5); p.InProgressCurrency = inProgress;
            p.countdownTime = 3; p.shinyCost = 8;
            p.onTimeOut.AddListener(() => timedOut++);
            p.onContinue.AddListener(() => continued++);
        });
        Assert.Equal("Continues Remaining: 2", panel.txtRemaining.text);
        Assert.Equal("8 x", panel.txtShinyAmount.text);
        // The in-progress total is 10 shinies plus 5 collected = 15.
        Assert.Equal(15f, inProgress.Value);
        // 10 shinies cover the cost of 8, so the shiny button is enabled.
        Assert.True(panel.btnShiniesContinue.interactable);

        Run(1f, 0.5f);
        // Two half-second steps take 3 down to 2, shown with two decimals.
        Assert.Equal("2.00", panel.txtCountdown.text);
        // The ad button stays off until an ad is ready, then turns on at the next frame.
        Assert.False(panel.watchAd.interactable);
        AdController.Instance.adReady = true;
        Engine.Step(0.5f);
        Assert.True(panel.watchAd.interactable);
        Run(1.5f, 0.5f);
        // Three more half-second steps bring the total to 3 s, so the countdown runs out.
        Assert.True(timedOut > 0);

        panel.ContinueShinies();
        Assert.Equal(1f, remaining.Value);
        // Paying with shinies uses one continue (2 to 1), spends 8 of 10 shinies and raises
        // onContinue once.
        Assert.Equal(2f, total.Value);
        Assert.Equal(1, continued);
    }

    [Fact]
    public void CurrencySpawnerSpawnsBurstsWhilePlaying()
    {
        var coin = Engine.Prefab("coin");
        coin.AddComponent<Currency>();
        Make<CurrencySpawner>(s => { s.currency = coin; s.spawnFrequency = 0.25f; });
        Run(1f, 0.125f);
        // Outside the Playing state, nothing spawns.
        Assert.Empty(Object.FindObjectsOfType<Currency>());

        GameState.Instance.state = GameState.State.Playing;
        Run(5f, 0.125f);
        var coins = Object.FindObjectsOfType<Currency>();
        // After 40 steps of 0.125 s there are ten coins, the first at z 45.
        Assert.Equal(10, coins.Length);
        Assert.Equal(45f, coins[0].transform.position.z);
        Run(0.625f, 0.125f);
        // Five more steps add one more coin.
        Assert.Equal(11, Object.FindObjectsOfType<Currency>().Length);
    }

    [Fact]
    public void DailyRewardButtonUnlocks()
    {
        var daily = Make<DailyRewardButton>(d =>
        {
            d.btn = Make<Button>(); d.btn.interactable = false;
            d.timeUntilNextSpin = Tmp(); d.timeUntilNextSpin.gameObject.SetActive(false);
            d.spinTicketBalance = Tmp();
            // The ticket count is set through the reference's constant.
            d.dailySpinTickets.ConstantValue = 3;
        });
        daily.UnlockUI();
        Assert.Equal("x3", daily.spinTicketBalance.text);
        // UnlockUI shows the balance as "x3", enables the button and shows the countdown label.
        Assert.True(daily.btn.interactable && daily.timeUntilNextSpin.gameObject.activeSelf);
    }

    [Fact]
    public void DarkMagicDarkensTheWorldForItsLength()
    {
        var dark = Float(0);
        var player = Make<InvulnerableSpriteToggle>(p => p.gameObject.AddComponent<SpriteRenderer>());
        var hazard = Make<Hazard>(h => { h.darkWorld = Ref(dark); h.normalLook = new GameObject("normal"); h.darkLook = new GameObject("dark"); });
        hazard.darkLook.SetActive(false);
        // Both fades start disabled with half-second durations; only their onFinished events are
        // wired to the ability.
        TweenAlpha Fade(string name) => Make<TweenAlpha>(t =>
        {
            t.gameObject.name = name;
            t.gameObject.AddComponent<Image>();
            t.enabled = false;
            t.duration = 0.5f;
        });
        var fadeIn = Fade("imgFadeIn");
        var fadeOut = Fade("imgFadeOut");
        var so = So<AbilitySO>(s => s.baseLength = 1);
        var magic = Make<DarkMagicAbility>(a => { a.abilityScriptableObject = so; a.darkWorld = Ref(dark); a.enabled = false; });
        fadeIn.onFinished.AddListener(magic.onFadeIn);
        fadeOut.onFinished.AddListener(magic.onFadeOut);

        magic.enabled = true;
        // Enabling the ability starts the fade in and makes the player invulnerable.
        Assert.True(fadeIn.enabled && player.invulnerable);
        Run(0.55f);
        // Once the fade in has finished, the world is dark and hazards switch to their dark look.
        Assert.Equal(1f, dark.Value);
        Assert.True(hazard.darkLook.activeSelf && !hazard.normalLook.activeSelf);
        Run(1f);
        // The fade out has started while the ability is still Activated.
        Assert.True(fadeOut.enabled && so.Activated);
        Run(0.6f);
        Assert.Equal(0f, dark.Value);
        // When the fade out ends, the darkness is cleared and the ability, its activation and the
        // player's invulnerability are all off.
        Assert.False(magic.enabled || so.Activated || player.invulnerable);
    }

    [Fact]
    public void DeathMenuOffersTheRunsShinies()
    {
        Make<Rewards>(r => r.collectedCurrency = Float(12));
        var item = Make<DeathMenuItem>(d => d.txtLabel = Tmp());
        item.Init();
        // The label is built from the Rewards component's collected 12.
        Assert.Equal("12 Free Shinies!", item.txtLabel.text);
    }

    [Fact]
    public void DoubleButtonAcceptExtendsARunningTimer()
    {
        var end = So<StringVariable>(v => v.Value = System.DateTime.Now.AddMinutes(5).ToString());
        var raised = 0;
        var button = Make<DoubleButtonAccept>(d =>
        {
            d.gameObject.AddComponent<Button>();
            d.gameEvent = So<GameEvent>(e => e.onRaised.AddListener(() => raised++));
            d.timerEnd = end;
            d.timer = Tmp();
        });
        AdController.Instance.adReady = true;
        Engine.Step(0.1f);
        // The end is five minutes ahead, so the display shows four minutes and some seconds.
        Assert.StartsWith("00:04:", button.timer.text);
        Assert.True(button.GetComponent<Button>().interactable);

        button.OnClick();
        Assert.Equal(1, raised);
        Engine.Step(0.1f);
        // A click raises the event once and adds ten minutes, so the display moves to the
        // fourteen-minute mark.
        Assert.StartsWith("00:14:", button.timer.text);
        // While the timer runs, the button is disabled.
        Assert.False(button.GetComponent<Button>().interactable);
    }

    [Fact]
    public void DoubleButtonItemUsesAnItem()
    {
        var icon = new Sprite();
        var set = So<GameplayItemSet>();
        set.Items.Add(So<GameplayItem>(i => { i.itemId = "exp"; i.itemType = GameplayItem.ItemTypes.DoubleExp; i.remainingUses = 5; }));
        set.Items.Add(So<GameplayItem>(i => { i.itemId = "shiny"; i.icon = icon; i.remainingUses = 1; }));
        // GameData is given the same set the button reads.
        Make<GameData>(g => g.gameplayItemSet = set);
        var end = So<StringVariable>();
        var button = Make<DoubleButtonItem>(d =>
        {
            d.gameObject.AddComponent<Button>();
            d.gameplayItemSet = set; d.timerEnd = end; d.imgIcon = Make<Image>(); d.txtQuantity = Tmp();
        });
        Engine.Step(0.1f);
        Assert.Same(icon, button.imgIcon.sprite);
        // The button shows the second item's icon and its single remaining use.
        Assert.Equal("1", button.txtQuantity.text);

        button.OnClick();
        var left = System.Convert.ToDateTime(end.Value) - System.DateTime.Now;
        // Using the item sets the end about twenty minutes ahead.
        Assert.InRange(left.TotalMinutes, 19, 20);
        Engine.Step(0.1f);
        Assert.Equal("0", button.txtQuantity.text);
        Assert.False(button.GetComponent<Button>().interactable);
        // The last use is spent and the button disables, while the other item's five uses are
        // untouched.
        Assert.Equal(5, set.Items[0].remainingUses);
    }

    [Fact]
    public void WaterfallBoxRemovesHazardsAndFadesOut()
    {
        Make<InvulnerableSpriteToggle>(p => p.gameObject.AddComponent<SpriteRenderer>());
        var box = Make<WaterfallBox>();
        var particles = new GameObject("particles").AddComponent<ParticleSystem>();
        particles.transform.SetParent(box.transform);
        particles.transform.localScale = new Vector3(2, 2, 2);
        int hits = 0, removed = 0;
        box.onObstacleRemoved.AddListener(() => removed++);
        var hazard = Make<Hazard>(h => h.gameObject.AddComponent<DamageDealer>().hitEvent.AddListener(() => hits++));
        var rock = Make<Collider>();

        // A plain collider and then a hazard's collider enter the trigger.
        box.gameObject.SendMessage("OnTriggerEnter", rock);
        box.gameObject.SendMessage("OnTriggerEnter", hazard.gameObject.AddComponent<Collider>());
        Engine.Step(0.1f);
        Assert.True(hazard == null);
        Assert.True(rock != null);
        // Only the hazard is destroyed. Its DamageDealer's hit event fires once, and the box
        // reports one removed obstacle.
        Assert.Equal(1, hits);
        Assert.Equal(1, removed);

        box.StartDestroy();
        Assert.Equal(0f, particles.emission.rateOverTime);
        Assert.Null(particles.transform.parent);
        // StartDestroy stops emission and detaches the particles, leaving their local scale at 1.
        Assert.Equal(1f, particles.transform.localScale.x);
        Run(4.9f, 0.1f);
        Assert.True(box != null);
        Run(0.2f, 0.1f);
        // The box outlives 4.9 s but is gone by 5.1 s, while the detached particles remain.
        Assert.True(box == null);
        Assert.True(particles != null);
    }

    [Fact]
    public void WorldScrollerMovesTheWorldUntilDeathAndContinues()
    {
        var set = So<WorldObjectRuntimeSet>();
        var speed = Float(0);
        var distance = Float(0);
        var scroller = Make<WorldScroller>(s =>
        {
            s.objectSet = set; s.speed = speed; s.distance = Ref(distance);
            s.acceleration = Ref(Float(0)); s.MaxSpeed = Ref(Float(3)); s.desiredSpeed = Ref(Float(0));
            s.speedIncrease = 5; s.speedDecrease = 2;
            s.distanceSpeedIncrease = new List<int> { 0, 100, 200 };
            s.canDrive = true;
        });
        var rock = Make<WorldObject>(o => { o.RuntimeSet = set; o.transform.position = new Vector3(0, 0, 50); });
        var body = Make<WorldObject>(o => { o.RuntimeSet = set; o.gameObject.AddComponent<Rigidbody>(); });
        GameState.Instance.state = GameState.State.Playing;
        // 7.5 a second, whatever the frame rate.
        Run(1f);
        Assert.Equal(7.5f, speed.Value, 3);
        // The distance falls between 3.5 and 4, about the area under a ramp from 0 to 7.5.
        Assert.InRange(distance.Value, 3.5f, 4f);
        Assert.Equal(50f - distance.Value, rock.transform.position.z, 3);
        // Plain objects move back by the distance travelled, while Rigidbody objects get a
        // velocity of minus the speed.
        Assert.Equal(-speed.Value, body.GetComponent<Rigidbody>().velocity.z);

        rock.gameObject.SetActive(false);
        // Deactivating a world object takes it out of the set.
        Assert.DoesNotContain(rock.gameObject, set.Items);

        scroller.OnPlayerKilled();
        var alive = speed.Value;
        Run(1f);
        // After death, the speed falls by 5 a second.
        Assert.Equal(alive - 5f, speed.Value, 3);
        Run(2f);
        // Two more seconds bring the speed to 0, and it goes no lower.
        Assert.Equal(0f, speed.Value);
        scroller.OnContinue();
        Engine.Step(0.1f);
        // After a continue, the speed ramps up again at 7.5 a second: 0.1 s gives 0.75.
        Assert.Equal(0.75f, speed.Value, 3);
    }

    [Fact]
    public void ReferencesReadTheConstantOrTheVariable()
    {
        var biome = new Biome(Biome.BiomeType.Intro, null, null, null);
        var other = new Biome(Biome.BiomeType.Tutorial, null, null, null);
        var variable = So<BiomeVariable>(v => v.SetValue(other));
        Biome constant = new BiomeReference(biome);
        // The implicit conversion reads the constant when UseConstant is left at its default.
        Assert.Same(biome, constant);
        Assert.Same(other, new BiomeReference(biome) { UseConstant = false, Variable = variable }.Value);

        var chunk = new Chunk();
        var chunks = So<ChunkVariable>(v => v.SetValue(new ChunkReference(chunk)));
        // A ChunkVariable is set from a ChunkReference, and a reference that reads the variable
        // returns the wrapped chunk.
        Assert.Same(chunk, new ChunkReference { UseConstant = false, Variable = chunks }.Value);
    }
}

// The host's part: builds a menu and a run as their scenes would, steps frames at 1/60 s with the
// engine stand-in, and prints what the game's scripts computed.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

static class Program
{
    static T Asset<T>(Action<T> setup = null) where T : ScriptableObject
    {
        var o = ScriptableObject.CreateInstance<T>();
        setup?.Invoke(o);
        return o;
    }

    static FloatVariable Float(float value) => Asset<FloatVariable>(f => f.Value = value);

    static FloatReference Ref(FloatVariable variable) => new FloatReference { UseConstant = false, Variable = variable };

    static void Run(float seconds)
    {
        for (var i = (int)Math.Round(seconds * 60); i > 0; i--) Engine.Step(1 / 60f);
    }

    static void Main()
    {
        // The menu: a character pick and a store button.
        var dolan = Asset<Character>(c => { c.id = "dolan001"; c.name = "Dolan"; c.owned = true; });
        var racer = Asset<Character>(c =>
        {
            c.id = "kart002"; c.name = "Racer"; c.price = 1.99f; c.purchasable = true;
            c.ability = Asset<AbilitySO>(a => a.type = AbilitySO.AbilityType.NoAbility);
        });
        var characters = Asset<CharacterSet>();
        characters.Items.AddRange(new[] { dolan, racer });
        var current = Asset<Character>();
        Engine.Load<Purchasing>(p => p.characterSet = characters);
        var pick = Engine.Load<CharacterButton>(b => { b.selectedCharacter = dolan; b.currentCharacter = current; b.selectedSkinIndex = Float(0); });
        Run(1 / 60f);
        pick.OnClick();
        Console.WriteLine($"Picked: {current.name} ({current.id}), own copy: {!ReferenceEquals(current, dolan)}");
        var buy = Engine.Load<ButtonBuyWithIAP>(b => { b.text = Engine.Load<TextMeshProUGUI>(); b.selectedCharacter = racer; b.isLoggedIn = Ref(Float(1)); });
        Console.WriteLine($"Buy button for {racer.name}: {buy.text.text}");
        buy.OnClick();

        // The run: the world scrolls, coins spawn, a power is used, the player dies and continues.
        Engine.ResetScene();
        var speed = Float(0);
        var distance = Float(0);
        var world = Asset<WorldObjectRuntimeSet>();
        var scroller = Engine.Load<WorldScroller>(s =>
        {
            s.objectSet = world; s.speed = speed; s.distance = Ref(distance);
            s.acceleration = Ref(Float(0)); s.MaxSpeed = Ref(Float(0)); s.desiredSpeed = Ref(Float(0));
            s.speedIncrease = 5; s.speedDecrease = 2;
            s.distanceSpeedIncrease = new System.Collections.Generic.List<int> { 0, 50, 100 };
            s.canDrive = true;
        });
        var coin = Engine.Prefab("Coin");
        coin.AddComponent<Currency>();
        coin.AddComponent<WorldObject>().RuntimeSet = world;
        Engine.Load<CurrencySpawner>(s => s.currency = coin);
        Engine.Load<UnitCurrency>();
        var magnetPower = Asset<AbilitySO>(a => { a.abilityName = "Big Magnet"; a.baseLength = 2; a.perLevelLength = 1; a.abilityLevel = 2; });
        var magnet = Engine.Load<BigMagnetAbility>(m => { m.abilityScriptableObject = magnetPower; m.enabled = false; });
        magnetPower.ability = magnet;
        var barObject = new GameObject("AbilityBar");
        var bar = Engine.Load<AbilityProgressBar>(b => { b.currentAbility = magnetPower; b.progressBar = barObject; b.abilityName = Engine.Load<Text>(); b.progress = Engine.Load<Image>(); });

        GameState.Instance.state = GameState.State.Playing;
        for (var s = 0; s < 3; s++)
        {
            Run(2);
            Console.WriteLine($"Distance {distance.Value:F1}, speed {speed.Value:F1}, coins spawned {Object.FindObjectsOfType<Currency>().Length}");
        }
        magnet.enabled = true;
        for (var s = 0; s < 3; s++)
        {
            Run(1.5f);
            Console.WriteLine($"{bar.abilityName.text} bar shown: {barObject.activeSelf}, fill {bar.progress.fillAmount:F2}");
        }

        scroller.OnPlayerKilled();
        for (var s = 0; s < 3; s++)
        {
            Run(2);
            Console.WriteLine($"Dead: speed {speed.Value:F1}");
        }

        var continues = Float(1);
        var panel = Engine.Load<ContinuePanel>(p =>
        {
            p.txtCountdown = Engine.Load<TextMeshProUGUI>(); p.txtRemaining = Engine.Load<TextMeshProUGUI>(); p.txtShinyAmount = Engine.Load<TextMeshProUGUI>();
            p.watchAd = Engine.Load<Button>(); p.btnShiniesContinue = Engine.Load<Button>();
            p.ContinuesRemaining = Ref(continues);
            p.totalShinies = Float(40); p.collectedCurrency = Float(12); p.InProgressCurrency = Float(0);
            p.countdownTime = 5; p.shinyCost = 25;
            p.onContinue.AddListener(scroller.OnContinue);
        });
        Run(1);
        Console.WriteLine($"{panel.txtRemaining.text}; cost {panel.txtShinyAmount.text}; countdown {panel.txtCountdown.text}; ad button {panel.watchAd.interactable}; shiny button {panel.btnShiniesContinue.interactable}");
        panel.ContinueShinies();
        Run(1);
        Console.WriteLine($"Continued ({continues.Value} left, {panel.totalShinies.Value} shinies banked): speed {speed.Value:F1}, distance {distance.Value:F1}");
    }
}

/*
 * Base for the test classes: its constructor calls Engine.ResetScene before each test, and its
 * static helpers build components and ScriptableObjects through an optional setup callback. They
 * also wrap variables in references, set private fields by reflection, and advance time in fixed
 * steps.
 */
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
    protected Scene() => Engine.ResetScene();

    protected static T Make<T>(Action<T> setup = null) where T : Component => Engine.Load(setup);

    protected static T So<T>(Action<T> setup = null) where T : ScriptableObject
    {
        var o = ScriptableObject.CreateInstance<T>();
        setup?.Invoke(o);
        return o;
    }

    protected static FloatVariable Float(float value) => So<FloatVariable>(f => f.Value = value);

    /// <summary>
    /// UseConstant is false, so reads go through the variable, and the test can change the value
    /// after the component holds the reference.
    /// </summary>
    protected static FloatReference Ref(FloatVariable variable) => new FloatReference { UseConstant = false, Variable = variable };

    protected static TextMeshProUGUI Tmp() => Make<TextMeshProUGUI>();

    // A private [SerializeField] set as the inspector would.
    protected static void Inspect(object target, string field, object value)
        => target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    protected static void Run(float seconds, float step = 1 / 60f)
    {
        // The step count is rounded, so Run(0.75f, 0.25f) takes 3 steps and Run(1f) takes 60 steps
        // of 1/60 s.
        for (var i = (int)Math.Round(seconds / step); i > 0; i--) Engine.Step(step);
    }
}

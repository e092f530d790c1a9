// Stand-ins for Unity's UI package (UnityEngine.UI), its events (UnityEngine.Events) and TextMeshPro
// (TMPro): the components keep the values that the game's scripts set; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class UnityEventBase<TAction> where TAction : Delegate
    {
        readonly List<TAction> calls = new List<TAction>();
        public void AddListener(TAction call) => calls.Add(call);
        public void RemoveListener(TAction call) => calls.Remove(call);
        protected TAction[] Calls => calls.ToArray();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase<UnityAction>
    {
        public void Invoke()
        {
            foreach (var call in Calls) call();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase<UnityAction<T0>>
    {
        public void Invoke(T0 arg0)
        {
            foreach (var call in Calls) call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
        public Color color = Color.white;
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text;
    }
}

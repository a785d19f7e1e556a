// Stand-in for Unity UI (Text, InputField, Button), UnityEvent, TextMeshPro and Vuforia's virtual buttons.
// Nothing is drawn; a button is clicked through onClick.Invoke(), a virtual button through Press() and Release().
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToList()) call();
        }

        // For Instantiate: a listener on a copied object calls the copy.
        internal UnityEvent Copy(Dictionary<object, object> map) => new UnityEvent
        {
            calls = calls.Select(c => c.Target != null && map.TryGetValue(c.Target, out object t)
                ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), t, c.Method) : c).ToList()
        };
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        /// <summary>
        /// The text starts null here, while Unity's Text starts with an empty string.
        /// </summary>
        public string text;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text;
    }

    // Its object carries a MeshRenderer, as in Unity.
    public class TextMeshPro : TMP_Text
    {
        internal override void Added()
        {
            if (GetComponent<MeshRenderer>() == null) gameObject.AddComponent<MeshRenderer>();
        }
    }

    public class TextMeshProUGUI : TMP_Text { }
}

namespace Vuforia
{
    public class VirtualButtonBehaviour : MonoBehaviour
    {
        readonly List<Action<VirtualButtonBehaviour>> pressed = new List<Action<VirtualButtonBehaviour>>();
        readonly List<Action<VirtualButtonBehaviour>> released = new List<Action<VirtualButtonBehaviour>>();

        public void RegisterOnButtonPressed(Action<VirtualButtonBehaviour> handler) => pressed.Add(handler);
        public void RegisterOnButtonReleased(Action<VirtualButtonBehaviour> handler) => released.Add(handler);

        // Where a hand covers the printed button, and takes it away.
        public void Press() => pressed.ForEach(h => h(this));
        public void Release() => released.ForEach(h => h(this));
    }
}

// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events) and TextMesh Pro (TMPro):
// texts, buttons, fields and lists that keep their values; the host presses and types.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 a);

    public class UnityEvent
    {
        readonly List<UnityAction> oyentes = new List<UnityAction>();
        public void AddListener(UnityAction a) { oyentes.Add(a); }
        public void Invoke() { foreach (var a in oyentes.ToArray()) a(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { public Color color = Color.white; }
    public class Image : Graphic { public Sprite sprite; }

    public class Selectable : Behaviour { public bool interactable = true; }
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
    public class Slider : Selectable { public float value; }
    public class InputField : Selectable { public string text = ""; }
    public class ScrollRect : Behaviour { public float scrollSensitivity = 1f; }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text = "";
        public float fontSize = 36f;
    }
    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : UnityEngine.UI.Selectable
    {
        public string text = "";
        public int characterLimit;
    }

    // The dropdown's choice calls its listeners, as the player's pick does.
    public class TMP_Dropdown : UnityEngine.UI.Selectable
    {
        public class OptionData { public string text; }
        public List<OptionData> options = new List<OptionData>();
        int valor;
        /// <summary>
        /// Setting value calls every listener each time, even when the index is unchanged, and
        /// stores any index as given; TextMesh Pro skips an unchanged value and clamps the index to
        /// the options.
        /// </summary>
        public int value { get { return valor; } set { valor = value; onValueChanged.Invoke(value); } }
        public DropdownEvent onValueChanged = new DropdownEvent();
        public void AddOptions(List<string> nuevas) { foreach (var t in nuevas) options.Add(new OptionData { text = t }); }

        public class DropdownEvent
        {
            readonly List<UnityAction<int>> oyentes = new List<UnityAction<int>>();
            public void AddListener(UnityAction<int> a) { oyentes.Add(a); }
            public void Invoke(int v) { foreach (var a in oyentes.ToArray()) a(v); }
        }
    }
}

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
        public void RemoveListener(UnityAction a) { oyentes.Remove(a); }
        public void RemoveAllListeners() { oyentes.Clear(); }
        public void Invoke() { foreach (var a in oyentes.ToArray()) a(); }
    }
    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> oyentes = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> a) { oyentes.Add(a); }
        public void RemoveListener(UnityAction<T0> a) { oyentes.Remove(a); }
        public void RemoveAllListeners() { oyentes.Clear(); }
        public void Invoke(T0 v) { foreach (var a in oyentes.ToArray()) a(v); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }
    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
        public bool preserveAspect;
    }
    public class RawImage : Graphic { }
    public class Text : Graphic { public string text = ""; public int fontSize; }

    public class Selectable : Behaviour { public bool interactable = true; public Image image; }
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
    public class Toggle : Selectable
    {
        public bool isOn;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
    }
    public class Slider : Selectable
    {
        public float value, minValue, maxValue = 1f;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
    }
    public class InputField : Selectable
    {
        public string text = "";
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();
    }
    public class ScrollRect : Behaviour
    {
        public RectTransform content;
        public float verticalNormalizedPosition = 1f, scrollSensitivity = 1f;
    }
    public class VerticalLayoutGroup : Behaviour { }
}

namespace TMPro
{
    public enum TextAlignmentOptions { Center, Left, Right, TopLeft }
    public enum FontStyles { Normal, Bold }

    public class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text = "";
        public float fontSize = 36f;
        public TextAlignmentOptions alignment;
        public FontStyles fontStyle;
        public void SetText(string t) { text = t; }
    }
    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }

    public class TMP_InputField : UnityEngine.UI.Selectable
    {
        string texto = "";
        public string text { get { return texto; } set { texto = value ?? ""; onValueChanged.Invoke(texto); } }
        public TMP_Text textComponent;
        public int characterLimit;
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();
    }

    public class TMP_Dropdown : UnityEngine.UI.Selectable
    {
        public class OptionData
        {
            public string text;
            public OptionData() { }
            public OptionData(string t) { text = t; }
        }
        public List<OptionData> options = new List<OptionData>();
        int valor;
        public int value { get { return valor; } set { valor = value; onValueChanged.Invoke(value); } }
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();
        public TMP_Text captionText;
        public void ClearOptions() { options.Clear(); valor = 0; }
        public void AddOptions(List<string> nuevas) { foreach (var t in nuevas) options.Add(new OptionData(t)); }
        public void AddOptions(List<OptionData> nuevas) { options.AddRange(nuevas); }
        public void RefreshShownValue() { }
    }
}

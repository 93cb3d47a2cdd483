// Stand-in for TextMeshPro's input field (plain): stores the typed text; setting a different text fires
// onValueChanged, and whoever ends an edit (the console) invokes onEndEdit.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }

        [SerializeField] string m_Text = "";
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();

        public string text
        {
            get => m_Text;
            set
            {
                value = value ?? "";
                if (value == m_Text) return;
                m_Text = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

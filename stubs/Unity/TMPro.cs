// Stand-in of TextMeshPro (not the package): texts keep their strings; the dropdown keeps options and value.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>
    /// Text here is only stored, never laid out or drawn as TextMeshPro does; dropdown changes
    /// update the caption text through RefreshShownValue.
    /// </summary>
    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField]
        private string _text = "";

        public virtual string text
        {
            get => _text;
            set => _text = value;
        }

        public void SetText(string sourceText) => text = sourceText;
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    /// <summary>Setting value (clamped to the options; ignored without options or when equal) raises onValueChanged.</summary>
    public class TMP_Dropdown : Selectable
    {
        [SerializeField]
        private List<OptionData> _options = new List<OptionData>();

        [SerializeField]
        private int _value;

        [SerializeField]
        private DropdownEvent _onValueChanged = new DropdownEvent();

        public TMP_Text captionText { get; set; }

        public List<OptionData> options
        {
            get => _options;
            set
            {
                _options = value;
                RefreshShownValue();
            }
        }

        public DropdownEvent onValueChanged => _onValueChanged;

        public int value
        {
            get => _value;
            set => Set(value);
        }

        private void Set(int input)
        {
            if (input == _value || _options.Count == 0)
                return;
            _value = Mathf.Clamp(input, 0, _options.Count - 1);
            RefreshShownValue();
            _onValueChanged.Invoke(_value);
        }

        public void AddOptions(List<string> options)
        {
            foreach (string o in options)
                _options.Add(new OptionData(o));
            RefreshShownValue();
        }

        public void ClearOptions()
        {
            _options.Clear();
            _value = 0;
            RefreshShownValue();
        }

        /// <summary>The caption shows the selected option's text.</summary>
        public void RefreshShownValue()
        {
            // Only the caption text is set here; TextMeshPro also puts the selected option's image
            // in captionImage.
            if (captionText)
                captionText.text = _options.Count > 0 ? _options[Mathf.Clamp(_value, 0, _options.Count - 1)].text : "";
        }

        [Serializable]
        public class OptionData
        {
            public OptionData()
            {
            }

            public OptionData(string text)
            {
                this.text = text;
            }

            public string text { get; set; }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }
    }
}

/*
 * Wraps the uGUI Text component on the same GameObject and exposes its settings as
 * inspector-labelled properties. Most of these properties read and write the Text directly. Fonts
 * are looked up by name through an IFontManager, which OnAwake takes from the Autofac container.
 * Line spacing is stored here as a gap added to the font size. It is converted into uGUI's
 * relative multiplier whenever the gap or the size changes, and once more in OnStart.
 */
using UnityEngine;
using UnityEngine.UI;
using System.ComponentModel;
using Autofac;
using Inspector.UI;
using UICommon.Fonts;
using UICommon.Inspector;
using UICommon.Serialize;
using Sprite = UnityEngine.Sprite;
using Component = UnityEngine.Component;

namespace UnityText
{
    [DefaultValueClass]
    public class UnityText : Common._3dpControl.Control
    {
        /// <summary>
        /// Holds the same values as the dropdown offered for fontSize.
        /// </summary>
        public static readonly int[] FontSizes = { 8, 10, 12, 14, 16, 18, 20, 22, 26, 30, 36, 48, 64, 72 };
        public static readonly int[] LineSpacings = { 4, 8, 12, 16, 20, 32 };
        private Text _text;
        /// <summary>
        /// This is the extra gap relative to the font size, not the multiplier uGUI uses. The start
        /// value matches the declared default of 4.
        /// </summary>
        private int _lineSpacing = 4;
        private IFontManager _fontManager;

        [InspectorLabel("文本")]
        public string text
        {
            get
            {
                return _text.text;
            }
            set
            {
                _text.text = value;
            }
        }

        [InspectorLabel("字体")]
        [DefaultValue("Arial")]
        public string font
        {
            get
            {
                // When no font is assigned, this reports the declared default name instead of
                // null.
                return _text.font ? _text.font.name : "Arial";
            }
            set
            {
                // The name is resolved by the font manager, so this setter needs OnAwake to have
                // run.
                _text.font = _fontManager.GetFont(value);
            }
        }

        [InspectorLabel("字体样式")]
        [DefaultValue(FontStyle.Normal)]
        public FontStyle fontStyle
        {
            get
            {
                return _text.fontStyle;
            }
            set
            {
                _text.fontStyle = value;
            }
        }

        [InspectorLabel("字号")]
        [DefaultValue(14)]
        [DropdownRange(new float[] { 8f, 10f, 12f, 14f, 16f, 18f, 20f, 22f, 26f, 30f, 36f, 48f, 64f, 72f })]
        public int fontSize
        {
            get
            {
                return _text.fontSize;
            }
            set
            {
                // Sizes below 1 are raised to 1, which also keeps the division in
                // UpdateUguiTextLineSpacing away from zero and negative values.
                value = Mathf.Max(1, value);
                _text.fontSize = value;
                // The multiplier depends on the size, so it is recomputed here to keep the gap
                // constant.
                UpdateUguiTextLineSpacing();
            }
        }

        [DefaultValue(4)]
        public int lineSpacing
        {
            get
            {
                return _lineSpacing;
            }
            set
            {
                _lineSpacing = value;
                UpdateUguiTextLineSpacing();
            }
        }

        [InspectorLabel("文本对齐")]
        public TextAnchor alignment
        {
            get
            {
                return _text.alignment;
            }
            set
            {
                _text.alignment = value;
            }
        }

        [InspectorLabel("字体颜色")]
        [UIDefaultValue(typeof(Color), 50f / 255, 50f / 255, 50f / 255, 1f)]
        public Color color
        {
            get
            {
                return _text.color;
            }
            set
            {
                _text.color = value;
            }
        }

        [InspectorLabel("水平布局模式")]
        public HorizontalWrapMode horizontalOverflow
        {
            get
            {
                return _text.horizontalOverflow;
            }
            set
            {
                _text.horizontalOverflow = value;
            }
        }

        [InspectorLabel("垂直布局模式")]
        public VerticalWrapMode verticalOverflow
        {
            get
            {
                return _text.verticalOverflow;
            }
            set
            {
                _text.verticalOverflow = value;
            }
        }

        [InspectorLabel("自适应")]
        public bool resizeTextForBestFit
        {
            get
            {
                return _text.resizeTextForBestFit;
            }
            set
            {
                _text.resizeTextForBestFit = value;
            }
        }

        [InspectorLabel("最大字号")]
        [DefaultValue(40)]
        public int resizeTextMaxSize
        {
            get
            {
                return _text.resizeTextMaxSize;
            }
            set
            {
                // The maximum is raised to at least 14 and at least the current minimum. For
                // example, 10 with a minimum of 12 gives 14, and 20 with a minimum of 30 gives 30.
                _text.resizeTextMaxSize = Mathf.Max(value, 14, resizeTextMinSize);
            }
        }

        [InspectorLabel("最小字号")]
        [DefaultValue(10)]
        public int resizeTextMinSize
        {
            get
            {
                return _text.resizeTextMinSize;
            }
            set
            {
                // The minimum is clamped between 0 and the current maximum. For example, -5
                // becomes 0, and 50 with a maximum of 40 becomes 40. To raise both limits, set the
                // maximum first.
                _text.resizeTextMinSize = Mathf.Min(Mathf.Max(0, value), resizeTextMaxSize);
            }
        }

        [InspectorLabel("富文本")]
        [DefaultValue(true)]
        public bool supportRichText
        {
            get
            {
                return _text.supportRichText;
            }
            set
            {
                _text.supportRichText = value;
            }
        }

        /// <summary>
        /// Unlike the other properties, this value is held only here and is not passed to Text.
        /// </summary>
        public bool alignByGeometry { get; set; }

        protected override void OnAwake()
        {
            base.OnAwake();
            _text = GetComponent<Text>();
            _fontManager = Autofac.DependencyInjection.Container.Resolve<IFontManager>();
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Applies the gap once at start, so the default takes effect even if neither
            // lineSpacing nor fontSize was ever set.
            UpdateUguiTextLineSpacing();
        }

        private void UpdateUguiTextLineSpacing()
        {
            // Uses the font size as the base line height: a gap of 4 at size 16 gives 4/16 + 1 =
            // 1.25. The float cast prevents integer division from dropping the fraction.
            _text.lineSpacing = lineSpacing / (float)fontSize + 1f;
        }
    }
}

// Stand-in for Infragistics (Infragistics.Win.UltraWinEditors): editors over the WinForms input controls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public enum NumericType { Integer, Double, Decimal }
    public enum TrackBarViewStyle { Default }

    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        private Appearance appearance;
        private UIElementBorderStyle border;
        public Appearance Appearance { get => appearance ?? (Appearance = new Appearance()); set => appearance = value?.Attach(this, appearance); }
        public new UIElementBorderStyle BorderStyle { get => border; set { border = value; base.BorderStyle = Styles.ToBorder(value); } }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public object Value { get => Text; set => Text = value?.ToString() ?? string.Empty; }
        public event EventHandler ValueChanged;
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); ValueChanged?.Invoke(this, e); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A NumericUpDown whose Value is an int, double or decimal after <see cref="NumericType"/>; null once set to null (or emptied by the user when Nullable).</summary>
    public class UltraNumericEditor : NumericUpDown
    {
        private Appearance appearance;
        private UIElementBorderStyle border;
        private NumericType numericType;
        private string maskInput;
        private bool isNull;

        public UltraNumericEditor() { Minimum = int.MinValue; Maximum = int.MaxValue; }

        public Appearance Appearance { get => appearance ?? (Appearance = new Appearance()); set => appearance = value?.Attach(this, appearance); }
        public new UIElementBorderStyle BorderStyle { get => border; set { border = value; base.BorderStyle = Styles.ToBorder(value); } }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public char PromptChar { get; set; }
        public bool Nullable { get; set; }
        public string NullText { get; set; }
        /// <summary>
        /// FormatProvider and PromptChar are only stored in this stub and never used for display or
        /// parsing.
        /// </summary>
        public IFormatProvider FormatProvider { get; set; }
        public NumericType NumericType { get => numericType; set { numericType = value; SetDecimals(); } }
        /// <summary>Digits after the decimal point come from the mask ("nnn.nn", "{double:-9.4}").</summary>
        public string MaskInput { get => maskInput; set { maskInput = value; SetDecimals(); } }
        public object MinValue { get => Convert(Minimum); set => Minimum = System.Convert.ToDecimal(value, CultureInfo.InvariantCulture); }
        public object MaxValue { get => Convert(Maximum); set => Maximum = System.Convert.ToDecimal(value, CultureInfo.InvariantCulture); }

        public new object Value
        {
            get => isNull ? null : Convert(base.Value);
            set
            {
                bool wasNull = isNull;
                isNull = value == null || value is DBNull;
                if (isNull) { if (!wasNull) { UpdateEditText(); OnValueChanged(EventArgs.Empty); } return; }
                decimal d = Math.Max(Minimum, Math.Min(Maximum, System.Convert.ToDecimal(value, CultureInfo.CurrentCulture)));
                if (d != base.Value) base.Value = d;
                else if (wasNull) { UpdateEditText(); OnValueChanged(EventArgs.Empty); }
            }
        }

        public void SelectAll() => Select(0, Text.Length);

        /// <summary>Text the user typed into the empty field becomes the Value before the field shows it again.</summary>
        protected override void UpdateEditText()
        {
            if (isNull && UserEdit) ValidateEditText();
            else if (isNull) Text = NullText ?? string.Empty; else base.UpdateEditText();
        }

        protected override void ValidateEditText()
        {
            if (Nullable && Text.Trim().Length == 0) { if (!isNull) Value = null; return; }
            isNull = false;
            base.ValidateEditText();
        }

        private object Convert(decimal d)
        {
            switch (numericType)
            {
                case NumericType.Integer: return (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, d));
                case NumericType.Double: return (double)d;
                default: return d;
            }
        }

        /// <summary>
        /// Only the number of decimal places is taken from the mask in this stub, so the mask's
        /// digit count and layout are not enforced while typing as they are in Infragistics. For
        /// example, "nnn.nn" gives 2 places, "{double:-9.4}" gives 4, and an Integer type always
        /// gives 0.
        /// </summary>
        private void SetDecimals()
        {
            int places = 0;
            string m = maskInput ?? string.Empty;
            int dot = m.IndexOf('.');
            if (dot >= 0)
            {
                string tail = m.Substring(dot + 1).TrimEnd('}');
                places = int.TryParse(tail, out int n) ? n : tail.Length;
            }
            DecimalPlaces = numericType == NumericType.Integer ? 0 : places;
        }
    }

    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        private Appearance appearance;
        public new Appearance Appearance { get => appearance ?? (Appearance = new Appearance()); set => appearance = value?.Attach(this, appearance); }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public Color BackColorInternal { get => BackColor; set => BackColor = value; }
        public EditCheckStyle Style { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A ComboBox holding ValueListItems; Value is the DataValue of the chosen item (or the typed text when not a list).</summary>
    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        private UIElementBorderStyle border;
        private DropDownStyle dropDownStyle;
        private object dataSource;
        private string displayMember, valueMember;

        public UltraComboEditor() { Items = new ValueListItemsCollection(base.Items); }

        public new ValueListItemsCollection Items { get; }
        /// <summary>
        /// The border style is only stored in this stub and never applied to the control.
        /// </summary>
        public new UIElementBorderStyle BorderStyle { get => border; set => border = value; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        /// <summary>
        /// Read-only is made by disabling the whole control in this stub; in Infragistics a
        /// read-only editor stays enabled and can take focus, but its value cannot be changed.
        /// </summary>
        public bool ReadOnly { get => !Enabled; set => Enabled = !value; }
        public event EventHandler ValueChanged;
        public event EventHandler SelectionChanged;

        public new DropDownStyle DropDownStyle
        {
            get => dropDownStyle;
            set { dropDownStyle = value; base.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public new object DataSource { get => dataSource; set { dataSource = value; Fill(); } }
        public new string DisplayMember { get => displayMember; set { displayMember = value; Fill(); } }
        public new string ValueMember { get => valueMember; set { valueMember = value; Fill(); } }

        /// <summary>An index the list doesn't have leaves the selection as it is.</summary>
        public new int SelectedIndex { get => base.SelectedIndex; set { if (value >= -1 && value < Items.Count) base.SelectedIndex = value; } }
        public new ValueListItem SelectedItem { get => SelectedIndex >= 0 ? Items[SelectedIndex] : null; set => SelectedIndex = value == null ? -1 : Items.IndexOf(value); }

        public object Value
        {
            get
            {
                if (SelectedIndex >= 0) return Items[SelectedIndex].DataValue;
                return dropDownStyle == DropDownStyle.DropDownList || Text.Length == 0 ? null : Text;
            }
            set
            {
                int i = IndexOf(value);
                if (i >= 0 || dropDownStyle == DropDownStyle.DropDownList) { SelectedIndex = i; return; }
                SelectedIndex = -1;
                Text = value?.ToString() ?? string.Empty;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Removes all items and the data source.</summary>
        public void Clear() { dataSource = null; Items.Clear(); Text = string.Empty; }

        private int IndexOf(object value)
        {
            if (value == null || value is DBNull) return -1;
            for (int i = 0; i < Items.Count; i++) if (Equals(Items[i].DataValue, value)) return i;
            string s = value.ToString();
            for (int i = 0; i < Items.Count; i++) if (Items[i].DataValue?.ToString() == s) return i;
            return -1;
        }

        /// <summary>Turns the rows of the data source into items, reading the value and display members.</summary>
        private void Fill()
        {
            if (dataSource == null) return;
            BeginUpdate();
            Items.Clear();
            foreach (object row in ListBindingHelper.GetList(dataSource) as IEnumerable ?? new object[0])
            {
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(row);
                object val = string.IsNullOrEmpty(valueMember) ? row : props[valueMember]?.GetValue(row);
                object text = string.IsNullOrEmpty(displayMember) ? val : props[displayMember]?.GetValue(row);
                Items.Add(val, text?.ToString());
            }
            EndUpdate();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectionChanged?.Invoke(this, e);
            ValueChanged?.Invoke(this, e);
        }

        protected override void OnTextUpdate(EventArgs e)
        {
            base.OnTextUpdate(e);
            if (SelectedIndex < 0) ValueChanged?.Invoke(this, e);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A DateTimePicker that can hold no date (Value null) and formats after MaskInput and FormatProvider.</summary>
    public class UltraDateTimeEditor : DateTimePicker, ISupportInitialize
    {
        private UIElementBorderStyle border;
        private string maskInput;
        private IFormatProvider formatProvider;
        private bool isNull;

        public UltraDateTimeEditor() { Format = DateTimePickerFormat.Custom; ApplyFormat(); }

        public new UIElementBorderStyle BorderStyle { get => border; set => border = value; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public bool Nullable { get; set; } = true;
        /// <summary>
        /// As in the combo editor, read-only disables the control in this stub, unlike
        /// Infragistics, where it stays enabled but cannot be edited.
        /// </summary>
        public bool ReadOnly { get => !Enabled; set => Enabled = !value; }
        public string MaskInput { get => maskInput; set { maskInput = value; ApplyFormat(); } }
        public IFormatProvider FormatProvider { get => formatProvider; set { formatProvider = value; ApplyFormat(); } }
        public DateTime DateTime { get => base.Value; set => Value = value; }

        public new object Value
        {
            get => isNull ? null : (object)base.Value;
            set
            {
                bool wasNull = isNull;
                isNull = value == null || value is DBNull;
                if (isNull && !Nullable) { isNull = wasNull; return; }
                if (!isNull) base.Value = System.Convert.ToDateTime(value);
                ApplyFormat();
                if (wasNull != isNull) OnValueChanged(EventArgs.Empty);
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            if (isNull && Focused) { isNull = false; ApplyFormat(); }
            base.OnValueChanged(e);
        }

        private void ApplyFormat()
        {
            DateTimeFormatInfo f = (formatProvider as CultureInfo)?.DateTimeFormat ?? formatProvider as DateTimeFormatInfo ?? CultureInfo.CurrentCulture.DateTimeFormat;
            string mask = maskInput ?? "{date}";
            // In this stub it only matters whether the mask contains {time}: that gives the short
            // date plus the long time pattern, and any other mask gives the short date pattern.
            // Infragistics lays out the input after the mask's own fields.
            CustomFormat = isNull ? " " : mask.Contains("{time}") ? f.ShortDatePattern + " " + f.LongTimePattern : f.ShortDatePattern;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A button showing its colour; a click opens the colour dialog.</summary>
    public class UltraColorPicker : Button, ISupportInitialize
    {
        private Color color;
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public Color DefaultColor { get; set; }
        public Color Color { get => color.IsEmpty ? DefaultColor : color; set { color = value; BackColor = Color; Text = Color.Name; } }
        public object Value { get => Color; set => Color = value is Color c ? c : Color.FromName(value?.ToString() ?? string.Empty); }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog d = new ColorDialog { Color = Color })
                if (d.ShowDialog(FindForm()) == DialogResult.OK) Color = d.Color;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UltraPictureBox : PictureBox
    {
        private Appearance appearance;
        private UIElementBorderStyle border;
        private ScaleImage scaleImage;
        private Image defaultImage;
        public Appearance Appearance { get => appearance ?? (Appearance = new Appearance()); set => appearance = value?.Attach(this, appearance); }
        public new UIElementBorderStyle BorderStyle { get => border; set { border = value; base.BorderStyle = Styles.ToBorder(value); } }
        public Color BorderShadowColor { get; set; }
        public TextRenderingMode TextRenderingMode { get; set; }
        /// <summary>
        /// Any value other than Never zooms the image in this stub, which also enlarges small
        /// images. In Infragistics, OnlyWhenNeeded scales an image only when it does not fit.
        /// </summary>
        public ScaleImage ScaleImage { get => scaleImage; set { scaleImage = value; SizeMode = value == ScaleImage.Never ? PictureBoxSizeMode.CenterImage : PictureBoxSizeMode.Zoom; } }
        public Image DefaultImage { get => defaultImage; set { defaultImage = value; if (base.Image == null) base.Image = value; } }
        public new object Image { get => base.Image; set => base.Image = value as Image ?? defaultImage; }
    }

    /// <summary>A panel of radio buttons, one per item; CheckedIndex is the chosen one.</summary>
    public class UltraOptionSet : Panel, ISupportInitialize
    {
        private UIElementBorderStyle border;
        public UltraOptionSet() { Items = new ValueListItemsCollection(); }
        public ValueListItemsCollection Items { get; }
        public Color BackColorInternal { get => BackColor; set => BackColor = value; }
        public new UIElementBorderStyle BorderStyle { get => border; set { border = value; base.BorderStyle = Styles.ToBorder(value); } }
        public int ItemSpacingVertical { get; set; }
        public int CheckedIndex
        {
            get { for (int i = 0; i < Controls.Count; i++) if (((RadioButton)Controls[i]).Checked) return i; return -1; }
            set { for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value; }
        }

        public void BeginInit() { }

        /// <summary>Builds one radio button per item, stacked with ItemSpacingVertical between them.</summary>
        public void EndInit()
        {
            // The radio buttons are built only here, so items added or changed after EndInit do
            // not appear until it runs again, whereas Infragistics reflects changes to Items at
            // once.
            Controls.Clear();
            int y = 0;
            foreach (ValueListItem item in Items)
            {
                RadioButton r = new RadioButton { Text = item.DisplayText, Tag = item, AutoSize = true, Location = new Point(0, y) };
                Controls.Add(r);
                y += r.PreferredSize.Height + ItemSpacingVertical;
            }
        }
    }

    public class TrackBarMidpointSettings { public int Value { get; set; } }

    public class UltraTrackBar : TrackBar
    {
        public int MinValue { get => Minimum; set => Minimum = value; }
        public int MaxValue { get => Maximum; set => Maximum = value; }
        public new int Value { get => base.Value; set => base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        public object ValueObject { get => Value; set => Value = Convert.ToInt32(value); }
        public TrackBarMidpointSettings MidpointSettings { get; } = new TrackBarMidpointSettings();
        public TrackBarViewStyle ViewStyle { get; set; }
    }
}

// STAND-IN: not DevExpress. Editors built on Windows Forms: EditValue holds the edited value and
// raises EditValueChanged, so a binding to "EditValue" works both ways.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    /// <summary>
    /// A label that sizes itself to its text, as the designer's labels expect.
    /// </summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            this.AutoSize = true;
        }
    }

    public class SimpleButton : Button
    {
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>
    /// The inner text box of a TextEdit.
    /// </summary>
    public class TextBoxMaskBox : TextBox
    {
    }

    /// <summary>
    /// Base of the editors: holds EditValue and writes it through the control's bindings.
    /// </summary>
    public class BaseEdit : UserControl
    {
        private object _editValue;
        private bool _edited;

        public BaseEdit()
        {
            this.Size = new Size(100, 20);
            // Mono's binding writes every editor on validation and turns a null value into DBNull,
            // which a string property refuses: that cancels validation, and with it every Close.
            // DoValidate writes the user's edits instead.
            this.DataBindings.CollectionChanged += (sender, e) =>
            {
                Binding binding = e.Element as Binding;
                if (binding != null)
                    binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            };
        }

        [Bindable(true)]
        public object EditValue
        {
            get { return this._editValue; }
            set
            {
                if (Equals(this._editValue, value))
                    return;
                this._editValue = value;
                this.ShowEditValue();
                this.EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string ToolTip { get; set; }

        public event EventHandler EditValueChanged;

        /// <summary>
        /// Writes the pending edit through the control's bindings.
        /// </summary>
        public bool DoValidate()
        {
            if (this._edited)
                foreach (Binding binding in this.DataBindings)
                    binding.WriteValue();
            return true;
        }

        protected virtual void ShowEditValue() { }

        /// <summary>
        /// Takes a value that the user entered.
        /// </summary>
        protected void SetEditValueFromUser(object value)
        {
            this.EditValue = value;
            this._edited = true;
            this.DoValidate();
        }
    }

    /// <summary>
    /// A text box; a RegEx mask accepts only input that matches it.
    /// </summary>
    public class TextEdit : BaseEdit
    {
        private readonly TextBoxMaskBox _box = new TextBoxMaskBox { Dock = DockStyle.Fill };
        private readonly ToolTip _toolTip = new ToolTip();
        private string _validText = String.Empty;
        private bool _showing;

        public TextEdit()
        {
            this.Controls.Add(this._box);
            this._box.TextChanged += this.Box_TextChanged;
        }

        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this._box.ReadOnly = this.Properties.ReadOnly;
            if (this.Properties.MaxLength > 0)
                this._box.MaxLength = this.Properties.MaxLength;
            this._toolTip.SetToolTip(this._box, this.ToolTip);
        }

        protected override void ShowEditValue()
        {
            this._showing = true;
            this._box.Text = this._validText = Convert.ToString(this.EditValue);
            this._showing = false;
        }

        private void Box_TextChanged(object sender, EventArgs e)
        {
            if (this._showing)
                return;
            if (this.Properties.Mask.MaskType == MaskType.RegEx && this._box.Text.Length > 0 && !Regex.IsMatch(this._box.Text, "^(?:" + this.Properties.Mask.EditMask + ")$"))
            {
                int caret = Math.Max(0, this._box.SelectionStart - 1);
                this._box.Text = this._validText;
                this._box.SelectionStart = Math.Min(caret, this._validText.Length);
                return;
            }
            this._validText = this._box.Text;
            this.SetEditValueFromUser(this._box.Text);
        }
    }

    /// <summary>
    /// Lists its DataSource rows by DisplayMember; its EditValue is the chosen row's ValueMember.
    /// </summary>
    public class LookUpEdit : BaseEdit
    {
        private readonly ComboBox _list = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private bool _showing;

        public LookUpEdit()
        {
            this.Controls.Add(this._list);
            this._list.SelectedIndexChanged += (sender, e) =>
            {
                if (!this._showing && this._list.SelectedIndex >= 0)
                    this.SetEditValueFromUser(this.GetValue(this._list.SelectedItem));
            };
        }

        public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();

        protected override void ShowEditValue()
        {
            this._showing = true;
            this._list.Items.Clear();
            foreach (object row in (this.Properties.DataSource as IEnumerable ?? new object[0]))
                this._list.Items.Add(new ListItem { Row = row, Text = Convert.ToString(TypeDescriptor.GetProperties(row)[this.Properties.DisplayMember].GetValue(row)) });
            this._list.SelectedItem = this._list.Items.Cast<ListItem>().FirstOrDefault(x => Equals(this.GetValue(x), this.EditValue));
            this._showing = false;
        }

        private object GetValue(object item)
        {
            object row = ((ListItem)item).Row;
            return TypeDescriptor.GetProperties(row)[this.Properties.ValueMember].GetValue(row);
        }

        private class ListItem
        {
            public object Row;
            public string Text;

            public override string ToString() { return this.Text; }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : ISupportInitialize
    {
        public MaskProperties Mask { get; } = new MaskProperties();
        public int MaxLength { get; set; }
        public bool ReadOnly { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class RepositoryItemLookUpEdit : ISupportInitialize
    {
        public DefaultBoolean AllowNullInput { get; set; }
        public BestFitMode BestFitMode { get; set; }
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public List<LookUpColumnInfo> Columns { get; } = new List<LookUpColumnInfo>();
        public int AutoSearchColumnIndex { get; set; }
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string NullText { get; set; }
        public bool PopupSizeable { get; set; }
        public SearchMode SearchMode { get; set; }
        public TextEditStyles TextEditStyle { get; set; }
        public string ValueMember { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, RegEx }

    public class MaskProperties
    {
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BestFitMode { None, BestFit, BestFitResizePopup }

    public enum ButtonPredefines { Combo, Ellipsis, Glyph }

    public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { this.Kind = kind; }

        public ButtonPredefines Kind { get; private set; }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, int width)
        {
            this.FieldName = fieldName;
            this.Width = width;
        }

        public string FieldName { get; private set; }
        public int Width { get; private set; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>
    /// Shows each error beside its control.
    /// </summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        private readonly ErrorProvider _provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        private readonly Dictionary<Control, string> _errors = new Dictionary<Control, string>();

        public DXErrorProvider(IContainer container) { container.Add(this); }

        public ContainerControl ContainerControl
        {
            get { return this._provider.ContainerControl; }
            set { this._provider.ContainerControl = value; }
        }

        public object DataSource { get; set; }

        public bool HasErrors
        {
            get { return this._errors.Values.Any(x => !String.IsNullOrEmpty(x)); }
        }

        public void BeginInit() { }

        public void ClearErrors()
        {
            foreach (Control control in this._errors.Keys.ToList())
                this.SetError(control, null);
        }

        public void EndInit() { }

        public string GetError(Control control)
        {
            string error;
            return this._errors.TryGetValue(control, out error) ? error : null;
        }

        public void SetError(Control control, string errorText)
        {
            this._errors[control] = errorText;
            this._provider.SetError(control, errorText ?? String.Empty);
        }
    }
}

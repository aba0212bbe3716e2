// Stand-in replacement for the DevExpress editors that FormStd2Column uses, built on
// System.Windows.Forms: only the members that the form calls.
namespace DevExpress.XtraEditors
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Repository;

    public class XtraForm : Form
    {
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SimpleButton : Button
    {
    }

    public class LabelControl : Label
    {
    }

    public class TextEdit : TextBox
    {
        private static bool restoring;
        private bool leaving;

        public TextEdit()
        {
            this.Properties = new RepositoryItemTextEdit(this);
        }

        public RepositoryItemTextEdit Properties { get; }

        public object EditValue
        {
            get { return this.Text; }
            set { this.Text = value?.ToString(); }
        }

        public bool EnterMoveNextControl { get; set; }

        // Focus asked for by a Leave handler is given back once the focus has moved on;
        // a Leave raised while giving it back asks for nothing.
        public new bool Focus()
        {
            // DevExpress's TextEdit.Focus does no such deferral; there a call from a Leave handler
            // goes straight to Control.Focus.
            if (!this.leaving)
            {
                return base.Focus();
            }
            if (!restoring)
            {
                this.BeginInvoke(new Action(() =>
                {
                    restoring = true;
                    base.Focus();
                    restoring = false;
                }));
            }
            return false;
        }

        protected override void OnLeave(EventArgs e)
        {
            this.leaving = true;
            base.OnLeave(e);
            this.leaving = false;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (this.EnterMoveNextControl && e.KeyCode == Keys.Enter)
            {
                this.FindForm()?.SelectNextControl(this, true, true, true, true);
            }
        }
    }

    public class AppearanceObject
    {
        private readonly Control owner;
        private Color foreColor;

        public AppearanceObject(Control owner = null)
        {
            this.owner = owner;
        }

        public AppearanceOptions Options { get; } = new AppearanceOptions();

        public Color BackColor { get; set; }

        public Color ForeColor
        {
            get { return this.foreColor; }
            // Only ForeColor reaches the owner here; BackColor and the Options flags are just
            // stored and change nothing on screen, unlike DevExpress appearances.
            set
            {
                this.foreColor = value;
                if (this.owner != null)
                {
                    this.owner.ForeColor = value;
                }
            }
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Controls;

    public class RepositoryItemTextEdit : ISupportInitialize
    {
        private readonly TextBox owner;

        public RepositoryItemTextEdit(TextBox owner)
        {
            this.owner = owner;
            this.Appearance = new AppearanceObject(owner);
        }

        public AppearanceObject Appearance { get; }

        public int MaxLength
        {
            get { return this.owner.MaxLength; }
            set { this.owner.MaxLength = value; }
        }

        public CharacterCasing CharacterCasing
        {
            get { return this.owner.CharacterCasing; }
            set { this.owner.CharacterCasing = value; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItem : ISupportInitialize
    {
        public event EventHandler Click;

        public string Name { get; set; }
        public bool AutoHeight { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        internal void RaiseClick()
        {
            this.Click?.Invoke(this, EventArgs.Empty);
        }
    }

    // A grid column whose ColumnEdit is one of these shows a tick box.
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public StyleIndeterminate NullStyle { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum StyleIndeterminate
    {
        Unchecked
    }
}

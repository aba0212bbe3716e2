// Stand-in replacement for the DevExpress validation provider that FormStd2Column uses:
// a WinForms ErrorProvider that checks the rules set on the controls.
namespace DevExpress.XtraEditors.DXErrorProvider
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class DXValidationProvider : ErrorProvider
    {
        private readonly Dictionary<Control, ValidationRuleBase> rules = new Dictionary<Control, ValidationRuleBase>();

        public DXValidationProvider(IContainer container) : base(container)
        {
        }

        public void SetValidationRule(Control control, ValidationRuleBase rule)
        {
            this.rules[control] = rule;
        }

        // Marks each control whose rule fails with the rule's ErrorText; true when all pass.
        public bool Validate()
        {
            bool valid = true;
            foreach (KeyValuePair<Control, ValidationRuleBase> pair in this.rules)
            {
                bool passes = pair.Value.Validate(pair.Key);
                this.SetError(pair.Key, passes ? "" : pair.Value.ErrorText);
                valid &= passes;
            }
            return valid;
        }
    }

    public abstract class ValidationRuleBase
    {
        public string ErrorText { get; set; }

        public abstract bool Validate(Control control);
    }

    public enum ConditionOperator
    {
        IsNotBlank
    }

    public class ConditionValidationRule : ValidationRuleBase
    {
        public ConditionOperator ConditionOperator { get; set; }

        public override bool Validate(Control control)
        {
            return !string.IsNullOrWhiteSpace(control.Text);
        }
    }
}

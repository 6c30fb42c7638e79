using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace UserControlsEx
{
    /// <summary>
    /// An input control that can tell whether its value is acceptable.
    /// </summary>
    public interface IValidatorControl
    {
        bool IsValueValid();
    }

    /// <summary>
    /// What a <see cref="TextBoxEx"/> accepts. Numbers are written with a dot.
    /// </summary>
    public enum TXTBoxInputType
    {
        /// <summary>Any non-empty text.</summary>
        Default,
        /// <summary>Any text, empty included.</summary>
        Any,
        /// <summary>A decimal number of either sign.</summary>
        Decimal,
        Double,
        Float,
        FLOATNumber,
        /// <summary>A number not below zero.</summary>
        PositiveDouble,
        PositiveFloat,
        /// <summary>A number; zero allowed.</summary>
        FLOATNumber_ON_ZERO_Allowed,
        /// <summary>A number other than zero.</summary>
        FLOATNumber_ON_ZERO_DONT_Allowed,
        /// <summary>A number other than zero, or nothing.</summary>
        FLOATNumber_ON_ZERO_DONT_Allowed_EMPTY_Allowed
    }

    /// <summary>
    /// What a <see cref="ComboBoxEx"/> accepts.
    /// </summary>
    public enum CMBInputType
    {
        /// <summary>Any text.</summary>
        Default,
        /// <summary>Any non-empty text.</summary>
        NotEmpty,
        /// <summary>One of the items.</summary>
        Finite,
        /// <summary>Nothing, a number or one of the items (a table of the function database).</summary>
        StringTable,
        /// <summary>One of the items, chosen from the list.</summary>
        EquationNotAllowedReadOnly,
        /// <summary>Nothing, one of the items, or a number.</summary>
        EquationAllowedReadOnly
    }

    internal static class Validator
    {
        private static readonly Color InvalidColor = Color.MistyRose;

        public static bool IsNumber(string text, bool positive)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) && !(positive && value < 0);
        }

        /// <summary>
        /// Applies the user's regular expression on top of the type's own rule, and marks an
        /// invalid control with its back colour and its error message as a tooltip.
        /// </summary>
        public static bool Check(Control control, bool isValidating, bool valid, string regEx, string regExMessage, ToolTip toolTip)
        {
            if (!isValidating)
            {
                return true;
            }
            if (valid && !string.IsNullOrEmpty(regEx) && !Regex.IsMatch(control.Text, regEx))
            {
                valid = false;
            }
            control.BackColor = valid ? SystemColors.Window : InvalidColor;
            toolTip.SetToolTip(control, valid ? null : regExMessage);
            return valid;
        }
    }

    public class TextBoxEx : TextBox, IValidatorControl
    {
        private readonly ToolTip toolTip = new ToolTip();

        public TextBoxEx()
        {
        }

        public TextBoxEx(IContainer container) : this()
        {
            container?.Add(this);
        }

        public TXTBoxInputType InputType { get; set; }

        public bool IsValidating { get; set; } = true;

        public string UserRegExCheck { get; set; }

        public string UserRegExCheckErrorMessage { get; set; }

        public bool IsValueValid()
        {
            bool valid;
            switch (InputType)
            {
                case TXTBoxInputType.Any:
                    valid = true;
                    break;
                case TXTBoxInputType.Default:
                    valid = Text.Trim().Length > 0;
                    break;
                case TXTBoxInputType.PositiveDouble:
                case TXTBoxInputType.PositiveFloat:
                    valid = Validator.IsNumber(Text, true);
                    break;
                case TXTBoxInputType.FLOATNumber_ON_ZERO_DONT_Allowed:
                    valid = Validator.IsNumber(Text, false) && double.Parse(Text, CultureInfo.InvariantCulture) != 0;
                    break;
                case TXTBoxInputType.FLOATNumber_ON_ZERO_DONT_Allowed_EMPTY_Allowed:
                    valid = Text.Trim().Length == 0 || (Validator.IsNumber(Text, false) && double.Parse(Text, CultureInfo.InvariantCulture) != 0);
                    break;
                default:
                    valid = Validator.IsNumber(Text, false);
                    break;
            }
            return Validator.Check(this, IsValidating, valid, UserRegExCheck, UserRegExCheckErrorMessage, toolTip);
        }
    }

    public class ComboBoxEx : ComboBox, IValidatorControl
    {
        private readonly ToolTip toolTip = new ToolTip();

        public ComboBoxEx()
        {
        }

        public ComboBoxEx(IContainer container) : this()
        {
            container?.Add(this);
        }

        public CMBInputType InputType { get; set; }

        public bool IsValidating { get; set; } = true;

        public string UserRegExCheck { get; set; }

        public string UserRegExCheckErrorMessage { get; set; }

        public bool IsValueValid()
        {
            var isItem = Items.Cast<object>().Any(x => x?.ToString() == Text);
            bool valid;
            switch (InputType)
            {
                case CMBInputType.NotEmpty:
                    valid = Text.Trim().Length > 0;
                    break;
                case CMBInputType.Finite:
                case CMBInputType.EquationNotAllowedReadOnly:
                    valid = isItem;
                    break;
                case CMBInputType.StringTable:
                case CMBInputType.EquationAllowedReadOnly:
                    valid = Text.Length == 0 || isItem || Validator.IsNumber(Text, false);
                    break;
                default:
                    valid = true;
                    break;
            }
            return Validator.Check(this, IsValidating, valid, UserRegExCheck, UserRegExCheckErrorMessage, toolTip);
        }
    }
}

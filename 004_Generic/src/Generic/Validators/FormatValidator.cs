/*
 * A WPF validation rule that accepts a string only when it contains "#", the character
 * GenericHelper strips from each end of a currency format.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Globalization;

namespace Generic.Validators
{
    class FormatValidator: ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The value must be a string; a null would make the Contains call throw.
            string str = (String)value;
            if (!str.Contains("#"))
                return new ValidationResult(false, "Поле должно содержать знак #");
            return ValidationResult.ValidResult;
        }
    }
}

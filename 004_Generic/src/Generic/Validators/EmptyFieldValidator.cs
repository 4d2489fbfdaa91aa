/*
 * Two WPF ValidationRules for text fields, each returning a fixed message on failure.
 * EmptyFieldValidator rejects null or empty text. IntegerValidator rejects text that int.TryParse
 * cannot read.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Generic.Validators
{
    class EmptyFieldValidator : ValidationRule
    {
        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            // The bound value must be a string or null; any other type makes the cast fail.
            String n = (String)value;
            return (String.IsNullOrEmpty(n) == true) ? new ValidationResult(false, "Поле не должно быть пустым") : ValidationResult.ValidResult;
        }
    }
    class IntegerValidator : ValidationRule
    {
        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            String n = (String)value;
            int result;
            // TryParse uses the current culture, so "12.5", empty text and numbers outside the int
            // range such as "3000000000" are rejected.
            return (int.TryParse(n, out result) == false) ? new ValidationResult(false, "Введите целое число") : ValidationResult.ValidResult;
        }
    }
}

/*
 * A binding rule that accepts text that parses as a decimal under the current culture, ignoring
 * the culture argument.
 */
using System.Windows.Controls;
using System.Globalization;


namespace Generic.Validators
{
    class DecimalValidator : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string data = (string)value;
            decimal res;
            // Null text fails the parse and is rejected with the fixed message.
            if (!decimal.TryParse(data, out res))
            {
                return new ValidationResult(false, "Введите число с плавающей точкой число");
            }
            else
            {
                return ValidationResult.ValidResult;
            }
        }
    }
}

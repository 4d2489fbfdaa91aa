/*
 * A one-way binding converter that turns a person's Guid into display text. It looks the person up
 * through FSystem and returns "Surname Name", or the localized REMOVED_TEXT string when no person
 * has that ID.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using dbcontext;
using dbcontext.Local.FS;
using Localization;
namespace Generic.Converter.DebtConverters
{
    public class PersonIDConverter:IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be a boxed Guid, because the cast is unchecked.
            Guid ID = (Guid)value;
            Person person = FSystem.GetPersonByID(ID);
            if (person != null)
            {
                return String.Format("{0} {1}", person.Surname, person.Name);
            }
            return LocalizationManager.Str("REMOVED_TEXT");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack always returns null, so bindings using this converter are meant to be
            // one-way.
            return null;
        }
    }
}

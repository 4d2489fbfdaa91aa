/*
 * One-way WPF converter that turns a person's Guid into "Surname Name" from the local cache, or
 * into the localized removed text when no person has that ID.
 */
using System;
using System.Windows.Data;

namespace Generic.Converter.LoanConverters
{
    public class PersonIDConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The bound value must be a boxed Guid; anything else throws InvalidCastException.
            Guid personID = (Guid)value;
            dbcontext.Person person = dbcontext.Local.FS.FSystem.GetPersonByID(personID);
            if (person != null)
            {
                return string.Format("{0} {1}", person.Surname, person.Name);
            }
            else return Localization.LocalizationManager.Str("REMOVED_TEXT");
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}

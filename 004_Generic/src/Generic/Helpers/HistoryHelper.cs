/*
 * Writes one history line per change. WriteHistory starts with a localized verb for the action,
 * adds a description chosen by the object's runtime type, and stores the text through
 * Histories.Add.
 */
using System;
using System.Linq;
using System.Text;
using dbcontext;
using dbcontext.Local.FS;
using Localization;
using Generic.Business;

namespace Generic.Helpers
{
    public static class HistoryHelper
    {
        public static void WriteHistory(HistoryAction action, object obj)
        {
            StringBuilder str = new StringBuilder();
            // An action outside ADD, REMOVE and UPDATE adds no prefix, but the description is
            // still written.
            switch (action)
            {
                case HistoryAction.ADD:
                    {
                        str.Append(LocalizationManager.Str("ADDED_TEXT") + ": ");
                    } break;
                case HistoryAction.REMOVE:
                    {
                        str.Append(LocalizationManager.Str("DELETED_TEXT") + ": ");
                    } break;
                case HistoryAction.UPDATE:
                    {
                        str.Append(LocalizationManager.Str("UPDATED_TEXT")+": ");
                    } break;
            }
            str.Append(GetStr(obj));
            Histories.Add(str.ToString());
        }

        private static string GetStr(object obj)
        {
            // Types are tested in this order, and the first match wins. An object of none of these
            // types gives an empty description, so only the prefix is stored.
            if (obj is Currency)
            {
                return CurrencyStr(obj);
            }
            if (obj is Purse)
            {
                return PurseStr(obj);
            }
            if (obj is Folder)
            {
                return FolderStr(obj);
            }
            if (obj is Person)
            {
                return PersonStr(obj);
            }
            if (obj is FsItem)
            { 
                return FsStr(obj);
            }
            return "";
        }

        private static string FsStr(object obj)
        {
            FsItem item = (FsItem)obj;
            // Type 0 is described as a folder; any other value is described as a purse.
            if (item.Type == 0)
            {
                return String.Format(" {0} - {1}", LocalizationManager.Str("FOLDER_TEXT") , item.Name);

            }
            // Here ": " is appended to the purse label before the " - " separator, unlike
            // PurseStr.
            return String.Format(" {0} - {1}", LocalizationManager.Str("PURSE_TEXT") + ": ", item.Name);
        }

        private static string PurseStr(object obj)
        {
            Purse p = (Purse)obj;
            return String.Format(" {0} - {1}", LocalizationManager.Str("PURSE_TEXT"), p.Name);           
        }

        private static string FolderStr(object obj)
        {
            Folder f = (Folder)obj;
            return String.Format(" {0} - {1}", LocalizationManager.Str("FOLDER_TEXT"), f.Name);
        }
        
        private static string PersonStr(object obj)
        {
            Person p = (Person)obj;
            return String.Format(" {0} - {1}", LocalizationManager.Str("PERSON_TEXT"), p.Surname + ' ' + p.Name); 
        }

        private static string CurrencyStr(object obj)
        {
            Currency c = (Currency)obj;
            return String.Format(" {0} - {1} ({2})",LocalizationManager.Str("CURRENCY_TEXT"), c.Name, c.Display);
        }
    }
}

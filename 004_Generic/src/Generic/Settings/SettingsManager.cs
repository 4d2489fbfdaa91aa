/*
 * Keeps application settings in an XML document loaded from "Settings.xml" in the working
 * directory. GetOption and SetOption read and change Option elements in memory by their Name
 * attribute. Save writes the document back, and Refresh reloads it, dropping unsaved edits. With
 * no file, reads return "" and writes do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Xml.Linq;
using System.IO;

namespace Generic.Settings
{
    public static class SettingsManager
    {
        private static XDocument Document;

        static SettingsManager()
        {
            if (File.Exists("Settings.xml"))
            {
                Document = XDocument.Load("Settings.xml");
            }
        }

        public static string GetOption(string name)
        {
            try
            {
                if (Document != null)
                {
                    // The first Option whose Name matches is used. An element lacking a Name or
                    // Value attribute makes the lookup throw, which the catch turns into "".
                    IEnumerable<XElement> option = Document.Descendants("Option").Where(i => i.Attribute("Name").Value == name);
                    if (option.Count() > 0)
                    {
                        return option.First().Attribute("Value").Value.Trim();
                    }
                }
            }
            catch
            {
            }
            return "";
        }
        /// <summary>
        /// Only existing options are updated; a name with no matching element is silently ignored,
        /// and no new element is created.
        /// </summary>
        public static void SetOption(string name, object value)
        {
            try
            {
                if (Document != null)
                {
                    IEnumerable<XElement> option = Document.Descendants("Option").Where(i => i.Attribute("Name").Value == name);
                    if (option.Count() > 0)
                    {
                        option.First().Attribute("Value").Value = Convert.ToString(value).Trim();
                    }
                }
            }
            catch
            {
            }
        }

        public static void Refresh()
        {
            // When the file is missing, the current in-memory document is kept as it is.
            if (File.Exists("Settings.xml"))
            {
                Document = XDocument.Load("Settings.xml");
            }
        }
        public static void Save()
        {
            if (Document != null)
                Document.Save("Settings.xml");
        }

        public static int RedDays
        {
            get
            {
                string value = GetOption("RedColorDays");
                int rd = 0;
                // A missing or non-numeric value gives the default 1, while a stored number such
                // as "5" is returned as is.
                if (!int.TryParse(value, out rd))
                    rd = 1;
                return rd;
            }
        }
        public static int YellowDays
        {
            get
            {
                string value = GetOption("YellowColorDays");
                int rd = 0;
                // The default here is 2 when the option is missing or not an integer.
                if (!int.TryParse(value, out rd))
                    rd = 2;
                return rd;
            }
        }

    }
}

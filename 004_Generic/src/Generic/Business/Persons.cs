/*
 * Adds and deletes Person rows, each call in its own FinanceDB context that is disposed
 * afterwards, and builds a person's display name.
 */
using System;
using System.Linq;
using dbcontext;
using Localization;

namespace Generic.Business
{
    public static class Persons
    {
        public static void Add(Person person)
        {
            using (var db = new FinanceDB())
            {
                // Any ID already on the object is replaced, so each Add inserts a new row under a
                // fresh Guid.
                person.ID = Guid.NewGuid();
                db.AddToPerson(person);
                db.SaveChanges();
            }
        }

        public static string Fullname(Person person)
        {
            if (person != null)
            {
                return person.Surname + " " + person.Name;
            }
            else return LocalizationManager.Str("REMOVED_TEXT");
        }

            public static void Delete(Person person)
            {
                using (var db = new FinanceDB())
                {
                    // DeleteObject works on an entity tracked by this context, so the row is
                    // reloaded here by ID; First throws InvalidOperationException when no row has
                    // that ID.
                    Person dbPerson = db.Person.Where(i => i.ID == person.ID).First();
                    db.DeleteObject(dbPerson);
                    db.SaveChanges();
                }
            }
        }
}

/*
 * Checks that people and cost and income articles can be added and deleted. It also checks the
 * message text the history log keeps for actions. All of it runs against the fresh database set up
 * by TestDatabase.
 */
using System;
using System.Linq;
using dbcontext;
using dbcontext.Local.FS;
using dbcontext.Sources;
using Generic.Business;
using Generic.Helpers;
using Localization;
using Xunit;

namespace Tests
{
    public class RecordsTests : TestDatabase
    {
        [Fact]
        public void PersonsAndArticlesAreAddedAndDeleted()
        {
            var person = new Person { Surname = "Ivanov", Name = "Ivan", Note = "friend" };
            Persons.Add(person);
            var food = new Cost { Name = "Food" };
            Costs.Add(food);
            var salary = new Income { Name = "Salary" };
            Incomes.Add(salary);
            // Persons are cached in FSystem, so it is refreshed before GetPersonByID can see the
            // new one.
            FSystem.RefreshPersons();

            // The full name is surname then name; the note is not part of it.
            Assert.Equal("Ivanov Ivan", Persons.Fullname(FSystem.GetPersonByID(person.ID)));
            Assert.Equal(new[] { "Food" }, DataSources.Costs.Select(i => i.Name));
            Assert.Equal(new[] { "Salary" }, DataSources.Incomes.Select(i => i.Name));

            Persons.Delete(person);
            Costs.Delete(food.ID);
            Incomes.Delete(salary.ID);
            // Deleting a cost ID that does not exist passes without error.
            Costs.Delete(Guid.NewGuid());
            FSystem.RefreshPersons();

            Assert.Empty(DataSources.Persons);
            Assert.Empty(DataSources.Costs);
            Assert.Empty(DataSources.Incomes);
            // Looking up a deleted person still gives a result, which Fullname shows as the
            // localized removed text.
            Assert.Equal(LocalizationManager.Str("REMOVED_TEXT"), Persons.Fullname(FSystem.GetPersonByID(person.ID)));
            // Deleting a person that is gone is an error, unlike the articles.
            Assert.Throws<InvalidOperationException>(() => Persons.Delete(person));
        }

        [Fact]
        public void HistoryRecordsWhatWasDone()
        {
            HistoryHelper.WriteHistory(HistoryAction.ADD, Eur);
            HistoryHelper.WriteHistory(HistoryAction.REMOVE, new FsItem { Name = "Old", Type = FsItemTypes.Folder });

            // Each message reads action, a colon and two spaces, then the item type, a dash and
            // its name; a currency shows its name with its sign in brackets. Sorting by Date keeps
            // the order of writing.
            Assert.Equal(new[]
            {
                string.Format("{0}:  {1} - Euro (€)", LocalizationManager.Str("ADDED_TEXT"), LocalizationManager.Str("CURRENCY_TEXT")),
                string.Format("{0}:  {1} - Old", LocalizationManager.Str("DELETED_TEXT"), LocalizationManager.Str("FOLDER_TEXT"))
            }, DataSources.Histories.OrderBy(i => i.Date).Select(i => i.Message));
        }
    }
}

using System;
using System.Linq;
using dbcontext;
using Generic.Business;
using Xunit;

namespace Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void PersonsAddAndDelete()
        {
            var person = new Person { Surname = "Ivanov", Name = "Ivan", Note = "friend" };
            Persons.Add(person);
            using (var db = new FinanceDB())
                Assert.Equal("Ivan", db.Person.Where(i => i.ID == person.ID).First().Name);

            Persons.Delete(person);
            using (var db = new FinanceDB())
                Assert.Equal(0, db.Person.Where(i => i.ID == person.ID).Count());
        }
    }
}

/*
 * Checks the per-article income and cost analysis and the text reports against journal rows added
 * through the test database's helpers.
 */
using System;
using System.Linq;
using dbcontext;
using Finance.Pages.Reports;
using Generic.Business;
using Localization;
using Xunit;

namespace Tests
{
    public class AnalyzeTests : TestDatabase
    {
        [Fact]
        public void IncomeChartAndCostTotalsPerArticle()
        {
            var salary = new Income { Name = "Salary" };
            var gift = new Income { Name = "Gift" };
            Incomes.Add(salary);
            Incomes.Add(gift);
            var food = new Cost { Name = "Food" };
            var rent = new Cost { Name = "Rent" };
            Costs.Add(food);
            Costs.Add(rent);
            AddJournal(salary.ID, Guid.Empty, 100m, Rub, DateTime.Now);
            AddJournal(salary.ID, Guid.Empty, 20m, Eur, DateTime.Now);
            AddJournal(Guid.Empty, food.ID, 30m, Rub, DateTime.Now);
            // Gift gets no entry and rent gets a zero one. The Single calls below expect both to
            // be left out of the analysis.
            AddJournal(Guid.Empty, rent.ID, 0m, Rub, DateTime.Now);

            var analyze = new DataAnalyze.DataAnalyze();

            var income = analyze.Income.Single();
            Assert.Equal("Salary", income.Name);
            // The expected 140 holds only if the 20 EUR entry counts as 40 in the default
            // currency, added to the 100 roubles.
            Assert.Equal(140m, income.Value);
            var cost = analyze.Cost.Single();
            Assert.Equal("Food", cost.Name);
            Assert.Equal(30m, cost.Value);
        }

        [Fact]
        public void ReportsAverageTheJournalInTheDefaultCurrency()
        {
            var salary = new Income { Name = "Salary" };
            Incomes.Add(salary);
            var food = new Cost { Name = "Food" };
            Costs.Add(food);
            AddJournal(salary.ID, Guid.Empty, 100m, Rub, DateTime.Now);
            AddJournal(salary.ID, Guid.Empty, 100m, Eur, DateTime.Now.AddDays(-2));
            AddJournal(salary.ID, Guid.Empty, 900m, Rub, DateTime.Now.AddDays(-20));
            AddJournal(Guid.Empty, food.ID, 40m, Rub, DateTime.Now);

            // The numbers below use the same conversion, so 100 EUR counts as 200.
            var reports = Reports.AllReports;

            Assert.Equal(6, reports.Count());
            // Week: the entries from today and from two days ago, (100 + 200) / 2 = 150, with the
            // 20-day-old entry outside the week. Year: (100 + 200 + 900) / 3 = 400. Income reports
            // take positions 0 to 2 and outcome reports start at 3.
            Assert.Equal(string.Format("{0} {1}: 150р", LocalizationManager.Str("AVERAGE_INCOME_TEXT"), LocalizationManager.Str("WEEK_TEXT")), reports.First());
            Assert.Equal(string.Format("{0} {1}: 400р", LocalizationManager.Str("AVERAGE_INCOME_TEXT"), LocalizationManager.Str("YEAR_TEXT")), reports.ElementAt(2));
            Assert.Equal(string.Format("{0} {1}: 40р", LocalizationManager.Str("AVERAGE_OUTCOME_TEXT"), LocalizationManager.Str("WEEK_TEXT")), reports.ElementAt(3));
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace dbcontext.Local
{
    /// <summary>
    /// Класс статистики дохода и расхода пользователя
    /// </summary>
    public static class LocalJournal
    {
        /// <summary>
        /// Список записей в журнале
        /// </summary>
        static ObservableCollection<Journal> Journals;

        /// <summary>
        /// Loads a snapshot once, on first use of the class. Records added later are not seen until
        /// Refresh is called.
        /// </summary>
        static LocalJournal()
        {
            Journals = new ObservableCollection<Journal>();
            Refresh();
        }

        /// <summary>
        /// Обновить список записей
        /// </summary>
        public static void Refresh()
        {
            using (var context = new FinanceDB())
            {
                // Replaces the collection with a new instance, so earlier references to it stay on
                // the old snapshot. The query runs here, while the context is still open.
                Journals = new ObservableCollection<Journal>(context.Journal.Select(i=>i));
            }
        }

        /// <summary>
        /// Параметризованный метод получения статистики. Возвращает среднее значение записей в валюте по умолчанию
        /// за указанное пользователем количество дней
        /// </summary>
        /// <param name="income">Для источника или приёмника необходимо получить статистику. true- статистика по доходу
        /// false- статистика по расходу</param>
        /// <param name="days">За сколько дней необходимо получить статистику</param>
        /// <returns>Среднее значение дохода/расхода за указанный период</returns>
        public static decimal GetGeneric(bool income, int days)
        {
            // An empty DestinationID marks income and an empty SourceID marks spending. A record
            // with both set is never counted.
            var js = Journals.Where(i => income ? i.DestinationID == Guid.Empty : i.SourceID == Guid.Empty);
            Currency defCurr = FS.FSystem.GetDefaultCurrency();
            var inGivenDaysJournal = new List<Journal>();
            foreach (var item in js)
            {
                // Round-tripping through the short date string drops the time of day, so only
                // calendar days are compared.
                DateTime min = DateTime.Parse(item.Date.ToShortDateString());
                DateTime now = DateTime.Parse(DateTime.Now.ToShortDateString());
                var time = now- min;
                // The bound is exclusive. With days = 7, a record from exactly seven days ago
                // does not count, so seven calendar days qualify. Future-dated records give a
                // negative span and always pass.
                if (time < TimeSpan.FromDays(days))
                    inGivenDaysJournal.Add(item);
            }
            decimal temp = 0.0M;
            foreach (var i in inGivenDaysJournal)
            {
                // Amounts already in the default currency are added as they are, with no rate
                // applied.
                if (i.CurrencyID != defCurr.ID)
                    temp += ConvertMoney(i.Amount, FS.FSystem.GetCurrencyByID(i.CurrencyID), defCurr);
                else temp += i.Amount;
            }
            // This is the mean per record, not per day. For example, 3 records totalling 300 give
            // 100. An empty period returns 0 instead of dividing by zero.
            return inGivenDaysJournal.Count == 0 ? 0.0M : temp / inGivenDaysJournal.Count;
        }

        /// <summary>
        /// Конвертировать деньги из одной валюты в другую
        /// </summary>
        /// <param name="value">Сумма для конвертации</param>
        /// <param name="oldCurrency">Начальная валюта</param>
        /// <param name="newCurrency">Конечная валюта</param>
        public static decimal ConvertMoney(decimal value, Currency oldCurrency, Currency newCurrency)
        {
            // Rates are relative to a common base. For example, 100 at rate 2 into a currency at
            // rate 1 gives 50. A zero oldCurrency.Rate throws DivideByZeroException.
            return value / oldCurrency.Rate * newCurrency.Rate;
        }

        /// <summary>
        /// Получить доход пользователя в неделю
        /// </summary>
        public static decimal GetIncomePerWeek()
        {
            return GetGeneric(true, 7);
        }

        /// <summary>
        /// Получить доход пользователя в месяц
        /// </summary>
        public static decimal GetIncomePerMonth()
        {
            // Uses the length of the current month, for example 28 in a non-leap February.
            return GetGeneric(true, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));
        }

        /// <summary>
        /// Получить доход пользователя в год
        /// </summary>
        public static decimal GetIncomePerYear()
        {
            // Uses the length of the current calendar year, not of the previous 365 days.
            return GetGeneric(true, DateTime.IsLeapYear(DateTime.Now.Year) ? 366 : 365);
        }

        /// <summary>
        /// Получить расход пользователя в неделю
        /// </summary>
        public static decimal GetCostPerWeek()
        {
            return GetGeneric(false, 7);
        }

        /// <summary>
        /// Получить расхода пользователя в месяц
        /// </summary>
        public static decimal GetCostPerMonth()
        {
            return GetGeneric(false, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));
        }

        /// <summary>
        /// Получить расход пользователя в год
        /// </summary>
        public static decimal GetCostPerYear()
        {
            return GetGeneric(false, DateTime.IsLeapYear(DateTime.Now.Year) ? 366 : 365);
        }
    }
}

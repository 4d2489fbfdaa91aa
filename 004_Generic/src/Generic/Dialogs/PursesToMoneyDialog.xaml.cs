/*
 * Dialog for covering a required sum (dMoney) from several purses. The user picks a purse, types
 * an amount and adds it. The amount is converted into dMoney's currency and added to the running
 * total Value, shown in the list, and recorded unconverted in mDistribution. Distribute publishes
 * mDistribution as Result and closes only when Value has reached the required sum. Cancel and the
 * close button leave Result null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Generic.Dialogs.SelectDialogs;
using Generic.Helpers;
using dbcontext;
using Generic.Money;
using System.Globalization;
using System.Threading;
using dbcontext.Local.FS;

namespace Generic.Dialogs
{
    /// <summary>
    /// Диалог распределения суммы по кошелькам
    /// </summary>
    public partial class PursesToMoneyDialog : Window
    {
        // Текущая валюта                
        private Currency CurrentCurrency;
        // Текущий кошелек
        private Purse CurrentPurse;
        // Сумма
        private Money.Money dMoney;
        // Деньги
        private decimal Value;
        // Распределения
        private MoneyDestribution mDistribution = new MoneyDestribution();
        /// Конструктор
        public PursesToMoneyDialog(Money.Money money)
        {
            InitializeComponent();

            dMoney = money;

            // One label shows the required sum and the other the total collected so far, which
            // starts at zero.
            btnInputTextNeed.Content = GenericHelper.GetPrintFormat(dMoney.Value, money.Currency);
            btnInputText.Content = GenericHelper.GetPrintFormat(Value, dMoney.Currency);

        }

        /// Результат            
        MoneyDestribution ad;
        /// Получает результат
        public MoneyDestribution Result
        {
            // Null unless the dialog was closed through Distribute.
            get { return ad; }
            private set { ad = value; }
        }

        /// Обновление диалога
        private void UpdateDialog()
        {
            btnInputText.Content = GenericHelper.GetPrintFormat(Value, dMoney.Currency);
        }
        /// Событие: Закрытие диалога
        private void Button_XClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
        /// Выбор кошелька
        private void btnPurses_Click(object sender, RoutedEventArgs e)
        {
            // Создаем диалог
            SelectPurseDialog spd = new SelectPurseDialog();

            // Делаем родителем
            spd.Owner = Application.Current.MainWindow;
            // Показываем
            spd.ShowDialog();
            // Получаем результат
            Purse purse = spd.Result;
            // Если получен кошелек
            if (spd.Result != null)
            {
                // The purse's currency is looked up once here and reused by Add. If the lookup
                // fails, the label shows the raw balance without a currency format.
                CurrentCurrency = FSystem.GetCurrencyByID(purse.CurrencyID);
                btnPurses.Content = CurrentCurrency != null ? string.Format("{0}[{1}]", purse.Name, GenericHelper.GetPrintFormat(purse.Value, CurrentCurrency)) : string.Format("{0}[{1}]", purse.Name, purse.Value);
                CurrentPurse = purse;
            }
        }

        /// <summary>
        /// Only emptiness is checked; parsing happens in buttonAdd_Click.
        /// </summary>
        private bool Validate()
        {
            bool isValid = true;
            if (String.IsNullOrEmpty(txtValue.Text))
            {
                borderSumma.Background = new SolidColorBrush(Colors.Yellow);
                isValid = false;
            }
            else
            {
                borderSumma.Background = new SolidColorBrush(Colors.White);
            }
            return isValid;
        }

        /// Событие: Добавление кошелька
        private void buttonAdd_Click(object sender, RoutedEventArgs e)
        {
            if (Validate())
            {
                // Without a chosen purse, or with text that does not parse, Add does nothing and
                // shows no message.
                if (CurrentPurse != null)
                {
                    Purse p = CurrentPurse;
                    Currency c = CurrentCurrency;

                    decimal value;
                    if (decimal.TryParse(txtValue.Text, NumberStyles.Currency, Thread.CurrentThread.CurrentCulture, out value))
                    {
                        if (p != null)
                        {
                            // Если валюты не равны
                            if (c != dMoney.Currency)
                            {
                                // Конвертируем деньги                            
                                Value += CurrencyHelper.ConvertMoney(value, c, dMoney.Currency);
                            }
                            else
                            {
                                Value += value;
                            }

                            // The list line shows the amount in the purse's currency, as typed.
                            this.listDestributions.Items.Add(string.Format("{0} - {1}", GenericHelper.GetPrintFormat(value, FSystem.GetCurrencyByID(p.CurrencyID)), p.Name));
                            Money.Money m = new Generic.Money.Money() { Currency = c, Value = value };
                            // The distribution keeps the amount in the purse's currency; only
                            // Value holds the converted figure. Choosing the same purse twice adds
                            // two separate entries. The purse balance is not compared here, only
                            // signalled by colour while typing.
                            mDistribution.Distributions.Add(new Generic.Money.PurseMoney() { Money = m, Purse = p });
                        }

                        // Обновление контролов
                        UpdateDialog();
                    }
                }
            }
        }

        private void txtValue_TextChanged(object sender, TextChangedEventArgs e)
        {            
            decimal value;
            if (decimal.TryParse(txtValue.Text, NumberStyles.Currency, Thread.CurrentThread.CurrentCulture, out value))
            {
                // Green needs both a chosen purse and enough money in it: with a balance of 100,
                // typing 150 turns red.
                if (CurrentPurse != null && CurrentPurse.Value >= value)
                {
                    txtValue.Foreground = new SolidColorBrush(Colors.Green);
                }
                else
                {
                    txtValue.Foreground = new SolidColorBrush(Colors.Red);
                }
            }
            else
            {
                txtValue.Foreground = new SolidColorBrush(Colors.Red);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Result = null;
            this.Close();
        }

        private void btnDistribute_Text(object sender, RoutedEventArgs e)
        {            
            // For example, with 500 required, a total of 300 keeps the dialog open, while 520
            // closes it; going over the sum is allowed.
            if (Value >= dMoney.Value)
            {
                Result = mDistribution;                
                this.Close();
            }
        }
    }
}

/*
 * Dialog that builds a new loan. The person, purse and deadline are picked through sub-dialogs
 * that write into mLoan and mPurse, while the text boxes only change colour as the user types. Add
 * runs Validate, which parses the sum and percentage into fields, then checks the purse balance,
 * publishes Result and Purse, and closes. The caller reads Result after ShowDialog. Result is null
 * after Cancel or after closing the window any other way. The dialog never changes the purse
 * balance itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Globalization;
using System.Threading;

using Generic.Dialogs.SelectDialogs;
using Generic.Helpers;
using dbcontext;
using Localization;

namespace Generic.Dialogs
{
    /// <summary>
    /// Диалог нового заимствования
    /// </summary>
    public partial class NewLoanDialog : Window
    {
        /// <summary>
        /// Результат
        /// </summary>
        public Loan Result { get; set; }
        /// <summary>
        /// Результирующий кошелек
        /// </summary>
        public Purse Purse { get; set; }
        /// <summary>
        /// Заимствование
        /// </summary>
        Loan mLoan = new Loan();
        /// <summary>
        /// Кошелек
        /// </summary>
        Purse mPurse = new Purse();
        /// <summary>
        /// Сумма
        /// </summary>
        decimal summa = 0.0m;

        /// <summary>
        /// Значение процентов годовых
        /// </summary>
        decimal percent = 100.0m;
        /// <summary>
        /// Конструктор
        /// </summary>
        public NewLoanDialog()
        {
            // Until a date is picked, the deadline defaults to one day after the dialog was
            // created.
            InitializeComponent();

            mLoan.Expiration = DateTime.Now.AddDays(1);
        }

        /// Проверка введнных данных
        private bool Validate()
        {
            // Each check can only clear valid, never set it back, so all checks run and every
            // failing field is highlighted at once.
            bool valid = true;
            if (String.IsNullOrEmpty(txtSumma.Text))
            {
                borderSumma.Background = new SolidColorBrush(Colors.Yellow);
                valid = false;
            }
            else
            {
                borderSumma.Background = new SolidColorBrush(Colors.White);
            }

            if (String.IsNullOrEmpty(txtPercents.Text))
            {
                borderPercent.Background = new SolidColorBrush(Colors.Yellow);
                valid = false;
            }
            else
            {
                borderPercent.Background = new SolidColorBrush(Colors.White);
            }

            if(String.IsNullOrEmpty(txtNote.Text))
            {
                borderNote.Background = new SolidColorBrush(Colors.Yellow);
                valid = false;
            }
            else
            {
                borderNote.Background = new SolidColorBrush(Colors.White);
            }
           

            // Контроль десятичных значений
            if (!decimal.TryParse(txtSumma.Text, NumberStyles.Currency, Thread.CurrentThread.CurrentCulture, out summa))
            {
                borderSumma.Background = new SolidColorBrush(Colors.Yellow);
                valid = false;
            }
            else
            {
                // This parse check runs after the emptiness check and decides the final colour.
                // Empty text also fails parsing, so the two checks agree.
                borderSumma.Background = new SolidColorBrush(Colors.White);
            }
            // TryParse always writes percent, to zero on failure, so the initial 100 never reaches
            // a loan.
            if (!decimal.TryParse(txtPercents.Text, NumberStyles.Currency, Thread.CurrentThread.CurrentCulture, out percent))
            {
                borderPercent.Background = new SolidColorBrush(Colors.Yellow);
                valid = false;
            }
            else
            {
                borderPercent.Background = new SolidColorBrush(Colors.White);
            }

            // Контроль значений
            if (percent < 0)
            {
                // A negative percentage such as "-5" parses under NumberStyles.Currency, but it is
                // rejected here without any highlight.
                valid = false;
            }

            // Проверка указан ли заимствователь
            if (mLoan.PersonID == Guid.Empty)
            {
                // Saving is blocked until a person has been chosen; there is no visual cue for
                // this.
                valid = false;
            }

            if (mPurse == null)
            {
                valid = false;
            }

            return valid;
        }
        /// Обработчик: Добавление заимствования
        private void ButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            if (Validate())
            {
                // Присваиваем значения
                mLoan.Note = txtNote.Text;
                mLoan.Percents = percent;

                // The balance is compared in the purse's own units, since the loan's currency is
                // taken from the purse. On a shortage a localized message is shown and the dialog
                // stays open.
                if (mPurse.Value < summa)
                {
                    MsgBoxHelper.ShowMessage(LocalizationManager.Str("NO_MONEY_TEXT"), LocalizationManager.Str("ERROR_TEXT"));
                    return;
                }
                else
                {
                    mLoan.Amount = summa;
                }

                // Result and Purse are set only on this successful path.
                Result = mLoan;
                Purse = mPurse;
                this.Close();
            }
        }
        /// Обработчик "Отмена"
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel leaves the purse and loan unpublished.
            Result = null;
            this.Close();
        }        
        
        #region Вызов диалогов
        /// Выбор заимствователя
        private void btn_SelectLoaner(object sender, RoutedEventArgs e)
        {
            // Создаем диалог
            SelectPersonDialog spd = new SelectPersonDialog();

            // Делаем родителем
            spd.Owner = Application.Current.MainWindow;

            // Показываем
            spd.ShowDialog();

            // Получаем результат
            Person person = spd.Result;

            // Если получено
            if (person != null)
            {
                // Редактируем текст заимствователя
                btnLoaner.Content = person.Surname + " " + person.Name;
                // Редактируем ID
                mLoan.PersonID = person.ID;
            }
        }
        /// Выбор крайнего срока
        private void btn_SelectDate_Click(object sender, RoutedEventArgs e)
        {
            // Создаем диалог
            SelectDateDialog sdd = new SelectDateDialog();

            // Делаем родителем
            sdd.Owner = Application.Current.MainWindow;

            // Показываем
            sdd.ShowDialog();

            // Отмена выбора оставляет срок прежним
            if (sdd.Result == DateTime.MinValue) return;
            // Получаем результат
            // Редактируем дату
            btnDate.Content = sdd.Result.ToShortDateString();
            // Редактируем срок
            mLoan.Expiration = sdd.Result;
        }

        #endregion
        #region Контроль вводимых данных
        /// <summary>
        /// Colour feedback only; Validate parses the text again on Add.
        /// </summary>
        private void txtSumma_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Контроль типа сумм
          
            decimal value;
            // Если десятичный
            if (decimal.TryParse(txtSumma.Text, NumberStyles.Currency, Thread.CurrentThread.CurrentCulture, out value))
            {
                txtSumma.Foreground = new SolidColorBrush(Colors.Green);
            }
            else
            {
                txtSumma.Foreground = new SolidColorBrush(Colors.Red);
            }
        }

        /// <summary>
        /// Same green or red cue for the percentage box, with no effect on validation.
        /// </summary>
        private void txtPercents_TextChanged(object sender, TextChangedEventArgs e)
        {
            decimal value;
            if (decimal.TryParse(txtPercents.Text, NumberStyles.Currency, Thread.CurrentThread.CurrentCulture, out value))
            {
                txtPercents.Foreground = new SolidColorBrush(Colors.Green);
            }
            else
            {
                txtPercents.Foreground = new SolidColorBrush(Colors.Red);
            }
        }
        #endregion

        #region Диалоги
        private void btn_SelectPurse_Click(object sender, RoutedEventArgs e)
        {
            // Создаем диалог
            SelectPurseDialog spd = new SelectPurseDialog();

            // Делаем родителем
            spd.Owner = Application.Current.MainWindow;

            // Показываем
            spd.ShowDialog();

            // Если получено
            if (spd.Result != null)
            {
                // Replaces the default empty purse.
                mPurse = spd.Result;
                // The loan's currency always follows the chosen purse, so Amount and the balance
                // check share one currency.
                mLoan.CurrencyID = mPurse.CurrencyID;
                btnPurse.Content = mPurse.Name;
            }
        }
        #endregion
        
    }
}

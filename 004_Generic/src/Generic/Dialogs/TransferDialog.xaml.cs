/*
 * Modal dialog that builds a money transfer from an amount, a currency and an Income source. On
 * load the currency defaults to FSystem's main currency. The source is picked through
 * SelectArticleDialog. Distribute validates the inputs, parses the amount and opens
 * MoneyToPursesDialog to split it across purses. The transfer button returns that split through
 * Result. Cancel and X close with Result null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Generic.Dialogs.SelectDialogs;
using Generic.Money;

using dbcontext;
using dbcontext.Sources;
using System.Globalization;
using System.Threading;

namespace Generic.Dialogs
{
	/// <summary>
	/// Interaction logic for TransferDialog.xaml
	/// </summary>
	public partial class TransferDialog : Window
	{
		/// <summary>
		/// Null until MoneyToPursesDialog returns a split. A later Distribute that is cancelled
		/// keeps the previous split.
		/// </summary>
		private MoneyDestribution Distribution = null;
		private Currency mCurrency = null;

		public TransferDialog()
		{
			InitializeComponent();

		}

		private void ButtonTransfer_Click(object sender, RoutedEventArgs e)
		{
			// With no split yet, the button leaves the dialog open.
			if (Distribution == null) return;

			this.Result = Distribution;

			this.Close();
		}

		public MoneyDestribution Result { get; set; }
		public string Destination { get; set; }
		public string Source { get; set; }
		public Income Income { get; set; }
		
		private void Button_XClick(object sender, RoutedEventArgs e)
		{
			this.Result = null;

			this.Close();
		}

		public void SetDefaultCurrency()
		{
			Currency cm = dbcontext.Local.FS.FSystem.GetMainCurrency();

			if (cm != null)
			{
				btnCurrency.Content = dbcontext.Local.FS.FSystem.GetCurrencyNameByID(cm.ID);
				mCurrency = cm;
			}
		}

		/// <summary>
		/// Only the amount box is highlighted. A missing source or currency makes this return false
		/// with no visible cue.
		/// </summary>
		private bool Validate()
		{
			bool valid = true;

#region Сумма перевода?
			// Any non-empty text passes here. Whether it is a number is checked only when parsing.
			if (string.IsNullOrEmpty(txtSumma.Text))
			{
				borderSumma.Background = new SolidColorBrush(Colors.Yellow);
				valid = false;
			}
			else
			{
				borderSumma.Background = new SolidColorBrush(Colors.White);
			}
#endregion

#region Источник прихода?
			if (this.Income == null)
			{
				valid = false;
			}
#endregion

#region Выбрана валюта?
			if (this.mCurrency == null)
			{
				valid = false;
			}
#endregion

			return valid;
		}

		private void btn_Distribute(object sender, RoutedEventArgs e)
		{
			if (!Validate()) return;

			decimal value;

			// NumberStyles.Currency accepts the culture's currency symbol and group separators, so
			// in en-US "$1,234.50" parses to 1234.50. Text that fails to parse does nothing, with
			// no message.
			if (decimal.TryParse(txtSumma.Text, NumberStyles.Currency, Thread.CurrentThread.CurrentCulture, out value))
			{
				Money.Money money = new Money.Money
				{
					Value = value,
					Currency = mCurrency
				};

				MoneyToPursesDialog mtsd = new MoneyToPursesDialog(money);
				
				mtsd.Owner = Application.Current.MainWindow;

				mtsd.ShowDialog();

				if (mtsd.Result != null)
				{
					this.Distribution = mtsd.Result;
				}
			}
		}

		private void ButtonCancel_Click(object sender, RoutedEventArgs e)
		{
			this.Result = null;

			this.Close();
		}

		private void btnCurrency_Click(object sender, RoutedEventArgs e)
		{
			SelectCurrencyDialog cd = new SelectCurrencyDialog();

			cd.Owner = Application.Current.MainWindow;

			cd.ShowDialog();

			Currency result = cd.Result;

			if (result != null)
			{
				this.mCurrency = result;
				btnCurrency.Content = result.Name;
			}
        }

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			SetDefaultCurrency();
		}

		private void btn_SourceSelect(object sender, RoutedEventArgs e)
		{
			SelectArticleDialog sa = new SelectArticleDialog(false);

			sa.Owner = Application.Current.MainWindow;

			sa.ShowDialog();

			// The `as` cast turns a picked article that is not an Income into null, which is
			// ignored.
			Income result = sa.Result as Income;

			if (result != null)
			{
				this.Income = result;
				btnSource.Content = result.Name;
			}
		}
	}
}

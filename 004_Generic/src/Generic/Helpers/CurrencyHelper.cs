/*
 * Converts by dividing by the source rate and multiplying by the target rate. For example, 100 at
 * rate 4 becomes 50 at rate 2.
 */
using dbcontext;
using dbcontext.Local.FS;
using dbcontext.Sources;

namespace Generic.Helpers
{
	public static class CurrencyHelper
	{
		public static decimal ConvertMoney(decimal value, Currency oldCurrency, Currency newCurrency)
		{
			return value / oldCurrency.Rate * newCurrency.Rate;
		}
	}
}

/*
 * A mutable pairing of an amount with its currency. Being a class, it is shared by reference, so
 * code holding the same instance sees every change.
 */
using dbcontext;
namespace Generic.Money
{
    public sealed class Money
    {
        private Currency currency;
        private decimal value;

        public Currency Currency
        {
            get { return currency; }
            set { currency = value; }
        }
        public decimal Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}

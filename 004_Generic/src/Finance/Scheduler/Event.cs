/*
 * Holds one scheduler message and an integer importance; Notifies.Get sets it to 0, 1 or 2 for
 * red, yellow or green.
 */
namespace Finance.Scheduler
{
    public class Event
    {
        private int _importance;
        private string _message;

        /// <summary>
        /// Plain stored value; no range is enforced here.
        /// </summary>
        public int Importance
        {
            get
            {
                return this._importance;
            }
            set
            {
                this._importance = value;
            }
        }

        public string Message
        {
            get
            {
                return this._message;
            }
            set
            {
                this._message = value;
            }
        }
    }
}

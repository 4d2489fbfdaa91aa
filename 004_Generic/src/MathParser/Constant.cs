/*
 * Holds a named constant as three strings: a name, a value and an info text, all set in the
 * constructor and writable afterwards.
 */
namespace MathParser
{
    public class Constant
    {
        /// <summary>
        /// Arguments are stored as given; none is checked, so nulls are kept.
        /// </summary>
        public Constant(string name, string value, string info)
        {
            this.Name = name;
            this.Value = value;
            this.Info = info;

        }
        private string InternalConstName;
        public string Name
        {
            get
            {
                return this.InternalConstName;
            }
            set
            {
                this.InternalConstName = value;
            }
        }

        /// <summary>
        /// The value is kept as text and never parsed here, so any string is accepted.
        /// </summary>
        private string InternalConstValue;
        public string Value
        {
            get
            {
                return this.InternalConstValue;
            }
            set
            {
                this.InternalConstValue = value;
            }
        }
        private string InternalConstInfo;
        public string Info
        {
            get
            {
                return this.InternalConstInfo;
            }
            set
            {
                this.InternalConstInfo = value;
            }
        }
    }
}

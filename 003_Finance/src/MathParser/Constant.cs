/*
 * Holds a Name, a Value and an Info string, all kept as text and settable after construction.
 */
namespace MathParser
{
    public class Constant
    {
        public Constant(string name, string value, string info)
        {
            Name = name;
            Value = value;
            Info = info;
        }

        public string Name { get; set; }

        public string Value { get; set; }

        public string Info { get; set; }
    }
}

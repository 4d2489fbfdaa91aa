/*
 * Holds a name–value pair as strings; ToString renders a variable x with value 5 as "x = 5".
 */
namespace MathParser.Engine
{
    public class Variable
    {
        public Variable(string name, string value)
        {
            Name = name;
            Value = value;
        }
        public string Name { get; set; }
        public string Value { get; set; }

        public override string ToString()
        {
 	        return Name + " = " + Value;
        }
    }
}

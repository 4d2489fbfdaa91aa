/*
 * Holds a Name and an Info string, set by the constructor and changeable afterward.
 */
namespace Jalbera.MathParser.Engine
{
    public class Function
    {
        public Function(string name, string info)
        {
            Name = name;
            Info = info;
        }

        public string Name { get; set; }

        public string Info { get; set; }
    }
}

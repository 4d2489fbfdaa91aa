/*
 * Stores parser variables as a list of name and text-value pairs, searched linearly and matched by
 * name. SetVariable updates the first match in place or appends, so names stay unique when added
 * only through it. GetValue returns "0.0" for an unknown name.
 */
using System.Collections.Generic;

using MathParser.Engine;

namespace MathParser.Collections
{
    public class VariableCollection : List<Variable>
    {
        public bool VarExists(Variable variable)
        {
            foreach (Variable var in this)
                if (var.Name == variable.Name)
                    return true;

            return false;
        }

        public bool VarExists(string variable_name)
        {
            foreach (Variable var in this)
                if (var.Name == variable_name)
                    return true;

            return false;
        }

        /// <summary>
        /// When the name exists, the stored object's Value is changed and the passed object is not
        /// added.
        /// </summary>
        public void SetVariable(Variable variable)
        {
            bool id_found = false;

            foreach (Variable var in this)
            {
                if (var.Name == variable.Name)
                {
                    var.Value = variable.Value;
                    id_found = true;
                    break;
                }
            }

            if (!id_found) Add(variable);
        }

        public string GetValue(string var_name)
        {
            foreach (Variable variable in this)
                if (variable.Name == var_name)
                    return variable.Value;

            // An unknown name gives the same "0.0" as a variable set to zero; call VarExists to
            // tell the two apart.
            return "0.0";
        }
    }
}

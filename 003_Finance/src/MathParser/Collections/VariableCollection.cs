/*
 * Stores parser variables in a list keyed by exact, case-sensitive name, and every lookup is a
 * linear scan from the start.
 */
using System.Collections.Generic;
using MathParser.Engine;

namespace MathParser.Collections
{
    public class VariableCollection : List<Variable>
    {
        /// <summary>
        /// Указанно ли значение для переменной
        /// </summary>
        /// <param name="variable">пременная</param>
        public bool VarExists(Variable variable)
        {
            foreach (var task in this)
            {
                if (task.Name == variable.Name)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Указанно ли значение для переменной
        /// </summary>
        /// <param name="variable_name">имя переменной</param>
        public bool VarExists(string variable_name)
        {
            foreach (var task in this)
            {
                if (task.Name == variable_name)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Updates the Value of the first entry with the same name, without storing the passed
        /// object, or appends the object when no name matches. Names stay unique only while entries
        /// come in through this method and not through List.Add.
        /// </summary>
        public void SetVariable(Variable variable)
        {
            bool added = false;
            foreach (var item in this)
            {
                if (item.Name == variable.Name)
                {
                    item.Value = variable.Value;
                    added = true;
                    break;

                }
            }

            if (!added)
            {
                this.Add(variable);
            }
        }

        public string GetValue(string var_name)
        {
            foreach (var item in this)
            {
                if (item.Name == var_name)
                    return item.Value;
            }

            // A name that was never set reads as the string "0.0", so an unknown variable reads as
            // zero instead of failing.
            return "0.0";
        }
    }
}

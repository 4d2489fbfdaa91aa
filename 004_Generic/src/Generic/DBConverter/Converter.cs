/*
 * Holds connections to two SQL Server databases and a fixed list of twelve table names. The
 * constructor takes the new database's connection string first and the old one's second.
 * TableExist and CreatTable each build a statement with a bracket-quoted name from QuoteName and
 * run it on the old connection, turning any exception into false.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace Generic.DBConverter
{
    public class Converter
    {
        /// <summary>
        /// The constructor creates both connections but does not open them, so commands run on
        /// oldDB need it opened first.
        /// </summary>
        private IDbConnection oldDB = null;
        private IDbConnection newDB = null;

        string[] Tables = new string[] {  "Cost",            //0
                                          "Currency",        //1
                                          "Debt",            //2
                                          "Folder",          //3        
                                          "History",         //4
                                          "Income",          //5
                                          "Journal",         //6
                                          "Loan",            //7
                                          "Notify",          //8
                                          "Person",          //9
                                          "Purse",           //10
                                          "Task"             //11
                                       };

        public Converter(string Ncs, string Ocs)
        {
            oldDB = new SqlConnection(Ocs);
            newDB = new SqlConnection(Ncs);
        }

        public bool Convert()
        {
            return true;
        }

        private void CopyTable()
        {
            foreach (string s in Tables)
            {
                if (!TableExist(s))
                {}
            }
        }

        public bool TableExist(string tableName)
        {
            // The SELECT is run only to see whether it fails; any exception, whatever its cause,
            // makes the method report false rather than throw.
            string cmd = string.Format("SELECT * FROM {0}", QuoteName(tableName));

            IDbCommand _cmd = oldDB.CreateCommand();
            _cmd.CommandText = cmd;
            try
            {
                _cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool CreatTable(string Name)
        {
            string cmd = string.Format("CREATE TABLE {0}", QuoteName(Name));

            IDbCommand _cmd = oldDB.CreateCommand();
            _cmd.CommandText = cmd;
            try
            {
                _cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        private static string QuoteName(string name)
        {
            // Wraps the name in brackets and doubles each ']', so "a]b" becomes "[a]]b]" and null
            // becomes "[]".
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }
    }
}

using System;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace NpgsqlEntity
{
    /// <summary>
    /// An Npgsql command that reads the whole result before handing it on. PostgreSQL runs one
    /// command at a time on a connection, and the program runs queries and SaveChanges while it
    /// still walks the rows of another query of the same context.
    /// </summary>
    sealed class BufferedCommand : DbCommand, ICloneable
    {
        private readonly NpgsqlCommand inner;

        public BufferedCommand(NpgsqlCommand inner)
        {
            this.inner = inner;
        }

        public override string CommandText { get { return inner.CommandText; } set { inner.CommandText = value; } }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get { return inner.DesignTimeVisible; } set { inner.DesignTimeVisible = value; } }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbConnection DbConnection { get { return inner.Connection; } set { inner.Connection = (NpgsqlConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = (NpgsqlTransaction)value; } }

        public override void Cancel()
        {
            inner.Cancel();
        }

        public override int ExecuteNonQuery()
        {
            return inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return inner.ExecuteScalar();
        }

        public override void Prepare()
        {
            inner.Prepare();
        }

        protected override DbParameter CreateDbParameter()
        {
            return inner.CreateParameter();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            var table = new DataTable();
            // The connection stays open: the caller closes it as it would after a plain reader.
            using (var reader = inner.ExecuteReader(behavior & ~CommandBehavior.CloseConnection))
            {
                for (int i = 0; i < reader.FieldCount; i++)
                    table.Columns.Add(table.Columns.Contains(reader.GetName(i)) ? null : reader.GetName(i), reader.GetFieldType(i));
                var values = new object[reader.FieldCount];
                while (reader.Read())
                {
                    reader.GetValues(values);
                    table.Rows.Add(values);
                }
            }
            return table.CreateDataReader();
        }

        public object Clone()
        {
            return new BufferedCommand(inner.Clone());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }
}

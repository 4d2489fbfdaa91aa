// Stand-in for an Entity Framework provider for PostgreSQL: no registry serves one for the
// framework's own Entity Framework (System.Data.Entity). Connections, commands and parameters are
// the served Npgsql 4.1.2's; this folder adds only what Entity Framework asks of a provider: the
// factory registered under the invariant name "Npgsql.Entity", the provider services, the provider
// manifest and the SQL for the command trees that the program's queries and saves produce.
using System;
using System.Data.Common;
using System.Reflection;
using Npgsql;

namespace NpgsqlEntity
{
    public sealed class NpgsqlEntityFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly NpgsqlEntityFactory Instance = new NpgsqlEntityFactory();

        /// <summary>
        /// Mono's System.Data.Entity lacks its embedded XSD resources, so the first metadata load
        /// fails; EntityFramework 6.4.4 holds the same schemas under the same names. On Windows the
        /// event never fires.
        /// </summary>
        static NpgsqlEntityFactory()
        {
            AppDomain.CurrentDomain.ResourceResolve += (sender, e) => e.Name.StartsWith("System.Data.Resources.")
                ? Assembly.Load("EntityFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")
                : null;
        }

        public override DbConnection CreateConnection()
        {
            return new NpgsqlConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new BufferedCommand(new NpgsqlCommand());
        }

        public override DbParameter CreateParameter()
        {
            return new NpgsqlParameter();
        }

        public override DbConnectionStringBuilder CreateConnectionStringBuilder()
        {
            return new NpgsqlConnectionStringBuilder();
        }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(DbProviderServices) ? NpgsqlEntityServices.Instance : null;
        }
    }
}

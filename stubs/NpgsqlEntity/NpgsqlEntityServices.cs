/*
 * Entity Framework provider services for PostgreSQL: each command tree's SQL comes from
 * SqlGenerator inside a BufferedCommand, and the manifest reads its types from the embedded
 * ProviderManifest.xml.
 */
using System.Data;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.Linq;
using System.Xml;
using Npgsql;

namespace NpgsqlEntity
{
    public sealed class NpgsqlEntityServices : DbProviderServices
    {
        public static readonly NpgsqlEntityServices Instance = new NpgsqlEntityServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new NpgsqlCommand();
            command.CommandText = SqlGenerator.Generate(commandTree, command.Parameters);
            return CreateCommandDefinition(new BufferedCommand(command));
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // The connection is not consulted; every connection gets the same fixed token.
            return "PostgreSQL";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new NpgsqlEntityManifest();
        }
    }

    /// <summary>
    /// The store types of ProviderManifest.xml: uuid, text, numeric, timestamp, boolean and int4.
    /// </summary>
    sealed class NpgsqlEntityManifest : DbXmlEnabledProviderManifest
    {
        public NpgsqlEntityManifest()
            : base(XmlReader.Create(typeof(NpgsqlEntityManifest).Assembly.GetManifestResourceStream("NpgsqlEntity.ProviderManifest.xml")))
        {
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new ProviderIncompatibleException(informationType + " is not provided");
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var kind = ((PrimitiveType)storeType.EdmType).PrimitiveTypeKind;
            return WithFacets(PrimitiveType.GetEdmPrimitiveType(kind), storeType);
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            return WithFacets(GetStoreTypes().First(i => i.PrimitiveTypeKind == kind), edmType);
        }

        static TypeUsage WithFacets(PrimitiveType type, TypeUsage from)
        {
            switch (type.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.String:
                    return TypeUsage.CreateStringTypeUsage(type, true, false);
                case PrimitiveTypeKind.DateTime:
                    return TypeUsage.CreateDateTimeTypeUsage(type, null);
                case PrimitiveTypeKind.Decimal:
                    Facet precision, scale;
                    if (from.Facets.TryGetValue("Precision", false, out precision) && precision.Value is byte
                        && from.Facets.TryGetValue("Scale", false, out scale) && scale.Value is byte)
                        return TypeUsage.CreateDecimalTypeUsage(type, (byte)precision.Value, (byte)scale.Value);
                    return TypeUsage.CreateDecimalTypeUsage(type);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(type);
            }
        }
    }
}

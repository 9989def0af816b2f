// Stand-in: a small EF6 provider for PostgreSQL over Npgsql, written for this project because no
// EF6 PostgreSQL provider package is served. This file is the provider manifest: the store types
// (read from ProviderManifest.xml) and their mapping to and from EDM primitive types.
using System;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.Xml;

namespace EF6Npgsql
{
    public sealed class NpgsqlProviderManifest : DbXmlEnabledProviderManifest
    {
        public const string Token = "15";
        public const char LikeEscape = '~';

        public NpgsqlProviderManifest() : base(OpenManifest()) { }

        static XmlReader OpenManifest()
        {
            var stream = typeof(NpgsqlProviderManifest).Assembly.GetManifestResourceStream("EF6Npgsql.ProviderManifest.xml");
            if (stream == null) throw new InvalidOperationException("EF6Npgsql.ProviderManifest.xml resource is missing.");
            return XmlReader.Create(stream);
        }

        /// <summary>
        /// This stub throws for every information type, including the store schema definition and
        /// mapping, whereas the Npgsql EF6 provider returns XML readers for those two.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            // Store schema definitions are used by designer tools only.
            throw new NotSupportedException("EF6Npgsql provides no " + informationType + ".");
        }

        /// <summary>Store type (SSDL) to EDM type, keeping the facets that matter.</summary>
        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            if (storeType == null) throw new ArgumentNullException(nameof(storeType));
            string name = storeType.EdmType.Name.ToLowerInvariant();
            if (!StoreTypeNameToEdmPrimitiveType.TryGetValue(name, out var edm))
                throw new ArgumentException("EF6Npgsql does not know the store type '" + name + "'.");
            switch (name)
            {
                case "varchar":
                    return TryGetInt(storeType, "MaxLength", out int len)
                        ? TypeUsage.CreateStringTypeUsage(edm, true, false, len)
                        : TypeUsage.CreateStringTypeUsage(edm, true, false);
                case "text":
                    return TypeUsage.CreateStringTypeUsage(edm, true, false);
                case "bytea":
                    return TypeUsage.CreateBinaryTypeUsage(edm, false);
                case "numeric":
                    return TryGetInt(storeType, "Precision", out int p) && TryGetInt(storeType, "Scale", out int s)
                        ? TypeUsage.CreateDecimalTypeUsage(edm, (byte)Math.Min(p, 255), (byte)Math.Min(s, 255))
                        : TypeUsage.CreateDecimalTypeUsage(edm);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edm);
            }
        }

        /// <summary>EDM type to store type, used where EF needs a column type for an EDM type.</summary>
        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            if (edmType == null) throw new ArgumentNullException(nameof(edmType));
            if (!(edmType.EdmType is PrimitiveType primitive))
                throw new ArgumentException("EF6Npgsql maps primitive types only, not " + edmType.EdmType.FullName + ".");
            string name = StoreTypeName(primitive.PrimitiveTypeKind);
            var store = StoreTypeNameToStorePrimitiveType[name];
            switch (primitive.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.String:
                    if (TryGetInt(edmType, "MaxLength", out int len))
                        return TypeUsage.CreateStringTypeUsage(store, true, false, len);
                    return TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType["text"], true, false);
                case PrimitiveTypeKind.Binary:
                    return TypeUsage.CreateBinaryTypeUsage(store, false);
                case PrimitiveTypeKind.Decimal:
                    return TryGetInt(edmType, "Precision", out int p) && TryGetInt(edmType, "Scale", out int s)
                        ? TypeUsage.CreateDecimalTypeUsage(store, (byte)p, (byte)s)
                        : TypeUsage.CreateDecimalTypeUsage(store);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(store);
            }
        }

        /// <summary>The PostgreSQL type name for an EDM primitive kind (also used for CASTs).</summary>
        public static string StoreTypeName(PrimitiveTypeKind kind)
        {
            switch (kind)
            {
                case PrimitiveTypeKind.Boolean: return "bool";
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return "int2";
                case PrimitiveTypeKind.Int32: return "int4";
                case PrimitiveTypeKind.Int64: return "int8";
                case PrimitiveTypeKind.Single: return "float4";
                case PrimitiveTypeKind.Double: return "float8";
                case PrimitiveTypeKind.Decimal: return "numeric";
                case PrimitiveTypeKind.String: return "varchar";
                case PrimitiveTypeKind.DateTime: return "timestamp";
                case PrimitiveTypeKind.Guid: return "uuid";
                case PrimitiveTypeKind.Binary: return "bytea";
                default: throw new NotSupportedException("EF6Npgsql has no store type for " + kind + ".");
            }
        }

        static bool TryGetInt(TypeUsage type, string facet, out int value)
        {
            value = 0;
            if (!type.Facets.TryGetValue(facet, false, out var f) || f.IsUnbounded || f.Value == null) return false;
            value = Convert.ToInt32(f.Value);
            return true;
        }

        public override bool SupportsEscapingLikeArgument(out char escapeCharacter)
        {
            escapeCharacter = LikeEscape;
            return true;
        }

        public override string EscapeLikeArgument(string argument)
        {
            if (argument == null) throw new ArgumentNullException(nameof(argument));
            return argument.Replace("~", "~~").Replace("%", "~%").Replace("_", "~_");
        }

        public override bool SupportsInExpression() => true;
    }
}

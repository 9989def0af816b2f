// Stand-in: a small EF6 provider for PostgreSQL over Npgsql, written for this project because no
// EF6 PostgreSQL provider package is served. This file is the entry point EF6 looks up by the
// invariant name "Npgsql": it hands out the manifest, turns command trees into Npgsql commands and
// answers DatabaseExists.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Transactions;
using Npgsql;
using NpgsqlTypes;

namespace EF6Npgsql
{
    public sealed class NpgsqlProviderServices : DbProviderServices
    {
        /// <summary>EF6 finds the provider through this static member.</summary>
        public static readonly NpgsqlProviderServices Instance = new NpgsqlProviderServices();

        static readonly NpgsqlProviderManifest Manifest = new NpgsqlProviderManifest();

        NpgsqlProviderServices() { }

        protected override string GetDbProviderManifestToken(DbConnection connection) => NpgsqlProviderManifest.Token;

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => Manifest;

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            if (commandTree == null) throw new ArgumentNullException(nameof(commandTree));
            var command = new CommandSpec();
            switch (commandTree)
            {
                case DbQueryCommandTree query:
                    command.Text = new SqlGenerator().GenerateQuery(query);
                    break;
                case DbFunctionCommandTree function:
                    DmlGenerator.GenerateFunctionCall(function, command);
                    break;
                case DbModificationCommandTree modification:
                    DmlGenerator.GenerateModification(modification, command);
                    break;
                default:
                    throw new NotSupportedException("EF6Npgsql does not handle " + commandTree.GetType().Name + ".");
            }
            // Query and function parameters are declared by the tree; EF sets their values later.
            // Modification trees carry their values as constants, already turned into parameters.
            if (!(commandTree is DbModificationCommandTree))
                foreach (var p in commandTree.Parameters)
                    command.Parameters.Add(new ParameterSpec(p.Key, TypeMapping.DbTypeOf(p.Value), null));
            return new NpgsqlCommandDefinition(command);
        }

        protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value)
        {
            // Keep the declared type so that a NULL still reaches PostgreSQL typed.
            var p = (NpgsqlParameter)parameter;
            var type = p.NpgsqlDbType;
            p.Value = value ?? DBNull.Value;
            p.NpgsqlDbType = type;
        }

        /// <summary>True when a connection can be opened (EF's initializers ask this).</summary>
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            if (connection == null) throw new ArgumentNullException(nameof(connection));
            if (connection.State == ConnectionState.Open) return true;
            try
            {
                // Opened outside any ambient TransactionScope, so the probe enlists in nothing.
                using (new TransactionScope(TransactionScopeOption.Suppress))
                {
                    connection.Open();
                    connection.Close();
                    return true;
                }
            }
            catch (NpgsqlException) { return false; }
            catch (System.Net.Sockets.SocketException) { return false; }
        }

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
            => throw new NotSupportedException("EF6Npgsql does not create databases; load the schema SQL instead.");

        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
            => throw new NotSupportedException("EF6Npgsql does not script databases.");

        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
            => throw new NotSupportedException("EF6Npgsql does not delete databases.");
    }

    /// <summary>What a generated command consists of: its text and its parameters.</summary>
    sealed class CommandSpec
    {
        public string Text;
        public CommandType Type = CommandType.Text;
        public readonly List<ParameterSpec> Parameters = new List<ParameterSpec>();
    }

    sealed class ParameterSpec
    {
        public readonly string Name;
        public readonly NpgsqlDbType DbType;
        public readonly object Value;

        public ParameterSpec(string name, NpgsqlDbType dbType, object value)
        {
            Name = name;
            DbType = dbType;
            Value = value;
        }
    }

    /// <summary>Builds a fresh NpgsqlCommand each time EF asks for one.</summary>
    sealed class NpgsqlCommandDefinition : DbCommandDefinition
    {
        readonly CommandSpec _spec;

        public NpgsqlCommandDefinition(CommandSpec spec) { _spec = spec; }

        public override DbCommand CreateCommand()
        {
            var command = new NpgsqlCommand(_spec.Text) { CommandType = _spec.Type };
            foreach (var p in _spec.Parameters)
                command.Parameters.Add(new NpgsqlParameter(p.Name, p.DbType) { Value = p.Value ?? DBNull.Value });
            return command;
        }
    }

    /// <summary>EDM and store types to Npgsql parameter types.</summary>
    static class TypeMapping
    {
        public static NpgsqlDbType DbTypeOf(TypeUsage type)
        {
            if (!(type.EdmType is PrimitiveType primitive))
                throw new NotSupportedException("EF6Npgsql cannot send a parameter of type " + type.EdmType.FullName + ".");
            switch (primitive.Name.ToLowerInvariant())
            {
                // Store types from the manifest, when the type comes from the SSDL.
                case "varchar": return NpgsqlDbType.Varchar;
                case "text": return NpgsqlDbType.Text;
                case "date": return NpgsqlDbType.Date;
            }
            switch (primitive.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean: return NpgsqlDbType.Boolean;
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return NpgsqlDbType.Smallint;
                case PrimitiveTypeKind.Int32: return NpgsqlDbType.Integer;
                case PrimitiveTypeKind.Int64: return NpgsqlDbType.Bigint;
                case PrimitiveTypeKind.Single: return NpgsqlDbType.Real;
                case PrimitiveTypeKind.Double: return NpgsqlDbType.Double;
                case PrimitiveTypeKind.Decimal: return NpgsqlDbType.Numeric;
                case PrimitiveTypeKind.String: return NpgsqlDbType.Text;
                case PrimitiveTypeKind.DateTime: return NpgsqlDbType.Timestamp;
                case PrimitiveTypeKind.Guid: return NpgsqlDbType.Uuid;
                case PrimitiveTypeKind.Binary: return NpgsqlDbType.Bytea;
                default: throw new NotSupportedException("EF6Npgsql cannot send a parameter of kind " + primitive.PrimitiveTypeKind + ".");
            }
        }
    }
}

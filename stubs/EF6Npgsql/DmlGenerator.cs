// Stand-in: a small EF6 provider for PostgreSQL over Npgsql, written for this project because no
// EF6 PostgreSQL provider package is served. This file writes INSERT / UPDATE / DELETE statements
// for EF's modification trees and the calls of stored procedures and functions (function imports).
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;

namespace EF6Npgsql
{
    static class DmlGenerator
    {
        public static void GenerateModification(DbModificationCommandTree tree, CommandSpec command)
        {
            var set = ((DbScanExpression)tree.Target.Expression).Target;
            string table = SqlGenerator.TableName(set);
            // Columns of the target are written unqualified; constants become typed parameters.
            var sql = new SqlGenerator(command);
            sql.Define(tree.Target.VariableName, MapColumns(set.ElementType.Members.OfType<EdmProperty>()));

            switch (tree)
            {
                case DbInsertCommandTree insert:
                {
                    var columns = insert.SetClauses.Cast<DbSetClause>().ToList();
                    command.Text = columns.Count == 0
                        ? "INSERT INTO " + table + " DEFAULT VALUES"
                        : "INSERT INTO " + table + " (" + string.Join(", ", columns.Select(c => Column(c.Property)))
                          + ") VALUES (" + string.Join(", ", columns.Select(c => SetValue(sql, command, c))) + ")";
                    command.Text += Returning(sql, insert.Returning);
                    break;
                }
                case DbUpdateCommandTree update:
                {
                    var assignments = update.SetClauses.Cast<DbSetClause>()
                        .Select(c => Column(c.Property) + " = " + SetValue(sql, command, c)).ToList();
                    if (assignments.Count == 0)
                    {
                        // EF sends an update without SET clauses to check that the row is still
                        // there (concurrency, relationships): touch a key column with itself.
                        string key = SqlGenerator.Quote(set.ElementType.KeyMembers.First().Name);
                        assignments.Add(key + " = " + key);
                    }
                    command.Text = "UPDATE " + table + " SET " + string.Join(", ", assignments)
                        + " WHERE " + sql.Scalar(update.Predicate) + Returning(sql, update.Returning);
                    break;
                }
                case DbDeleteCommandTree delete:
                    command.Text = "DELETE FROM " + table + " WHERE " + sql.Scalar(delete.Predicate);
                    break;
                default:
                    throw new NotSupportedException("EF6Npgsql does not handle " + tree.GetType().Name + ".");
            }
        }

        static Row MapColumns(IEnumerable<EdmProperty> properties)
        {
            var row = new Row();
            foreach (var p in properties) row.Add(p.Name, SqlGenerator.Quote(p.Name));
            return row;
        }

        static string Column(DbExpression property) => SqlGenerator.Quote(((DbPropertyExpression)property).Property.Name);

        /// <summary>The value of a SET clause, as a parameter typed like the column.</summary>
        static string SetValue(SqlGenerator sql, CommandSpec command, DbSetClause clause)
        {
            switch (clause.Value)
            {
                case DbConstantExpression c: return SqlGenerator.Parameter(command, c.Value, clause.Property.ResultType);
                case DbNullExpression _: return "NULL";
                default: return sql.Scalar(clause.Value);
            }
        }

        /// <summary>RETURNING for store-generated values; EF reads them back by the SSDL property names.</summary>
        static string Returning(SqlGenerator sql, DbExpression returning)
        {
            if (returning == null) return "";
            var row = (Row)sql.Value(returning);
            return " RETURNING " + string.Join(", ", row.Members.Select(m => (string)m.Value + " AS " + SqlGenerator.QuoteExact(m.Key)));
        }

        /// <summary>
        /// A function import: a procedure without a result is run with CALL; a function that
        /// returns rows (or a value) is read with SELECT * FROM name(...).
        /// </summary>
        public static void GenerateFunctionCall(DbFunctionCommandTree tree, CommandSpec command)
        {
            var function = tree.EdmFunction;
            if (!string.IsNullOrEmpty(function.CommandTextAttribute))
            {
                command.Text = function.CommandTextAttribute;
                return;
            }
            string name = SqlGenerator.Quote(function.StoreFunctionNameAttribute ?? function.Name);
            string args = string.Join(", ", function.Parameters.Select(p => "@" + p.Name));
            command.Text = tree.ResultType == null
                ? "CALL " + name + "(" + args + ")"
                : "SELECT * FROM " + name + "(" + args + ")";
        }
    }
}

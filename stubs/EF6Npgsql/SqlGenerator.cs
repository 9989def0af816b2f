// Stand-in: a small EF6 provider for PostgreSQL over Npgsql, written for this project because no
// EF6 PostgreSQL provider package is served. This file turns EF6 query command trees into
// PostgreSQL SELECT statements.
//
// Design: every relational node becomes its own sub-SELECT (or a table / function call in FROM)
// whose output columns get generated names. A "shape" records which column holds which member of
// the node's element type; binding a variable to a FROM alias turns the shape into a "value" whose
// leaves are SQL expressions such as t3."c0". A value is either a string (one SQL expression) or a
// Row (named members, possibly nested). PostgreSQL does not mind the nesting depth.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Text;

namespace EF6Npgsql
{
    /// <summary>A structured value: ordered named members, each a string (SQL) or another Row.</summary>
    sealed class Row
    {
        public readonly List<KeyValuePair<string, object>> Members = new List<KeyValuePair<string, object>>();

        public Row Add(string name, object value)
        {
            Members.Add(new KeyValuePair<string, object>(name, value));
            return this;
        }

        public object this[string name]
        {
            get
            {
                foreach (var m in Members) if (m.Key == name) return m.Value;
                throw new InvalidOperationException("EF6Npgsql: no member '" + name + "' in the row.");
            }
        }
    }

    /// <summary>A translated relational node: SQL usable in FROM plus the shape of its columns.</summary>
    sealed class Rel
    {
        public string Sql;
        public bool IsSelect;      // Sql is a full SELECT (needs parentheses in FROM)
        public object Shape;       // leaves are unquoted column names of this relation
        public string From => IsSelect ? "(" + Sql + ")" : Sql;
    }

    sealed partial class SqlGenerator
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        Dictionary<string, object> _env = new Dictionary<string, object>();
        int _aliases;
        readonly CommandSpec _constantSink;   // when set (DML), constants become parameters

        public SqlGenerator(CommandSpec constantSink = null) { _constantSink = constantSink; }

        public string GenerateQuery(DbQueryCommandTree tree)
        {
            if (!(tree.Query.ResultType.EdmType is CollectionType))
            {
                var select = new List<string>();
                Columns(Value(tree.Query), select);
                return "SELECT " + string.Join(", ", select);
            }
            return AsSelect(Relation(tree.Query)).Sql;
        }

        /// <summary>Makes a variable visible to later expressions (e.g. the DML target).</summary>
        public void Define(string variable, object value) => _env[variable] = value;

        // ---------------------------------------------------------------- names and shapes

        public static string Quote(string name) => "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";

        public static string QuoteExact(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        public static string TableName(EntitySetBase set) => Quote(set.Table ?? set.Name);

        /// <summary>Shape of a table's (or function result's) columns: member name -> lower-case column.</summary>
        public static Row ColumnShape(IEnumerable<EdmMember> members)
        {
            var row = new Row();
            foreach (var m in members) row.Add(m.Name, m.Name.ToLowerInvariant());
            return row;
        }

        static IEnumerable<string> Leaves(object value)
        {
            if (value is Row row) return row.Members.SelectMany(m => Leaves(m.Value));
            return new[] { (string)value };
        }

        static object MapLeaves(object value, Func<string, string> f)
        {
            if (!(value is Row row)) return f((string)value);
            var result = new Row();
            foreach (var m in row.Members) result.Add(m.Key, MapLeaves(m.Value, f));
            return result;
        }

        static object Qualify(object shape, string alias) => MapLeaves(shape, c => alias + "." + Quote(c));

        /// <summary>Adds "expr AS cN" for every leaf of the value; returns the shape of the result.</summary>
        static object Columns(object value, List<string> select)
        {
            return MapLeaves(value, sql =>
            {
                string name = "c" + select.Count.ToString(Inv);
                select.Add(sql + " AS " + Quote(name));
                return name;
            });
        }

        string NewAlias() => "t" + (++_aliases).ToString(Inv);

        /// <summary>Binds a variable to a fresh alias of the relation; returns "from AS alias".</summary>
        string Bind(string variable, Rel rel, out string alias)
        {
            alias = NewAlias();
            _env[variable] = Qualify(rel.Shape, alias);
            return rel.From + " AS " + alias;
        }

        T Scoped<T>(Func<T> body)
        {
            var saved = new Dictionary<string, object>(_env);
            try { return body(); }
            finally { _env = saved; }
        }

        static Rel Select(string selectList, string from, object shape, string tail = "")
            => new Rel { Sql = "SELECT " + selectList + " FROM " + from + tail, IsSelect = true, Shape = shape };

        /// <summary>A SELECT that passes the relation's columns through unchanged.</summary>
        Rel AsSelect(Rel rel)
        {
            if (rel.IsSelect) return rel;
            string alias = NewAlias();
            return Select(PassThrough(rel.Shape, alias), rel.From + " AS " + alias, rel.Shape);
        }

        static string PassThrough(object shape, string alias)
            => string.Join(", ", Leaves(shape).Select(c => alias + "." + Quote(c)));

        static IList<EdmProperty> Properties(EdmType type)
            => ((StructuralType)type).Members.OfType<EdmProperty>().ToList();

        static EdmType ElementType(TypeUsage collection) => ((CollectionType)collection.EdmType).TypeUsage.EdmType;

        // ---------------------------------------------------------------- relational nodes

        Rel Relation(DbExpression e) => Scoped(() => RelationCore(e));

        Rel RelationCore(DbExpression e)
        {
            switch (e)
            {
                case DbScanExpression scan:
                {
                    var set = scan.Target;
                    string from = string.IsNullOrEmpty(set.DefiningQuery) ? TableName(set) : "(" + set.DefiningQuery + ")";
                    return new Rel { Sql = from, Shape = ColumnShape(Properties(set.ElementType)) };
                }
                case DbFilterExpression filter:
                {
                    var input = Relation(filter.Input.Expression);
                    string from = Bind(filter.Input.VariableName, input, out string alias);
                    return Select(PassThrough(input.Shape, alias), from, input.Shape, " WHERE " + Scalar(filter.Predicate));
                }
                case DbProjectExpression project:
                    return Project(project);
                case DbExpression ordered when IsOrdered(ordered):
                    return Ordered(e, null, null);
                case DbLimitExpression limit:
                {
                    var input = Relation(limit.Argument);
                    string alias = NewAlias();
                    return Select(PassThrough(input.Shape, alias), input.From + " AS " + alias, input.Shape, " LIMIT " + Scalar(limit.Limit));
                }
                case DbDistinctExpression distinct:
                {
                    var input = Relation(distinct.Argument);
                    string alias = NewAlias();
                    return Select("DISTINCT " + PassThrough(input.Shape, alias), input.From + " AS " + alias, input.Shape);
                }
                case DbJoinExpression join:
                    return Join(join);
                case DbCrossJoinExpression cross:
                {
                    var inputs = cross.Inputs.Select(i => Relation(i.Expression)).ToList();
                    var froms = new List<string>();
                    for (int i = 0; i < inputs.Count; i++) froms.Add(Bind(cross.Inputs[i].VariableName, inputs[i], out _));
                    return Combine(cross.ResultType, cross.Inputs.Select(i => i.VariableName), string.Join(" CROSS JOIN ", froms));
                }
                case DbApplyExpression apply:
                {
                    var input = Relation(apply.Input.Expression);
                    string from = Bind(apply.Input.VariableName, input, out _);
                    var applied = AsSelect(Relation(apply.Apply.Expression));   // may refer to the input
                    string right = Bind(apply.Apply.VariableName, applied, out _);
                    from += apply.ExpressionKind == DbExpressionKind.CrossApply
                        ? " CROSS JOIN LATERAL " + right
                        : " LEFT JOIN LATERAL " + right + " ON TRUE";
                    return Combine(apply.ResultType, new[] { apply.Input.VariableName, apply.Apply.VariableName }, from);
                }
                case DbGroupByExpression group:
                    return GroupBy(group);
                case DbUnionAllExpression union:
                    return SetOperation(union.Left, union.Right, "UNION ALL");
                case DbIntersectExpression intersect:
                    return SetOperation(intersect.Left, intersect.Right, "INTERSECT");
                case DbExceptExpression except:
                    return SetOperation(except.Left, except.Right, "EXCEPT");
                case DbNewInstanceExpression rows:
                    return Rows(rows);
                case DbFunctionExpression function:
                {
                    // A composable table-valued store function used in FROM.
                    var element = ElementType(function.ResultType);
                    if (!(element is RowType)) throw new NotSupportedException("EF6Npgsql: table-valued function " + function.Function.Name + " must return rows.");
                    return new Rel { Sql = FunctionCall(function), Shape = ColumnShape(Properties(element)) };
                }
                default:
                    throw new NotSupportedException("EF6Npgsql cannot translate " + e.ExpressionKind + " as a relation.");
            }
        }

        Rel Project(DbProjectExpression project)
        {
            if (IsOrdered(project.Input.Expression))
                return Ordered(project.Input.Expression, project.Input.VariableName, project.Projection);

            var input = Relation(project.Input.Expression);
            string from = Bind(project.Input.VariableName, input, out _);
            var select = new List<string>();
            var shape = Columns(Value(project.Projection), select);
            return Select(string.Join(", ", select), from, shape);
        }

        static bool IsOrdered(DbExpression e)
            => e is DbSortExpression || e is DbSkipExpression
               || e is DbLimitExpression l && (l.Argument is DbSortExpression || l.Argument is DbSkipExpression);

        /// <summary>
        /// Sort, Skip and Limit over Sort/Skip as one SELECT with ORDER BY / OFFSET / LIMIT. A
        /// projection on top (projectVariable/projection) goes into the same SELECT, so the order
        /// is stated by the statement that returns the rows.
        /// </summary>
        Rel Ordered(DbExpression e, string projectVariable, DbExpression projection)
        {
            DbExpression limit = null, skip = null;
            bool withTies = false;
            if (e is DbLimitExpression l) { limit = l.Limit; withTies = l.WithTies; e = l.Argument; }
            DbExpressionBinding input;
            IList<DbSortClause> keys;
            if (e is DbSkipExpression s) { input = s.Input; keys = s.SortOrder; skip = s.Count; }
            else { var sort = (DbSortExpression)e; input = sort.Input; keys = sort.SortOrder; }

            var rel = Relation(input.Expression);
            string from = Bind(input.VariableName, rel, out string alias);
            string selectList;
            object shape;
            if (projection == null) { selectList = PassThrough(rel.Shape, alias); shape = rel.Shape; }
            else
            {
                _env[projectVariable] = _env[input.VariableName];
                var select = new List<string>();
                shape = Columns(Value(projection), select);
                selectList = string.Join(", ", select);
            }
            var tail = new StringBuilder();
            var order = keys.Where(k => !(k.Expression is DbConstantExpression))
                .Select(k => Scalar(k.Expression) + (k.Ascending ? " ASC NULLS FIRST" : " DESC NULLS LAST")).ToList();
            if (order.Count > 0) tail.Append(" ORDER BY ").Append(string.Join(", ", order));
            if (skip != null) tail.Append(" OFFSET ").Append(Scalar(skip));
            if (limit != null)
                tail.Append(withTies && order.Count > 0 ? " FETCH FIRST (" + Scalar(limit) + ") ROWS WITH TIES" : " LIMIT " + Scalar(limit));
            return Select(selectList, from, shape, tail.ToString());
        }

        Rel Join(DbJoinExpression join)
        {
            var left = Relation(join.Left.Expression);
            var right = Relation(join.Right.Expression);
            string l = Bind(join.Left.VariableName, left, out _);
            string r = Bind(join.Right.VariableName, right, out _);
            string kind = join.ExpressionKind == DbExpressionKind.LeftOuterJoin ? " LEFT OUTER JOIN "
                : join.ExpressionKind == DbExpressionKind.FullOuterJoin ? " FULL OUTER JOIN " : " INNER JOIN ";
            string from = l + kind + r + " ON " + Scalar(join.JoinCondition);
            return Combine(join.ResultType, new[] { join.Left.VariableName, join.Right.VariableName }, from);
        }

        /// <summary>Output of a join/apply: a row whose members are the bound inputs.</summary>
        Rel Combine(TypeUsage resultType, IEnumerable<string> variables, string from)
        {
            var members = Properties(ElementType(resultType));
            var row = new Row();
            int i = 0;
            foreach (var v in variables) row.Add(members[i++].Name, _env[v]);
            var select = new List<string>();
            var shape = Columns(row, select);
            return Select(string.Join(", ", select), from, shape);
        }

        Rel GroupBy(DbGroupByExpression group)
        {
            var input = Relation(group.Input.Expression);
            string from = Bind(group.Input.VariableName, input, out _);
            _env[group.Input.GroupVariableName] = _env[group.Input.VariableName];
            var members = Properties(ElementType(group.ResultType));
            var row = new Row();
            int m = 0;
            foreach (var key in group.Keys) row.Add(members[m++].Name, Value(key));
            int keyColumns = Leaves(row).Count();
            foreach (var aggregate in group.Aggregates) row.Add(members[m++].Name, Aggregate(aggregate));
            var select = new List<string>();
            var shape = Columns(row, select);
            // Keys come first in the select list, so GROUP BY can name them by position.
            string tail = keyColumns == 0 ? "" : " GROUP BY " + string.Join(", ", Enumerable.Range(1, keyColumns).Select(i => i.ToString(Inv)));
            return Select(string.Join(", ", select), from, shape, tail);
        }

        string Aggregate(DbAggregate aggregate)
        {
            if (!(aggregate is DbFunctionAggregate fa))
                throw new NotSupportedException("EF6Npgsql cannot translate a group aggregate (nested collection).");
            string args = (fa.Distinct ? "DISTINCT " : "") + string.Join(", ", fa.Arguments.Select(Scalar));
            string name = fa.Function.Name;
            if (fa.Function.NamespaceName != "Edm") return FunctionName(fa.Function) + "(" + args + ")";
            switch (name)
            {
                case "Max": return "max(" + args + ")";
                case "Min": return "min(" + args + ")";
                case "BigCount": return "count(" + args + ")";
                case "Count":
                case "Sum":
                case "Avg":
                case "StDev":
                case "StDevP":
                case "Var":
                case "VarP":
                    // PostgreSQL widens these (count -> int8, sum(int4) -> int8, avg -> numeric);
                    // EF expects the canonical result type.
                    string pg = name == "StDev" ? "stddev_samp" : name == "StDevP" ? "stddev_pop"
                        : name == "Var" ? "var_samp" : name == "VarP" ? "var_pop" : name.ToLowerInvariant();
                    return "CAST(" + pg + "(" + args + ") AS " + TypeName(aggregate.ResultType) + ")";
                default:
                    throw new NotSupportedException("EF6Npgsql cannot translate the aggregate Edm." + name + ".");
            }
        }

        Rel SetOperation(DbExpression leftExpression, DbExpression rightExpression, string op)
        {
            var left = Relation(leftExpression);
            var right = Relation(rightExpression);
            string la = NewAlias(), ra = NewAlias();
            var ls = new List<string>();
            var rs = new List<string>();
            var shape = Columns(Qualify(left.Shape, la), ls);
            Columns(Qualify(right.Shape, ra), rs);
            string sql = "SELECT " + string.Join(", ", ls) + " FROM " + left.From + " AS " + la
                + " " + op + " SELECT " + string.Join(", ", rs) + " FROM " + right.From + " AS " + ra;
            return new Rel { Sql = sql, IsSelect = true, Shape = shape };
        }

        /// <summary>A collection written out element by element (e.g. EF's single-row table).</summary>
        Rel Rows(DbNewInstanceExpression rows)
        {
            if (!(rows.ResultType.EdmType is CollectionType))
                throw new NotSupportedException("EF6Npgsql: a row constructor is not a relation.");
            object shape = null;
            var parts = new List<string>();
            foreach (var element in rows.Arguments)
            {
                var select = new List<string>();
                shape = Columns(Value(element), select);
                parts.Add("SELECT " + string.Join(", ", select));
            }
            if (parts.Count == 0)
            {
                var select = new List<string>();
                shape = Columns(NullOf(((CollectionType)rows.ResultType.EdmType).TypeUsage), select);
                parts.Add("SELECT " + string.Join(", ", select) + " WHERE FALSE");
            }
            return new Rel { Sql = string.Join(" UNION ALL ", parts), IsSelect = true, Shape = shape };
        }
    }
}

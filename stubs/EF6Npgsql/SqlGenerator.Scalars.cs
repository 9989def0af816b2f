// Stand-in: a small EF6 provider for PostgreSQL over Npgsql, written for this project because no
// EF6 PostgreSQL provider package is served. This file translates scalar expressions: constants,
// parameters, member access, operators, CASE, CAST, canonical and store functions, subqueries.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;

namespace EF6Npgsql
{
    sealed partial class SqlGenerator
    {
        /// <summary>Translates an expression that must be a single SQL value.</summary>
        public string Scalar(DbExpression e)
        {
            var value = Value(e);
            if (value is string sql) return sql;
            throw new NotSupportedException("EF6Npgsql: expected a single value for " + e.ExpressionKind + ".");
        }

        /// <summary>Translates an expression to a string (SQL) or a Row (structured value).</summary>
        public object Value(DbExpression e)
        {
            switch (e)
            {
                case DbConstantExpression c:
                    if (_constantSink == null) return Literal(c.Value);
                    return Parameter(_constantSink, c.Value, c.ResultType);
                case DbNullExpression n:
                    return NullOf(n.ResultType);
                case DbParameterReferenceExpression p:
                    return "@" + p.ParameterName;
                case DbVariableReferenceExpression v:
                    if (_env.TryGetValue(v.VariableName, out var bound)) return bound;
                    throw new InvalidOperationException("EF6Npgsql: unbound variable " + v.VariableName + ".");
                case DbPropertyExpression p:
                    if (Value(p.Instance) is Row instance) return instance[p.Property.Name];
                    throw new NotSupportedException("EF6Npgsql: property " + p.Property.Name + " of a non-row value.");
                case DbNewInstanceExpression ni when !(ni.ResultType.EdmType is CollectionType):
                {
                    var members = Properties(ni.ResultType.EdmType);
                    var row = new Row();
                    for (int i = 0; i < members.Count; i++) row.Add(members[i].Name, Value(ni.Arguments[i]));
                    return row;
                }
                case DbComparisonExpression cmp:
                    return "(" + Scalar(cmp.Left) + " " + ComparisonOperator(cmp.ExpressionKind) + " " + Scalar(cmp.Right) + ")";
                case DbArithmeticExpression a:
                    if (a.ExpressionKind == DbExpressionKind.UnaryMinus) return "(-(" + Scalar(a.Arguments[0]) + "))";
                    return "(" + Scalar(a.Arguments[0]) + " " + ArithmeticOperator(a.ExpressionKind) + " " + Scalar(a.Arguments[1]) + ")";
                case DbAndExpression and:
                    return "(" + Scalar(and.Left) + " AND " + Scalar(and.Right) + ")";
                case DbOrExpression or:
                    return "(" + Scalar(or.Left) + " OR " + Scalar(or.Right) + ")";
                case DbNotExpression not:
                    return "(NOT " + Scalar(not.Argument) + ")";
                case DbIsNullExpression isNull:
                    return "(" + string.Join(" AND ", Leaves(Value(isNull.Argument)).Select(x => x + " IS NULL")) + ")";
                case DbLikeExpression like:
                {
                    // An absent escape must switch off PostgreSQL's default escape (backslash).
                    string escape = like.Escape is DbNullExpression ? "''" : Scalar(like.Escape);
                    return "(" + Scalar(like.Argument) + " LIKE " + Scalar(like.Pattern) + " ESCAPE " + escape + ")";
                }
                case DbInExpression inList:
                    if (inList.List.Count == 0) return "FALSE";
                    return "(" + Scalar(inList.Item) + " IN (" + string.Join(", ", inList.List.Select(Scalar)) + "))";
                case DbCaseExpression c:
                    return Case(c);
                case DbCastExpression cast:
                {
                    // PostgreSQL rounds when casting a fraction to an integer; C# and SQL Server truncate.
                    string argument = Scalar(cast.Argument);
                    if (IsKind(cast.ResultType, PrimitiveTypeKind.Int16, PrimitiveTypeKind.Int32, PrimitiveTypeKind.Int64, PrimitiveTypeKind.Byte)
                        && IsKind(cast.Argument.ResultType, PrimitiveTypeKind.Decimal, PrimitiveTypeKind.Double, PrimitiveTypeKind.Single))
                        argument = "trunc(" + argument + ")";
                    return "CAST(" + argument + " AS " + TypeName(cast.ResultType) + ")";
                }
                case DbFunctionExpression f:
                    return FunctionCall(f);
                case DbElementExpression element:
                    return Scoped(() =>
                    {
                        var rel = Relation(element.Argument);
                        string alias = NewAlias();
                        return MapLeaves(Qualify(rel.Shape, alias), leaf => "(SELECT " + leaf + " FROM " + rel.From + " AS " + alias + ")");
                    });
                case DbIsEmptyExpression isEmpty:
                {
                    var rel = Relation(isEmpty.Argument);
                    return "(NOT EXISTS (SELECT 1 FROM " + rel.From + " AS " + NewAlias() + "))";
                }
                case DbQuantifierExpression q:
                    return Scoped(() =>
                    {
                        var rel = Relation(q.Input.Expression);
                        string from = Bind(q.Input.VariableName, rel, out _);
                        string predicate = Scalar(q.Predicate);
                        return q.ExpressionKind == DbExpressionKind.Any
                            ? "(EXISTS (SELECT 1 FROM " + from + " WHERE " + predicate + "))"
                            : "(NOT EXISTS (SELECT 1 FROM " + from + " WHERE NOT COALESCE(" + predicate + ", FALSE)))";
                    });
                default:
                    throw new NotSupportedException("EF6Npgsql cannot translate the expression " + e.ExpressionKind + ".");
            }
        }

        object Case(DbCaseExpression c)
        {
            var whens = c.When.Select(Scalar).ToList();
            var thens = c.Then.Select(Value).ToList();
            var otherwise = Value(c.Else);
            // A structured CASE (e.g. an entity or NULL) becomes one CASE per column.
            var leafLists = thens.Select(t => Leaves(t).ToList()).ToList();
            int n = 0;
            return MapLeaves(otherwise, elseSql =>
            {
                var sb = new System.Text.StringBuilder("CASE");
                for (int i = 0; i < whens.Count; i++) sb.Append(" WHEN ").Append(whens[i]).Append(" THEN ").Append(leafLists[i][n]);
                n++;
                return sb.Append(" ELSE ").Append(elseSql).Append(" END").ToString();
            });
        }

        static string ComparisonOperator(DbExpressionKind kind)
        {
            switch (kind)
            {
                case DbExpressionKind.Equals: return "=";
                case DbExpressionKind.NotEquals: return "<>";
                case DbExpressionKind.GreaterThan: return ">";
                case DbExpressionKind.GreaterThanOrEquals: return ">=";
                case DbExpressionKind.LessThan: return "<";
                case DbExpressionKind.LessThanOrEquals: return "<=";
                default: throw new NotSupportedException("EF6Npgsql: comparison " + kind + ".");
            }
        }

        static string ArithmeticOperator(DbExpressionKind kind)
        {
            switch (kind)
            {
                case DbExpressionKind.Plus: return "+";
                case DbExpressionKind.Minus: return "-";
                case DbExpressionKind.Multiply: return "*";
                case DbExpressionKind.Divide: return "/";
                case DbExpressionKind.Modulo: return "%";
                default: throw new NotSupportedException("EF6Npgsql: arithmetic " + kind + ".");
            }
        }

        // ---------------------------------------------------------------- types and constants

        /// <summary>PostgreSQL type name for a (store or EDM) primitive type, for CAST.</summary>
        public static string TypeName(TypeUsage type)
        {
            var edmType = type.EdmType is EnumType e ? e.UnderlyingType : type.EdmType;
            if (!(edmType is PrimitiveType p)) throw new NotSupportedException("EF6Npgsql: no SQL type for " + type.EdmType.FullName + ".");
            return p.NamespaceName == "Edm" ? NpgsqlProviderManifest.StoreTypeName(p.PrimitiveTypeKind) : p.Name;
        }

        static bool IsKind(TypeUsage type, params PrimitiveTypeKind[] kinds)
            => type.EdmType is PrimitiveType p && kinds.Contains(p.PrimitiveTypeKind);

        /// <summary>A typed NULL (so PostgreSQL can resolve UNION and CASE types); a Row for structured types.</summary>
        static object NullOf(TypeUsage type)
        {
            if (type.EdmType is StructuralType structural)
            {
                var row = new Row();
                foreach (var m in structural.Members.OfType<EdmProperty>()) row.Add(m.Name, NullOf(m.TypeUsage));
                return row;
            }
            return "CAST(NULL AS " + TypeName(type) + ")";
        }

        static string Literal(object value)
        {
            switch (value)
            {
                case null: return "NULL";
                case bool b: return b ? "TRUE" : "FALSE";
                case string s: return "'" + s.Replace("'", "''") + "'";
                case int i: return i < 0 ? "(" + i.ToString(Inv) + ")" : i.ToString(Inv);
                case long l: return "CAST(" + l.ToString(Inv) + " AS int8)";
                case short s: return "CAST(" + s.ToString(Inv) + " AS int2)";
                case byte b: return "CAST(" + b.ToString(Inv) + " AS int2)";
                case sbyte b: return "CAST(" + b.ToString(Inv) + " AS int2)";
                case decimal d: return "CAST(" + d.ToString(Inv) + " AS numeric)";
                case double d: return "CAST('" + d.ToString("R", Inv) + "' AS float8)";
                case float f: return "CAST('" + f.ToString("R", Inv) + "' AS float4)";
                case DateTime dt: return "TIMESTAMP '" + dt.ToString("yyyy-MM-dd HH:mm:ss.ffffff", Inv) + "'";
                case DateTimeOffset dto: return "TIMESTAMPTZ '" + dto.ToString("yyyy-MM-dd HH:mm:ss.ffffffzzz", Inv) + "'";
                case TimeSpan ts: return "INTERVAL '" + (ts.Ticks / 10).ToString(Inv) + " microseconds'";
                case Guid g: return "CAST('" + g.ToString("D") + "' AS uuid)";
                case byte[] bytes: return "DECODE('" + BitConverter.ToString(bytes).Replace("-", "") + "', 'hex')";
                case Enum en: return Literal(Convert.ChangeType(en, Enum.GetUnderlyingType(en.GetType()), Inv));
                default: throw new NotSupportedException("EF6Npgsql: constant of type " + value.GetType() + ".");
            }
        }

        /// <summary>Adds a typed parameter holding the value and returns its placeholder.</summary>
        public static string Parameter(CommandSpec command, object value, TypeUsage type)
        {
            string name = "p" + command.Parameters.Count.ToString(Inv);
            command.Parameters.Add(new ParameterSpec(name, TypeMapping.DbTypeOf(type), value));
            return "@" + name;
        }

        // ---------------------------------------------------------------- functions

        static string FunctionName(EdmFunction function)
        {
            string name = function.StoreFunctionNameAttribute ?? function.Name;
            return function.BuiltInAttribute ? name : Quote(name);
        }

        string FunctionCall(DbFunctionExpression f)
        {
            var fn = f.Function;
            var args = f.Arguments.Select(Scalar).ToList();
            if (fn.NamespaceName == "Edm") return Canonical(fn.Name, args, f.ResultType);
            if (fn.NiladicFunctionAttribute) return FunctionName(fn);
            return FunctionName(fn) + "(" + string.Join(", ", args) + ")";
        }

        static string Canonical(string name, List<string> a, TypeUsage resultType)
        {
            string A(int i) => a[i];
            string Int(string sql) => "CAST(" + sql + " AS int4)";
            string Add(string unit) => "(" + A(0) + " + (" + A(1) + ") * INTERVAL '1 " + unit + "')";
            string DiffBy(string unit, int seconds) =>
                Int("floor(EXTRACT(EPOCH FROM (date_trunc('" + unit + "', " + A(1) + ") - date_trunc('" + unit + "', " + A(0) + "))) / " + seconds + ")");
            switch (name)
            {
                // strings
                case "Concat": return "(" + A(0) + " || " + A(1) + ")";
                case "Contains": return "(strpos(" + A(0) + ", " + A(1) + ") > 0)";
                case "StartsWith": return "(left(" + A(0) + ", length(" + A(1) + ")) = " + A(1) + ")";
                case "EndsWith": return "(right(" + A(0) + ", length(" + A(1) + ")) = " + A(1) + ")";
                case "IndexOf": return "strpos(" + A(1) + ", " + A(0) + ")";
                case "Length": return "length(" + A(0) + ")";
                case "Substring": return "substr(" + A(0) + ", " + A(1) + ", " + A(2) + ")";
                case "Left": return "left(" + A(0) + ", " + A(1) + ")";
                case "Right": return "right(" + A(0) + ", " + A(1) + ")";
                case "ToUpper": return "upper(" + A(0) + ")";
                case "ToLower": return "lower(" + A(0) + ")";
                case "Trim": return "btrim(" + A(0) + ")";
                case "LTrim": return "ltrim(" + A(0) + ")";
                case "RTrim": return "rtrim(" + A(0) + ")";
                case "Replace": return "replace(" + A(0) + ", " + A(1) + ", " + A(2) + ")";
                case "Reverse": return "reverse(" + A(0) + ")";
                // numbers
                case "Abs": return "abs(" + A(0) + ")";
                case "Ceiling": return "ceil(" + A(0) + ")";
                case "Floor": return "floor(" + A(0) + ")";
                case "Power": return "power(" + A(0) + ", " + A(1) + ")";
                case "Round":
                case "Truncate":
                {
                    string fn = name == "Round" ? "round" : "trunc";
                    if (a.Count == 1) return fn + "(" + A(0) + ")";
                    // round/trunc with digits exist for numeric only.
                    return "CAST(" + fn + "(CAST(" + A(0) + " AS numeric), " + A(1) + ") AS " + TypeName(resultType) + ")";
                }
                case "BitwiseAnd": return "(" + A(0) + " & " + A(1) + ")";
                case "BitwiseOr": return "(" + A(0) + " | " + A(1) + ")";
                case "BitwiseXor": return "(" + A(0) + " # " + A(1) + ")";
                case "BitwiseNot": return "(~" + A(0) + ")";
                // dates
                case "Year": return Int("EXTRACT(YEAR FROM " + A(0) + ")");
                case "Month": return Int("EXTRACT(MONTH FROM " + A(0) + ")");
                case "Day": return Int("EXTRACT(DAY FROM " + A(0) + ")");
                case "Hour": return Int("EXTRACT(HOUR FROM " + A(0) + ")");
                case "Minute": return Int("EXTRACT(MINUTE FROM " + A(0) + ")");
                case "Second": return Int("floor(EXTRACT(SECOND FROM " + A(0) + "))");
                case "Millisecond": return Int("floor(EXTRACT(MILLISECONDS FROM " + A(0) + ")) % 1000");
                case "DayOfYear": return Int("EXTRACT(DOY FROM " + A(0) + ")");
                case "CurrentDateTime": return "LOCALTIMESTAMP";
                case "CurrentUtcDateTime": return "(now() AT TIME ZONE 'UTC')";
                case "CurrentDateTimeOffset": return "now()";
                case "TruncateTime": return "date_trunc('day', " + A(0) + ")";
                case "CreateDateTime": return "make_timestamp(" + string.Join(", ", a) + ")";
                case "AddYears": return Add("year");
                case "AddMonths": return Add("month");
                case "AddDays": return Add("day");
                case "AddHours": return Add("hour");
                case "AddMinutes": return Add("minute");
                case "AddSeconds": return Add("second");
                case "AddMilliseconds": return Add("millisecond");
                case "DiffYears": return Int("EXTRACT(YEAR FROM " + A(1) + ") - EXTRACT(YEAR FROM " + A(0) + ")");
                case "DiffMonths":
                    return Int("(EXTRACT(YEAR FROM " + A(1) + ") - EXTRACT(YEAR FROM " + A(0) + ")) * 12 + EXTRACT(MONTH FROM " + A(1) + ") - EXTRACT(MONTH FROM " + A(0) + ")");
                case "DiffDays": return "(CAST(" + A(1) + " AS date) - CAST(" + A(0) + " AS date))";
                case "DiffHours": return DiffBy("hour", 3600);
                case "DiffMinutes": return DiffBy("minute", 60);
                case "DiffSeconds": return DiffBy("second", 1);
                // other
                case "NewGuid": return "gen_random_uuid()";
                default: throw new NotSupportedException("EF6Npgsql cannot translate the canonical function Edm." + name + ".");
            }
        }
    }
}

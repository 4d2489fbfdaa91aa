/*
 * Turns Entity Framework command trees into PostgreSQL text. Generate declares the tree's
 * parameters on the command and then dispatches on the tree kind. Relational recurses through
 * query nodes, wrapping each input in a subquery aliased by its binding variable. Scalar renders
 * expressions and appends every constant to the same parameter collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.Linq;
using Npgsql;

namespace NpgsqlEntity
{
    /// <summary>
    /// PostgreSQL text for Entity Framework's command trees. Every relational node becomes one
    /// nested SELECT named after its binding variable, so the tree's own aliases stand in the SQL.
    /// Every value goes to the server as a parameter.
    /// </summary>
    sealed class SqlGenerator
    {
        private readonly NpgsqlParameterCollection parameters;
        /// <summary>
        /// Aggregates name the group variable of a GROUP BY; its rows are those of the input variable.
        /// </summary>
        private readonly Dictionary<string, string> groupVariables = new Dictionary<string, string>();

        private SqlGenerator(NpgsqlParameterCollection parameters)
        {
            this.parameters = parameters;
        }

        public static string Generate(DbCommandTree tree, NpgsqlParameterCollection parameters)
        {
            var generator = new SqlGenerator(parameters);
            foreach (var parameter in tree.Parameters)
                parameters.Add(new NpgsqlParameter(parameter.Key, DbTypeOf(parameter.Value)));

            if (tree is DbQueryCommandTree)
                return generator.Relational(((DbQueryCommandTree)tree).Query);
            if (tree is DbInsertCommandTree)
            {
                var insert = (DbInsertCommandTree)tree;
                var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
                return string.Format("INSERT INTO {0} ({1}) VALUES ({2})", Table(insert.Target),
                    string.Join(", ", clauses.Select(i => Quote(((DbPropertyExpression)i.Property).Property.Name))),
                    string.Join(", ", clauses.Select(i => generator.Scalar(i.Value))));
            }
            if (tree is DbUpdateCommandTree)
            {
                var update = (DbUpdateCommandTree)tree;
                return string.Format("UPDATE {0} AS {1} SET {2} WHERE {3}", Table(update.Target), Quote(update.Target.VariableName),
                    string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(i => Quote(((DbPropertyExpression)i.Property).Property.Name) + " = " + generator.Scalar(i.Value))),
                    generator.Scalar(update.Predicate));
            }
            if (tree is DbDeleteCommandTree)
            {
                var delete = (DbDeleteCommandTree)tree;
                return string.Format("DELETE FROM {0} AS {1} WHERE {2}", Table(delete.Target), Quote(delete.Target.VariableName), generator.Scalar(delete.Predicate));
            }
            // Only query, insert, update and delete trees are handled; a function command tree
            // throws here.
            throw new NotSupportedException(tree.GetType().Name);
        }

        private string Relational(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    return "SELECT * FROM " + Quote(((DbScanExpression)e).Target.Name);
                case DbExpressionKind.Filter:
                    var filter = (DbFilterExpression)e;
                    return "SELECT * FROM " + From(filter.Input) + " WHERE " + Scalar(filter.Predicate);
                case DbExpressionKind.Project:
                    var project = (DbProjectExpression)e;
                    return "SELECT " + Columns(project.Projection) + " FROM " + From(project.Input);
                case DbExpressionKind.Sort:
                    var sort = (DbSortExpression)e;
                    return "SELECT * FROM " + From(sort.Input) + " ORDER BY "
                        + string.Join(", ", sort.SortOrder.Select(i => Scalar(i.Expression) + (i.Ascending ? " ASC" : " DESC")));
                case DbExpressionKind.Limit:
                    var limit = (DbLimitExpression)e;
                    return "SELECT * FROM (" + Relational(limit.Argument) + ") AS \"Limit\" LIMIT " + Scalar(limit.Limit);
                case DbExpressionKind.GroupBy:
                    var group = (DbGroupByExpression)e;
                    // Aggregates refer to the group variable, and Scalar maps that name to the
                    // input variable, which is the alias of the subquery below.
                    groupVariables[group.Input.GroupVariableName] = group.Input.VariableName;
                    var names = ((RowType)((CollectionType)group.ResultType.EdmType).TypeUsage.EdmType).Properties;
                    var columns = group.Keys.Select(Scalar).Concat(group.Aggregates.Select(Aggregate)).Select((c, i) => c + " AS " + Quote(names[i].Name));
                    var sql = "SELECT " + string.Join(", ", columns) + " FROM (" + Relational(group.Input.Expression) + ") AS " + Quote(group.Input.VariableName);
                    return group.Keys.Count == 0 ? sql : sql + " GROUP BY " + string.Join(", ", group.Keys.Select(Scalar));
                default:
                    // Only scan, filter, project, sort, limit and group-by nodes are rendered.
                    // Joins, skips, unions and the other nodes Entity Framework can produce throw.
                    throw new NotSupportedException(e.ExpressionKind.ToString());
            }
        }

        private string From(DbExpressionBinding binding)
        {
            return "(" + Relational(binding.Expression) + ") AS " + Quote(binding.VariableName);
        }

        private string Columns(DbExpression projection)
        {
            var row = projection as DbNewInstanceExpression;
            if (row == null) return Scalar(projection);
            var names = ((RowType)row.ResultType.EdmType).Properties;
            return string.Join(", ", row.Arguments.Select((a, i) => Scalar(a) + " AS " + Quote(names[i].Name)));
        }

        private string Aggregate(DbAggregate aggregate)
        {
            var function = (DbFunctionAggregate)aggregate;
            var sql = function.Function.Name.ToUpperInvariant() + "(" + (function.Distinct ? "DISTINCT " : "")
                + string.Join(", ", function.Arguments.Select(Scalar)) + ")";
            // COUNT gives int8, Entity Framework reads Edm.Count as Int32.
            return function.Function.Name == "Count" ? "CAST(" + sql + " AS int4)" : sql;
        }

        private string Scalar(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Property:
                    var property = (DbPropertyExpression)e;
                    return Scalar(property.Instance) + "." + Quote(property.Property.Name);
                case DbExpressionKind.VariableReference:
                    var name = ((DbVariableReferenceExpression)e).VariableName;
                    return Quote(groupVariables.ContainsKey(name) ? groupVariables[name] : name);
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Constant:
                    // Constants are named c plus the collection's size at that moment, so after
                    // two tree parameters the first constant becomes @c2.
                    var parameter = new NpgsqlParameter("c" + parameters.Count, DbTypeOf(e.ResultType)) { Value = ((DbConstantExpression)e).Value };
                    parameters.Add(parameter);
                    return "@" + parameter.ParameterName;
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.Equals: return Binary(e, " = ");
                case DbExpressionKind.NotEquals: return Binary(e, " <> ");
                case DbExpressionKind.LessThan: return Binary(e, " < ");
                case DbExpressionKind.LessThanOrEquals: return Binary(e, " <= ");
                case DbExpressionKind.GreaterThan: return Binary(e, " > ");
                case DbExpressionKind.GreaterThanOrEquals: return Binary(e, " >= ");
                case DbExpressionKind.And: return Binary(e, " AND ");
                case DbExpressionKind.Or: return Binary(e, " OR ");
                case DbExpressionKind.Not:
                    return "(NOT " + Scalar(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull:
                    return "(" + Scalar(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Function:
                    return Function((DbFunctionExpression)e);
                default:
                    throw new NotSupportedException(e.ExpressionKind.ToString());
            }
        }

        private string Binary(DbExpression e, string op)
        {
            var binary = (DbBinaryExpression)e;
            return "(" + Scalar(binary.Left) + op + Scalar(binary.Right) + ")";
        }

        /// <summary>
        /// The canonical functions of date parts and the current time.
        /// </summary>
        private string Function(DbFunctionExpression e)
        {
            switch (e.Function.Name)
            {
                case "Year":
                case "Month":
                case "Day":
                case "Hour":
                case "Minute":
                    return "CAST(EXTRACT(" + e.Function.Name.ToUpperInvariant() + " FROM " + Scalar(e.Arguments[0]) + ") AS int4)";
                case "CurrentDateTime":
                    return "LOCALTIMESTAMP";
                default:
                    // Only these canonical functions are rendered; string, math and other date
                    // functions throw.
                    throw new NotSupportedException(e.Function.FullName);
            }
        }

        private static string Table(DbExpressionBinding target)
        {
            return Quote(((DbScanExpression)target.Expression).Target.Name);
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private static DbType DbTypeOf(TypeUsage type)
        {
            switch (((PrimitiveType)type.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Guid: return DbType.Guid;
                case PrimitiveTypeKind.String: return DbType.String;
                case PrimitiveTypeKind.Decimal: return DbType.Decimal;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                case PrimitiveTypeKind.Boolean: return DbType.Boolean;
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.Int64: return DbType.Int64;
                // Other primitive kinds, among them Double, Single and Int16, are sent as
                // DbType.Object.
                default: return DbType.Object;
            }
        }
    }
}

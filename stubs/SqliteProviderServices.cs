// Stand-in for an EF6 provider for Mono.Data.Sqlite, which no registry serves here: the provider manifest for
// the store types the model uses, and SQL for the command trees that this project's queries and saves produce.
// Every value goes to SQLite as a parameter.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;
using Mono.Data.Sqlite;

namespace SqliteEF6
{
    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "sqlite";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new SqliteProviderManifest();
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            var builder = new SqliteConnectionStringBuilder(connection.ConnectionString) { FailIfMissing = true };
            using (var probe = new SqliteConnection(builder.ToString()))
            {
                try
                {
                    probe.Open();
                    return true;
                }
                catch (SqliteException)
                {
                    return false;
                }
            }
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new SqliteCommand();
            foreach (var p in commandTree.Parameters)
                command.Parameters.Add(new SqliteParameter(p.Key));
            command.CommandText = new SqlWriter(command).Write(commandTree);
            return CreateCommandDefinition(command);
        }
    }

    public class SqliteProviderManifest : DbXmlEnabledProviderManifest
    {
        private const string Manifest = @"<ProviderManifest Namespace=""SQLite"" xmlns=""http://schemas.microsoft.com/ado/2006/04/edm/providermanifest""><Types>
<Type Name=""integer"" PrimitiveTypeKind=""Int32"" />
<Type Name=""text"" PrimitiveTypeKind=""String""><FacetDescriptions><MaxLength Minimum=""1"" Maximum=""2147483647"" DefaultValue=""2147483647"" Constant=""false"" />
<Unicode DefaultValue=""true"" Constant=""true"" /><FixedLength DefaultValue=""false"" Constant=""true"" /></FacetDescriptions></Type>
<Type Name=""datetime"" PrimitiveTypeKind=""DateTime""><FacetDescriptions><Precision DefaultValue=""3"" Constant=""true"" /></FacetDescriptions></Type>
</Types></ProviderManifest>";

        public SqliteProviderManifest() : base(XmlReader.Create(new StringReader(Manifest)))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var kind = ((PrimitiveType)storeType.EdmType).PrimitiveTypeKind;
            return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(kind));
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            return TypeUsage.CreateDefaultTypeUsage(GetStoreTypes().First(t => t.PrimitiveTypeKind == kind));
        }

        /// <summary>
        /// Returns null for every information type in this stub, whereas a full EF6 provider
        /// returns here the store schema definition and mapping documents that tools read.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            return null;
        }
    }

    internal class SqlWriter
    {
        private static readonly Dictionary<DbExpressionKind, string> Operators = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.Equals, "=" }, { DbExpressionKind.GreaterThan, ">" },
            { DbExpressionKind.And, "AND" }, { DbExpressionKind.Or, "OR" }
        };

        private readonly SqliteCommand command;
        // The variable of an INSERT, UPDATE or DELETE target: its columns are written bare, as RETURNING needs.
        private string target;

        public SqlWriter(SqliteCommand command)
        {
            this.command = command;
        }

        public string Write(DbCommandTree tree)
        {
            var query = tree as DbQueryCommandTree;
            if (query != null)
                return Sql(query.Query);
            var modification = (DbModificationCommandTree)tree;
            target = modification.Target.VariableName;
            string table = Sql(modification.Target.Expression);
            var insert = tree as DbInsertCommandTree;
            if (insert != null)
            {
                var clauses = insert.SetClauses.Cast<DbSetClause>();
                return "INSERT INTO " + table + " (" + string.Join(", ", clauses.Select(c => Sql(c.Property))) + ") VALUES ("
                    + string.Join(", ", clauses.Select(c => Sql(c.Value))) + ")"
                    + (insert.Returning == null ? "" : " RETURNING " + Columns((DbNewInstanceExpression)insert.Returning));
            }
            var update = tree as DbUpdateCommandTree;
            if (update != null)
                return "UPDATE " + table + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Sql(c.Property) + " = " + Sql(c.Value)))
                    + " WHERE " + Sql(update.Predicate);
            return "DELETE FROM " + table + " WHERE " + Sql(((DbDeleteCommandTree)tree).Predicate);
        }

        private string Sql(DbExpression e)
        {
            string op;
            if (Operators.TryGetValue(e.ExpressionKind, out op))
            {
                var b = (DbBinaryExpression)e;
                return "(" + Sql(b.Left) + " " + op + " " + Sql(b.Right) + ")";
            }
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    var set = ((DbScanExpression)e).Target;
                    return Quote(set.Table ?? set.Name);
                case DbExpressionKind.Filter:
                    var filter = (DbFilterExpression)e;
                    return "SELECT * FROM " + From(filter.Input) + " WHERE " + Sql(filter.Predicate);
                case DbExpressionKind.Limit:
                    var limit = (DbLimitExpression)e;
                    return "SELECT * FROM " + Source(limit.Argument) + " LIMIT " + Sql(limit.Limit);
                case DbExpressionKind.Project:
                    var project = (DbProjectExpression)e;
                    return "SELECT " + Columns((DbNewInstanceExpression)project.Projection) + " FROM " + From(project.Input);
                case DbExpressionKind.Property:
                    var property = (DbPropertyExpression)e;
                    var variable = (DbVariableReferenceExpression)property.Instance;
                    return (variable.VariableName == target ? "" : Quote(variable.VariableName) + ".") + Quote(property.Property.Name);
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Constant:
                    var name = "c" + command.Parameters.Count;
                    command.Parameters.Add(new SqliteParameter(name, ((DbConstantExpression)e).Value));
                    return "@" + name;
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.Cast:
                    return Sql(((DbCastExpression)e).Argument);
                case DbExpressionKind.IsNull:
                    return "(" + Sql(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Not:
                    return "(NOT " + Sql(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.Function:
                    var function = (DbFunctionExpression)e;
                    if (function.Function.Name == "IndexOf")
                        return "instr(" + Sql(function.Arguments[1]) + ", " + Sql(function.Arguments[0]) + ")";
                    break;
            }
            // Any expression kind not handled above throws here. This stub therefore runs only the
            // few query and save shapes listed, unlike a full EF6 provider, which translates the
            // whole set of command trees.
            throw new NotSupportedException(e.ExpressionKind.ToString());
        }

        private string From(DbExpressionBinding binding)
        {
            return Source(binding.Expression) + " AS " + Quote(binding.VariableName);
        }

        private string Source(DbExpression e)
        {
            return e.ExpressionKind == DbExpressionKind.Scan ? Sql(e) : "(" + Sql(e) + ")";
        }

        private string Columns(DbNewInstanceExpression row)
        {
            var names = ((RowType)row.ResultType.EdmType).Properties;
            return string.Join(", ", row.Arguments.Select((a, k) => Sql(a) + " AS " + Quote(names[k].Name)));
        }

        private static string Quote(string name)
        {
            return "\"" + name + "\"";
        }
    }
}

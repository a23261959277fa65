// Stand-in for the TV Server's Gentle.Framework (the TV Server is not rebuilt): builds the query
// a plugin asks for and runs it for real on the database named in gentle.config, through
// MySqlConnector, with parameters for values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Xml;
using MySqlConnector;

namespace Gentle.Framework
{
    public enum StatementType { Select }

    public enum Operator { Equals }

    public class SqlBuilder
    {
        private readonly Type _type;
        private readonly List<string> _constraints = new List<string>();
        private readonly List<string> _order = new List<string>();
        private readonly List<object> _values = new List<object>();

        /// <summary>
        /// The statement type is ignored and a SELECT is always built; the table is the type's own
        /// name, not one given by Gentle's table attributes.
        /// </summary>
        public SqlBuilder(StatementType statementType, Type type)
        {
            _type = type;
        }

        /// <summary>
        /// The operator is ignored: every constraint is an equality, and they are joined with AND.
        /// </summary>
        public void AddConstraint(Operator op, string field, object value)
        {
            _constraints.Add("`" + field + "` = @p" + _values.Count);
            _values.Add(value);
        }

        public void AddOrderByField(bool isAscending, string field)
        {
            _order.Add("`" + field + "`" + (isAscending ? "" : " DESC"));
        }

        public SqlStatement GetStatement(bool isStoredProcedure)
        {
            string sql = "SELECT * FROM `" + _type.Name + "`";
            if (_constraints.Count > 0)
                sql += " WHERE " + string.Join(" AND ", _constraints);
            if (_order.Count > 0)
                sql += " ORDER BY " + string.Join(", ", _order);
            return new SqlStatement(sql, _values.ToArray());
        }
    }

    public class SqlStatement
    {
        public string Sql { get; private set; }
        private readonly object[] _values;

        public SqlStatement(string sql, params object[] values)
        {
            Sql = sql;
            _values = values;
        }

        /// <summary>Runs the statement; values are bound as @p0, @p1, ...</summary>
        public SqlResult Execute()
        {
            // A new connection is opened for each statement and always through MySqlConnector,
            // whatever provider gentle.config names.
            using (MySqlConnection connection = new MySqlConnection(ProviderFactory.ConnectionString()))
            {
                connection.Open();
                using (MySqlCommand command = new MySqlCommand(Sql, connection))
                {
                    for (int i = 0; i < _values.Length; i++)
                        command.Parameters.AddWithValue("@p" + i, _values[i]);
                    SqlResult result = new SqlResult();
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                            for (int c = 0; c < reader.FieldCount; c++)
                                row[reader.GetName(c)] = reader.IsDBNull(c) ? null : reader.GetValue(c);
                            result.Rows.Add(row);
                        }
                    }
                    return result;
                }
            }
        }
    }

    public class SqlResult
    {
        public readonly List<Dictionary<string, object>> Rows = new List<Dictionary<string, object>>();
    }

    public static class ObjectFactory
    {
        /// <summary>One object a row, each property set from the column of the same name.</summary>
        public static IList GetCollection(Type type, SqlResult result)
        {
            ArrayList list = new ArrayList();
            foreach (Dictionary<string, object> row in result.Rows)
            {
                object item = Activator.CreateInstance(type);
                // Properties are matched to columns by name, case-insensitively, rather than
                // through Gentle's column attributes.
                foreach (PropertyInfo property in type.GetProperties())
                {
                    object value;
                    if (row.TryGetValue(property.Name, out value) && value != null)
                        property.SetValue(item, Convert.ChangeType(value, property.PropertyType), null);
                }
                list.Add(item);
            }
            return list;
        }
    }

    /// <summary>
    /// The connection string of gentle.config's DefaultProvider: the file named by the appSetting
    /// GentleConfigFile, else Gentle.config beside the running program.
    /// </summary>
    public static class ProviderFactory
    {
        public static string ConnectionString()
        {
            string file = ConfigurationManager.AppSettings["GentleConfigFile"];
            if (string.IsNullOrEmpty(file))
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Gentle.config");
            XmlDocument config = new XmlDocument();
            config.Load(file);
            return ((XmlElement)config.SelectSingleNode("/Gentle.Framework/DefaultProvider")).GetAttribute("connectionString");
        }
    }
}

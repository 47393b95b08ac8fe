using MySqlConnector;
using ReportTMS.Models.Reports;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ReportTMS.Helpers
{
    /// <summary>
    /// Plain ADO.NET access to the MariaDB database: report procedures, filter lists and text
    /// statements.
    /// </summary>
    public static class DatabaseHelper
    {
        #region Fields

        private static readonly ConcurrentDictionary<string, string[]> _procedureParameters = new ConcurrentDictionary<string, string[]>();

        #endregion

        /// <summary>
        /// What Run returns: the affected row count, the rows, or the first cell.
        /// </summary>
        public enum RunTypes
        {
            NonQuery,
            Reader,
            Scalar
        }

        /// <summary>
        /// Set by Startup from the DbConnString setting.
        /// </summary>
        public static string ConnectionString { get; set; }

        #region Methods

        /// <summary>
        /// Rows of a report procedure.
        /// </summary>
        public static DataTable ListFromStoredProcedure(string procedureName, Dictionary<string, object> parameters)
        {
            return Run<DataTable>(procedureName, parameters, CommandType.StoredProcedure, RunTypes.Reader);
        }

        /// <summary>
        /// The first cell of a procedure's result, such as a row count.
        /// </summary>
        public static T GetFromStoredProcedure<T>(string procedureName, Dictionary<string, object> parameters)
        {
            return Run<T>(procedureName, parameters, CommandType.StoredProcedure, RunTypes.Scalar);
        }

        /// <summary>
        /// The options of a filter list (Value, Display) that the user may see.
        /// </summary>
        public static List<SelectFilterModel> GetFilter(string source, int userId)
        {
            var table = ListFromStoredProcedure("ReportFilter_List", new Dictionary<string, object> { { "Source", source }, { "UserID", userId } });
            return table.ConvertDataTable<SelectFilterModel>();
        }

        /// <summary>
        /// The stores under a warehouse, by the warehouse's name.
        /// </summary>
        public static List<SelectFilterStoreModel> GetStoresByWarehouseName(string warehouseName, int userId)
        {
            var table = ListFromStoredProcedure("ReportFilter_StoresByWarehouseName", new Dictionary<string, object> { { "WarehouseName", warehouseName }, { "UserID", userId } });
            return table.ConvertDataTable<SelectFilterStoreModel>();
        }

        /// <summary>
        /// Runs a text statement or a procedure. Parameters are named without "@"; a procedure
        /// gets its parameters in declared order, NULL for those the dictionary lacks, and keys it
        /// does not declare are left out.
        /// </summary>
        public static T Run<T>(string sql, Dictionary<string, object> parameters, CommandType commandType, RunTypes runType)
        {
            parameters = parameters ?? new Dictionary<string, object>();
            using (var connection = new MySqlConnection(ConnectionString))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    if (commandType == CommandType.StoredProcedure)
                    {
                        var given = new Dictionary<string, object>(parameters, StringComparer.OrdinalIgnoreCase);
                        var names = GetProcedureParameters(connection, sql);
                        command.CommandText = "CALL `" + sql + "`(" + string.Join(", ", names.Select(n => "@" + n)) + ")";
                        foreach (var name in names)
                            command.Parameters.AddWithValue("@" + name, given.TryGetValue(name, out var value) ? value ?? DBNull.Value : DBNull.Value);
                    }
                    else
                    {
                        command.CommandText = sql;
                        foreach (var parameter in parameters)
                            command.Parameters.AddWithValue("@" + parameter.Key, parameter.Value ?? DBNull.Value);
                    }

                    switch (runType)
                    {
                        case RunTypes.NonQuery:
                            return (T)(object)command.ExecuteNonQuery();
                        case RunTypes.Reader:
                            var table = new DataTable();
                            using (var adapter = new MySqlDataAdapter(command))
                                adapter.Fill(table);
                            return (T)(object)table;
                        default:
                            var result = command.ExecuteScalar();
                            if (result == null || result == DBNull.Value)
                                return default(T);
                            return (T)Convert.ChangeType(result, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
                    }
                }
            }
        }

        private static string[] GetProcedureParameters(MySqlConnection connection, string procedureName)
        {
            return _procedureParameters.GetOrAdd(procedureName, name =>
            {
                var names = new List<string>();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' ORDER BY ORDINAL_POSITION";
                    command.Parameters.AddWithValue("@name", name);
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                            names.Add(reader.GetString(0));
                }
                return names.ToArray();
            });
        }

        #endregion
    }
}

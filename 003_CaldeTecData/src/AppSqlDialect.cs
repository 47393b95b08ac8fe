using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;

namespace CaldeTec.Data
{
    /// <summary>
    /// Adapts the SQL Server call forms written in the services (EXEC [name] @p, exec dbo.name @a = @a,
    /// SELECT * FROM dbo.fn(@id), [brackets], dbo.) to MariaDB (CALL name(@p), backticks), in this one
    /// place, and hands the parameters on as MariaDB parameters.
    /// </summary>
    public static class AppSqlDialect
    {
        #region Fields

        private static readonly Regex _exec = new Regex(@"^\s*exec(?:ute)?\s+(?<name>[\w\[\]\.`]+)(?<args>.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex _selectFromFunction = new Regex(@"^\s*select\s+\*\s+from\s+(?<name>\w+)\s*\((?<args>.*)\)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex _namedArgument = new Regex(@"^@\w+\s*=\s*(?<value>.+)$", RegexOptions.Singleline);
        private static readonly Regex _bracketed = new Regex(@"\[(\w+)\]");
        private static readonly Regex _schema = new Regex(@"(\[dbo\]|\bdbo)\.", RegexOptions.IgnoreCase);

        #endregion

        #region Methods

        /// <summary>
        /// Gives the MariaDB form of a statement.
        /// </summary>
        /// <param name="sql">The statement as written</param>
        /// <returns>The statement to run</returns>
        public static string Adapt(string sql)
        {
            var text = _bracketed.Replace(_schema.Replace(sql, string.Empty), "`$1`");
            var exec = _exec.Match(text);
            if (exec.Success)
            {
                var args = SplitArguments(exec.Groups["args"].Value)
                    .Select(a => _namedArgument.Match(a) is var m && m.Success ? m.Groups["value"].Value.Trim() : a);
                var name = exec.Groups["name"].Value.Replace("`", string.Empty);
                // MariaDB names hold at most 64 characters; longer procedures are installed cut to 64.
                return string.Format("CALL {0}({1})", name.Length > 64 ? name.Substring(0, 64) : name, string.Join(", ", args));
            }
            var function = _selectFromFunction.Match(text);
            if (function.Success)
                return string.Format("CALL {0}({1})", function.Groups["name"].Value, function.Groups["args"].Value.Trim());
            return text;
        }

        /// <summary>
        /// Gets the procedure name and the argument texts of a statement in CALL form.
        /// </summary>
        /// <param name="call">A statement given by <see cref="Adapt"/></param>
        /// <param name="arguments">The argument texts in order</param>
        /// <returns>The procedure name, or null when the statement is no CALL</returns>
        public static string ParseCall(string call, out IList<string> arguments)
        {
            var match = Regex.Match(call, @"^CALL (?<name>\w+)\((?<args>.*)\)$", RegexOptions.Singleline);
            arguments = match.Success ? SplitArguments(match.Groups["args"].Value) : new List<string>();
            return match.Success ? match.Groups["name"].Value : null;
        }

        /// <summary>
        /// Hands parameters of another provider (SqlParameter) on as MariaDB parameters; other
        /// values stay as they are.
        /// </summary>
        /// <param name="parameters">The parameters as given</param>
        /// <returns>The parameters to run with</returns>
        public static object[] ToProviderParameters(object[] parameters)
        {
            return (parameters ?? new object[0]).Select(p => p is DbParameter given && !(p is MySqlParameter)
                ? new MySqlParameter(given.ParameterName, given.Value ?? DBNull.Value) { Direction = given.Direction }
                : p).ToArray();
        }

        /// <summary>
        /// Copies the values of output parameters back to the parameters the caller gave.
        /// </summary>
        /// <param name="given">The parameters as given</param>
        /// <param name="used">The parameters run with, in the same order</param>
        public static void CopyOutputValues(object[] given, object[] used)
        {
            for (var i = 0; given != null && i < given.Length; i++)
                if (given[i] is DbParameter target && used[i] is DbParameter source && !ReferenceEquals(target, source) && target.Direction != ParameterDirection.Input)
                    target.Value = source.Value;
        }

        private static IList<string> SplitArguments(string args)
        {
            var result = new List<string>();
            var current = new System.Text.StringBuilder();
            var quoted = false;
            foreach (var c in args)
            {
                if (c == '\'')
                    quoted = !quoted;
                if (c == ',' && !quoted)
                {
                    result.Add(current.ToString().Trim());
                    current.Clear();
                }
                else
                    current.Append(c);
            }
            if (current.ToString().Trim().Length > 0)
                result.Add(current.ToString().Trim());
            return result;
        }

        #endregion
    }
}

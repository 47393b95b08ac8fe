using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Text.RegularExpressions;

namespace CaldeTec.Data
{
    /// <summary>
    /// MySql.Data.Entity 6.9.5 writes Contains, StartsWith and EndsWith on a variable as
    /// LIKE '%p__linq__0%', the parameter's name inside a literal, so such a filter finds nothing.
    /// This puts the parameter back: LIKE CONCAT('%', @p__linq__0, '%').
    /// </summary>
    public class AppLikeParameterInterceptor : DbCommandInterceptor
    {
        #region Fields

        private static readonly Regex _likeParameter = new Regex(@"\bLIKE\s+'(%?)(p__linq__\d+)(%?)'");

        #endregion

        #region Methods

        /// <summary>
        /// Gives a query text with the parameters of its LIKE patterns put back.
        /// </summary>
        /// <param name="sql">The query text</param>
        public static string Mend(string sql)
        {
            return _likeParameter.Replace(sql, m => string.Format("LIKE CONCAT({0}@{1}{2})",
                m.Groups[1].Length > 0 ? "'%', " : string.Empty, m.Groups[2].Value, m.Groups[3].Length > 0 ? ", '%'" : string.Empty));
        }

        /// <summary>
        /// Mends a query before it runs.
        /// </summary>
        /// <param name="command">Command</param>
        /// <param name="interceptionContext">Interception context</param>
        public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            command.CommandText = Mend(command.CommandText);
        }

        #endregion
    }
}

using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using CaldeTec.Core.Domain.Tasks;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Data;
using CaldeTec.Services.Tasks;
using MySql.Data.MySqlClient;
using Xunit;

namespace CaldeTec.Tasks.Tests
{
    /// <summary>
    /// Creates caldetec_test_tasks anew through the data layer (schema, procedures and seed rows) with the
    /// rows of TestData.sql, and starts the admin program's engine with its own registrars over the
    /// settings of App.config. The tasks call the stand-ins of stubs/start-all.sh, which it starts.
    /// </summary>
    public class TaskEngine
    {
        public static readonly string Folder = Path.GetDirectoryName(new Uri(typeof(TaskEngine).Assembly.CodeBase).LocalPath);

        public TaskEngine()
        {
            // the runner shares one application domain: read this assembly's configuration file
            var setup = (AppDomainSetup)typeof(AppDomain).GetMethod("getSetup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(AppDomain.CurrentDomain, null);
            setup.ConfigurationFile = typeof(TaskEngine).Assembly.Location + ".config";
            // System.Web puts its own configuration system in place once touched: put the client one back after it
            System.Web.Hosting.HostingEnvironment.IsHosted.ToString();
            var configSystem = typeof(ConfigurationManager).GetFields(BindingFlags.NonPublic | BindingFlags.Static)
                .FirstOrDefault(f => f.FieldType.Name == "IInternalConfigSystem");
            configSystem.SetValue(null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
            using (var connection = new MySqlConnection(AppCollationInterceptor.AddTo("Server=127.0.0.1;Port=3306;Uid=caldetec;Pwd=caldetec;")))
            {
                connection.Open();
                new MySqlCommand("DROP DATABASE IF EXISTS caldetec_test_tasks", connection).ExecuteNonQuery();
            }
            new MariaDbDataProvider().InitDatabase(ConnectionString);
            // the stand-ins of the outside servers (each is left alone when it already answers)
            Process.Start(new ProcessStartInfo("bash", Path.Combine(Folder, "..", "..", "..", "..", "stubs", "start-all.sh")) { UseShellExecute = false }).WaitForExit();
            Execute(File.ReadAllText(Path.Combine(Folder, "TestData.sql")));
            // the admin program's assembly, whose registrars the engine finds among the loaded ones
            Assembly.Load("CaldeTec.Web");
            EngineContext.Initialize(true);
        }

        public static string ConnectionString => ConfigurationManager.ConnectionStrings["CaldeTec"].ConnectionString;

        public static void Execute(string sql, params MySqlParameter[] parameters)
        {
            var builder = new MySqlConnectionStringBuilder(AppCollationInterceptor.AddTo(ConnectionString)) { AllowUserVariables = true };
            using (var connection = new MySqlConnection(builder.ConnectionString))
            {
                connection.Open();
                var command = new MySqlCommand(sql, connection);
                command.Parameters.AddRange(parameters);
                command.ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql, params MySqlParameter[] parameters)
        {
            using (var connection = new MySqlConnection(AppCollationInterceptor.AddTo(ConnectionString)))
            {
                connection.Open();
                var command = new MySqlCommand(sql, connection);
                command.Parameters.AddRange(parameters);
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Runs the schedule task of the given type as ScheduleTaskController's "run now" does
        /// </summary>
        public static void RunNow(string typeName)
        {
            var scheduleTask = EngineContext.Current.Resolve<IScheduleTaskService>().GetAllTasks(true).First(t => t.Type.StartsWith(typeName + ","));
            new Task(scheduleTask) { Enabled = true }.Execute(true, false);
        }
    }

    [CollectionDefinition("tasks")]
    public class TaskCollection : ICollectionFixture<TaskEngine> { }
}

/*
 * Runs a local database server process once for the tests in the "db" collection and shuts it down
 * when they end. The constructor takes the port from the SqlConnString connection string and
 * starts the server DLL under dotnet, passing a new temporary data folder and the schema script.
 * It then blocks until the server reports it is listening. Dispose kills the process and removes
 * the data folder.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace MESClassLibrary.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in on the port of the tests' connection strings, with a fresh data folder
    /// loaded from db/MES.sql, and stops it when the tests end.
    /// </summary>
    public sealed class StandInFixture : IDisposable
    {
        private readonly Process server;
        private readonly string data;

        public StandInFixture()
        {
            // Goes up five levels from the test binary folder to the repository root, where the
            // stubs and db folders are found.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            SqlConnectionStringBuilder cs = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["SqlConnString"].ConnectionString);
            // Takes the text after the first comma in Data Source, so the connection string must
            // have the form host,port or this index throws.
            string port = cs.DataSource.Split(',')[1];
            data = Path.Combine(Path.GetTempPath(), "mes-standin-" + Guid.NewGuid().ToString("N"));
            // Uses the first SqlServer.dll found under any build output folder. If none is found,
            // the index throws.
            string dll = Directory.GetFiles(Path.Combine(root, "stubs/SqlServer/bin"), "SqlServer.dll", SearchOption.AllDirectories)[0];
            server = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --port {port} --data \"{data}\" --init \"{Path.Combine(root, "db/MES.sql")}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Blocks until the first output line arrives. A null means the process closed its
            // output, and its error text is then added to the exception.
            string first = server.StandardOutput.ReadLine();
            if (first == null || !first.Contains("listening"))
            {
                throw new InvalidOperationException("the SQL Server stand-in did not start: " + first + server.StandardError.ReadToEnd());
            }
        }

        public void Dispose()
        {
            if (!server.HasExited) server.Kill();
            // Waits up to five seconds for the process to release the data folder before deleting
            // it. An IOException from the delete is ignored.
            server.WaitForExit(5000);
            try { Directory.Delete(data, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Test classes marked with this collection share one fixture instance, so the server starts
    /// once for all of them.
    /// </summary>
    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<StandInFixture> { }
}

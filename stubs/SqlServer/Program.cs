// Stand-in for SQL Server, for running and testing MESClassLibrary where no SQL Server can be had.
// It listens on 127.0.0.1, speaks the part of TDS (MS-TDS) that System.Data.SqlClient and EF6 use,
// rewrites the T-SQL it receives for SQLite and runs it there: one SQLite file per database.
// Usage: SqlServer --port 14330 --data <folder> [--init db/MES.sql]
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

public static class Program
{
    public static string DataFolder = "data";

    public static int Main(string[] args)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        int port = 14330;
        string init = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--port": port = int.Parse(args[i + 1]); break;
                case "--data": DataFolder = args[i + 1]; break;
                case "--init": init = args[i + 1]; break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        Directory.CreateDirectory(DataFolder);
        if (init != null)
        {
            try
            {
                Engine.RunScript(File.ReadAllText(init));
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("init failed: " + ex.Message);
                return 1;
            }
        }
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, data in {Path.GetFullPath(DataFolder)}");
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            client.NoDelay = true;
            Thread t = new Thread(() => new TdsSession(client).Run()) { IsBackground = true };
            t.Start();
        }
    }
}

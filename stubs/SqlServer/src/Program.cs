// STAND-IN: not SQL Server. A small program that speaks enough TDS for System.Data.SqlClient and
// answers the statements DORDEREX sends from a catalog file.
using System;

namespace DORDEREX.Stubs.SqlServer
{
    internal static class Program
    {
        /// <summary>
        /// Usage: sqlserver.standin.exe &lt;port&gt; &lt;catalog.xml&gt;. Listens on 127.0.0.1 until stopped.
        /// </summary>
        private static int Main(string[] arguments)
        {
            if (arguments.Length != 2)
            {
                System.Console.WriteLine("Usage: sqlserver.standin.exe <port> <catalog.xml>");
                return 1;
            }

            using (TdsServer server = new TdsServer(Catalog.Load(arguments[1]), Convert.ToInt32(arguments[0])))
            {
                System.Console.WriteLine("SQL Server stand-in listening on 127.0.0.1,{0}", server.Port);
                server.Run();
            }
            return 0;
        }
    }
}

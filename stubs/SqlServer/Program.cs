// Stand-in for Microsoft SQL Server, which can't run on these machines. It is no part of the site:
// it listens on 127.0.0.1, speaks the part of TDS that System.Data.SqlClient under Mono uses
// (Tds.cs), keeps the data in a SQLite file, makes its tables and seed rows from the project's own
// T-SQL script and carries out the stored procedures that the data layer calls as that script
// does (Database.cs).
// Usage: SqlServerStandIn <port> <database file> <T-SQL script>
using System.Net;
using System.Net.Sockets;

var database = new Database(args[1], args[2]);
var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + args[0] + ", data in " + args[1]);
while (true)
{
    TcpClient client = listener.AcceptTcpClient();
    new Thread(() => new TdsSession(client, database).Run()) { IsBackground = true }.Start();
}

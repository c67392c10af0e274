// Stand-in for the print listener, the program on a PC that prints what its queue holds when told to
// ({START}): a TCP server on 127.0.0.1 at the port given, that writes each command it receives to its
// output and answers it.
using System.Net;
using System.Net.Sockets;
using System.Text;

var server = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
server.Start();
while (true)
{
    using var client = server.AcceptTcpClient();
    var stream = client.GetStream();
    var buffer = new byte[4096];
    var command = Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length));
    Console.WriteLine(command);
    var answer = Encoding.ASCII.GetBytes("OK " + command);
    stream.Write(answer, 0, answer.Length);
}

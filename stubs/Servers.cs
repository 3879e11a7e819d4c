// Stand-ins for the two servers the scripts reach: the network-time web page (reached through
// http_proxy, it answers every request with "0=" and the Unix time in milliseconds, from this
// machine's clock) and the game server (a game's server is not rebuilt: it sends each message it
// receives back as its reply). Run alone, this program starts both on loopback until stopped.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class StandInServer
{
    public const int TimePort = 18080, GamePort = 6666;
    readonly TcpListener listener;
    readonly bool echo;

    StandInServer(int port, bool echo)
    {
        this.echo = echo;
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(Accept) { IsBackground = true }.Start();
    }

    public static StandInServer Time(int port = TimePort) { return new StandInServer(port, false); }

    public static StandInServer Game(int port = GamePort) { return new StandInServer(port, true); }

    public void Stop() { listener.Stop(); }

    void Accept()
    {
        try
        {
            while (true)
            {
                Socket client = listener.AcceptSocket();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }
        catch (Exception) { }
    }

    void Serve(Socket client)
    {
        byte[] buffer = new byte[1024 * 32];
        try
        {
            int n;
            while ((n = client.Receive(buffer)) > 0)
            {
                if (echo) { client.Send(buffer, n, SocketFlags.None); continue; }
                string body = "0=" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                client.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body));
                break;
            }
        }
        catch (Exception) { }
        client.Close();
    }

    public static void Main()
    {
        Time();
        Game();
        Console.WriteLine("stand-in servers: time on 127.0.0.1:" + TimePort + ", game on 127.0.0.1:" + GamePort);
        Thread.Sleep(Timeout.Infinite);
    }
}

/*
 * Holds one TCP connection to a game server, built on first use of the class and shared through
 * Instance and GetInstance. The constructor waits up to five seconds to connect; on success it
 * starts a thread that reads replies into DataInfo using flag pairs. A marker reply ("paihang",
 * "back" or "mingci1234") arms a flag, and a later reply that passes the matching check is stored
 * and raises a ready flag. SendMessage writes strings over the same socket.
 */
using UnityEngine;
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;

public class SocketHelper 
{
    Socket socket;
    private static SocketHelper _instance = null;
    /// <summary>
    /// Built by the static initializer, so the connect wait of up to five seconds blocks whichever
    /// thread first touches the class.
    /// </summary>
    private static SocketHelper socketHelper = new SocketHelper();

    private string backStr;
    private SocketHelper()
    {
        socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        IPAddress ip = IPAddress.Parse(Environment.GetEnvironmentVariable("GAME_SERVER") ?? "203.0.113.10");
        IPEndPoint uri = new IPEndPoint(ip, 6666);
        IAsyncResult result = socket.BeginConnect(uri, ConnectCallback, socket);
        // On timeout the socket is closed and nulled and no receive thread starts, so SendMessage
        // afterwards returns without sending.
        bool success = result.AsyncWaitHandle.WaitOne(5000, true);
        if (!success)
        {
            Closed();
            Debug.Log("connect Time Out");
        }
        else
        {
            Thread thread = new Thread(ReceiveSocket);
            thread.IsBackground = true;
            thread.Start();
        }
    }
    public static SocketHelper Instance
    {
        get
        {
            return socketHelper;
        }
    }

    // Summary： Use this method to get the instance rather than using the contructor.
    public static SocketHelper GetInstance()
    {
        return socketHelper;
    }

    private void ConnectCallback(IAsyncResult asyncConnect)
    {
        Debug.Log("connect success");
    }

    // 后台线程接收数据
    private void ReceiveSocket()
    {
        // Each pass blocks in Receive. The loop ends when the socket reports it is disconnected,
        // when a read returns zero bytes because the peer closed, or when an exception is thrown.
        while (true)
        {
            if (!socket.Connected)
            {
                Debug.Log("Failed to clientSocket server.");
                socket.Close();
                break;
            }
            try
            {
                // A read returns at most 32768 bytes, and TCP may split or merge messages, so each
                // chunk is decoded and matched on its own.
                byte[] result = new byte[1024 * 32];
                int receiveNumber = socket.Receive(result, result.Length, 0);
                if (receiveNumber <= 0)
                {
                    socket.Close();
                    break;
                }
                // Decodes only the receiveNumber bytes received.
                backStr = Encoding.UTF8.GetString(result, 0, receiveNumber);
                Debug.Log("----> backStr = " + backStr);
                // A reply counts as the awaited data only if characters 20 to 23 are "2016"; a shorter
                // reply is not the data.
                if(MonoSingleton<DataInfo>.instance.isBackDate && backStr.Length >= 24 && backStr.Substring(20,4) == "2016" )
                {
                    MonoSingleton<DataInfo>.instance.isBackDate = false;
                    Debug.Log("DataInfo.instance.isBackDate = " + MonoSingleton<DataInfo>.instance.isBackDate);
                    MonoSingleton<DataInfo>.instance.isDownload = true;
                    MonoSingleton<DataInfo>.instance.download = backStr;
                }
                // Ranking flow: a "paihang" read arms isPaihang, the next read containing "2016"
                // becomes paihangbang and sets isSec, and the read after that is stored whatever
                // its content. This works because this check runs before isSec is set.
                if (MonoSingleton<DataInfo>.instance.isSec)
                {
                    MonoSingleton<DataInfo>.instance.isSec = false;
                    MonoSingleton<DataInfo>.instance.backString = backStr;
                    MonoSingleton<DataInfo>.instance.isPaihangbang = true;
                }
                if (MonoSingleton<DataInfo>.instance.isPaihang && backStr.Length >= 24 && backStr.Substring(20,4) == "2016")
                {
                    MonoSingleton<DataInfo>.instance.isPaihang = false;
                    Debug.Log("DataInfo.instance.isPaihang = " + MonoSingleton<DataInfo>.instance.isPaihang);
                    MonoSingleton<DataInfo>.instance.paihangbang = backStr;
                    MonoSingleton<DataInfo>.instance.isSec = true;
                }
                // The awaited reply must itself contain "mingci1234". Because the marker check
                // below rearms isMingci on any such read, every later one is both stored and
                // rearms the flag.
                if (MonoSingleton<DataInfo>.instance.isMingci && backStr.Contains("mingci1234"))
                {
                    MonoSingleton<DataInfo>.instance.isMingci = false;
                    MonoSingleton<DataInfo>.instance.isMingciDis = true;
                    MonoSingleton<DataInfo>.instance.mingci = backStr;
                }
                // Markers are tested after the data checks, so a read cannot count as its own
                // data; the data must come in a later read.
                if (backStr.Contains("paihang"))
                {
                    MonoSingleton<DataInfo>.instance.isPaihang = true;
                    Debug.Log("paihang");
                }
                if (backStr.Contains("back"))
                {
                    MonoSingleton<DataInfo>.instance.isBackDate = true;
                    Debug.Log("back");
                }
                if(backStr.Contains("mingci1234") )
                {
                    MonoSingleton<DataInfo>.instance.isMingci = true;
                }

            }
            catch (Exception e)
            {
                Debug.Log("Failed to clientSocket error." + e);
                socket.Close();
                break;
            }

        }
    }

    public void Closed()
    {
        // Only a connected socket is shut down; any socket is closed. The field is nulled in every
        // case.
        if (socket != null && socket.Connected)
        {
            socket.Shutdown(SocketShutdown.Both);
            socket.Close();
        }
        else if (socket != null)
        {
            socket.Close();
        }
        socket = null;
    }

    /// <summary>
    /// Sends the UTF-8 bytes with no length prefix or terminator added.
    /// </summary>
    public void SendMessage(string str)
    {
        byte[] buffer = Encoding.UTF8.GetBytes(str);
        // When disconnected or already closed, the socket is closed and nothing is sent.
        if (socket == null || !socket.Connected)
        {
            if (socket != null)
            {
                socket.Close();
            }
            return;
        }
        try
        {
            IAsyncResult result = socket.BeginSend(buffer, 0, buffer.Length, SocketFlags.None, SendCallback, socket);
            // Blocks the caller up to 5000 ms for the send. On timeout the socket is closed but
            // the field keeps its reference.
            bool success = result.AsyncWaitHandle.WaitOne(5000, true);
            if (!success)
            {
                socket.Close();
                Debug.Log("Failed to SendMessage server.");
            }
        }
        catch
        {
            Debug.Log("send message error");
        }
    }

    private void SendCallback(IAsyncResult asyncConnect)
    {
        Debug.Log("send success");
    }
}

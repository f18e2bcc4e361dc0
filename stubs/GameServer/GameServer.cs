// Stand-in for the game's server: a plain TCP server on 127.0.0.1 that lets the network client
// (NetConn, NetHelper, ...) run. It speaks the client's framing through NetPkg (a 4-byte big-endian
// body length, then a zip-flag byte and the NetMsg bytes) and answers what the client's own jobs
// send: C_Ping with S_Ping carrying the same client_flag, C_NetReConnect with S_PlayerInit.
// Start: dotnet run --project stubs/GameServer -- <port>   (0: a free port, which it prints)
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using protobuf;

public class GameServer
{
    readonly TcpListener listener;
    readonly List<TcpClient> clients = new List<TcpClient>();

    /// <summary>Port listened on.</summary>
    public int Port { get; }

    /// <summary>Every message received, in the order read.</summary>
    public readonly ConcurrentQueue<NetMsg> Received = new ConcurrentQueue<NetMsg>();

    public GameServer(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        Task.Run(Accept);
    }

    /// <summary>Stops listening and closes every connection.</summary>
    public void Stop()
    {
        listener.Stop();
        lock (clients)
        {
            clients.ForEach(c => c.Close());
        }
    }

    async Task Accept()
    {
        try
        {
            while (true)
            {
                TcpClient client = await listener.AcceptTcpClientAsync();
                lock (clients)
                {
                    clients.Add(client);
                }
                _ = Task.Run(() => Serve(client));
            }
        }
        catch (Exception)
        {
            // Stopped.
        }
    }

    void Serve(TcpClient client)
    {
        try
        {
            NetworkStream stream = client.GetStream();
            byte[] head = new byte[NetPkg.HEAD_DATA_LEN];
            while (true)
            {
                stream.ReadExactly(head);
                byte[] body = new byte[(head[0] << 24) + (head[1] << 16) + (head[2] << 8) + head[3]];
                stream.ReadExactly(body);
                NetMsg msg = (NetMsg)NetPkg.CreateReceive(body).GetMessage();
                Received.Enqueue(msg);

                NetMsg answer = Answer(msg);
                if (answer != null)
                {
                    byte[] data = NetPkg.CreateSend(answer).GetData();
                    stream.Write(data, 0, data.Length);
                }
            }
        }
        catch (Exception)
        {
            // The client left, or the server stopped.
        }
        client.Close();
    }

    static NetMsg Answer(NetMsg msg)
    {
        switch (msg.DataCase)
        {
            case NetMsg.DataOneofCase.CPing:
                return new NetMsg { SPing = new S_Ping { ClientFlag = msg.CPing.ClientFlag } };
            case NetMsg.DataOneofCase.CNetReConnect:
                return new NetMsg { SPlayerInit = new S_PlayerInit() };
        }
        return null;
    }

    static void Main(string[] args)
    {
        GameServer server = new GameServer(int.Parse(args[0]));
        Console.WriteLine("GameServer listening on 127.0.0.1:" + server.Port + " (Ctrl+C stops it)");
        Thread.Sleep(Timeout.Infinite);
    }
}

/*
 * These tests check the network client against a local GameServer. Each step advances the engine
 * clock with Host.Step and then pumps NetHelper.Update. Results are caught by EventHelper
 * listeners that write into test locals, and the server's Port and Received list show what reached
 * it. EventHelper and NetHelper.Conn are reached through their type names, so their state carries
 * from one test to the next. The constructor and Dispose reset that shared state around every
 * test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Google.Protobuf;
using protobuf;
using UnityEngine;
using Xunit;

// The network client against the stand-in game server, driven as the game drives it: frames of the
// engine with NetHelper.Update (and NetSendPing.Update for the heartbeat), answers through EventHelper.
public class NetworkTests : IDisposable
{
    /// <summary>
    /// Port 0 is never used as a target: every connect goes to server.Port.
    /// </summary>
    readonly GameServer server = new GameServer(0);

    public NetworkTests()
    {
        // Lambdas from an earlier test would still be registered and write into that test's
        // locals, so the three events the tests use start empty.
        EventHelper.RemoveAllListener(GameEventType.ConnectResult);
        EventHelper.RemoveAllListener(GameEventType.ServerPing);
        EventHelper.RemoveAllListener(GameEventType.PlayerInit);
    }

    public void Dispose()
    {
        // Later tests leave packages in the pool and message distribution paused, so both are
        // undone here before the server stops.
        NetHelper.Conn.CloseSocket(NetSocketCloseReason.closegame);
        NetHelper.Conn.Pool.Clear();
        NetHelper.ResumeMsgDistribute();
        server.Stop();
    }

    /// <summary>
    /// The 0.01 s default keeps engine time almost still while waiting; ping also runs the
    /// heartbeat, without which no C_Ping is sent.
    /// </summary>
    static void Frame(float seconds = 0.01f, bool ping = false)
    {
        Host.Step(seconds);
        NetHelper.Update();
        if (ping)
        {
            NetSendPing.Update();
        }
    }

    // Plays frames until done, for five seconds at most: the client works on socket callbacks.
    static bool Until(Func<bool> done, bool ping = false)
    {
        // A wall-clock limit, not engine time, because connects and reads finish on socket
        // callbacks in real time.
        Stopwatch watch = Stopwatch.StartNew();
        while (!done())
        {
            if (watch.Elapsed.TotalSeconds > 5)
            {
                // Returning false lets the caller fail with Assert.True instead of hanging.
                return false;
            }
            Frame(ping: ping);
            // The sleep gives the socket callbacks time to run between frames.
            Thread.Sleep(5);
        }
        return true;
    }

    static void ConnectTo(int port)
    {
        NetHelper.Conn.SetIP("127.0.0.1", port);
        // ReConnect both starts a first link and replaces one still pending, as the
        // pending-connect test relies on.
        NetHelper.Conn.ReConnect();
    }

    void Connected()
    {
        ConnectTo(server.Port);
        // This waits on State rather than on ConnectResult, so it works whether or not a listener
        // is registered.
        Assert.True(Until(() => NetHelper.Conn.State == NetSocketState.connect_success));
    }

    [Fact]
    public void ConnectReportsSuccess()
    {
        NetSocketState? result = null;
        EventHelper.AddListener(GameEventType.ConnectResult, (NetSocketState s) => result = s);

        ConnectTo(server.Port);

        Assert.True(Until(() => result != null));
        Assert.Equal(NetSocketState.connect_success, result);
        Assert.Equal(NetSocketState.connect_success, NetHelper.Conn.State);
    }

    [Fact]
    public void ConnectToAPortNobodyListensOnFailsAsServerError()
    {
        NetSocketState? result = null;
        EventHelper.AddListener(GameEventType.ConnectResult, (NetSocketState s) => result = s);
        // With the server stopped first, nothing listens on its port, so the connect is refused.
        server.Stop();

        ConnectTo(server.Port);

        Assert.True(Until(() => result != null));
        Assert.Equal(NetSocketState.link_fail_serverError, result);
        Assert.True(NetHelper.Conn.CheckState_LinkingBad());
    }

    [Fact]
    public void HeartbeatMeasuresThePing()
    {
        S_Ping heard = null;
        EventHelper.AddListener(GameEventType.ServerPing, (S_Ping p) => heard = p);
        Connected();

        // ping: true is needed, because only NetSendPing.Update sends the C_Ping that the server
        // answers.
        Assert.True(Until(() => heard != null, ping: true));

        // The reply carries the same ClientFlag as the first C_Ping the server received.
        Assert.Equal(server.Received.First().CPing.ClientFlag, heard.ClientFlag);
        Assert.True(NetSendPing.GetRealPing() > 0);
        // After one round trip, the average is built from that single sample and so equals it.
        Assert.Equal(NetSendPing.GetRealPing(), NetSendPing.GetRealPing_Ave());
    }

    // A C_Ping padded past the zip threshold with a field the schema does not name.
    static NetMsg LargePing(long flag)
    {
        MemoryStream bytes = new MemoryStream();
        CodedOutputStream output = new CodedOutputStream(bytes);
        // Field ClientFlagFieldNumber is written as a varint.
        output.WriteTag(C_Ping.ClientFlagFieldNumber, WireFormat.WireType.Varint);
        output.WriteInt64(flag);
        // Field 2 is not in the C_Ping schema, so parsing keeps these 600 bytes as unknown fields
        // and the message grows past the zip threshold.
        output.WriteTag(2, WireFormat.WireType.LengthDelimited);
        output.WriteBytes(ByteString.CopyFrom(Enumerable.Range(0, 600).Select(i => (byte)(i * 7)).ToArray()));
        output.Flush();
        // Parsing, rather than building C_Ping directly, keeps the unknown bytes, and protobuf
        // equality then compares them too.
        return new NetMsg { CPing = C_Ping.Parser.ParseFrom(bytes.ToArray()) };
    }

    [Fact]
    public void LargeMessageGoesOutZippedAndArrivesWhole()
    {
        S_Ping heard = null;
        EventHelper.AddListener(GameEventType.ServerPing, (S_Ping p) => heard = p);
        NetMsg large = LargePing(7);
        // A fresh package is checked before connecting, so the test fails here if the padding is
        // too small to be zipped.
        Assert.Equal(1, NetPkg.CreateSend(large).GetData()[NetPkg.HEAD_DATA_LEN]);   // the zip flag
        Connected();

        NetHelper.Send(large);

        Assert.True(Until(() => heard != null));
        // Single requires exactly one message, and equality over the unknown bytes shows the
        // zipped body was restored in full.
        Assert.Equal(large, server.Received.Single());
        Assert.Equal(7, heard.ClientFlag);
    }

    // What NetConn does with each read: copy it into the buffer, then take the whole packages out.
    static int Read(NetDataBuffer buffer, byte[] stream, int from, int to)
    {
        // The slice goes to the start of rawBuffer and copyToBuffer appends that many bytes; to -
        // from must fit in rawBuffer.
        Buffer.BlockCopy(stream, from, buffer.rawBuffer, 0, to - from);
        buffer.copyToBuffer(to - from);
        // readNetPkg returns how many whole packages it took out into NetHelper.Conn.Pool.
        return buffer.readNetPkg();
    }

    [Fact]
    public void ReadsYieldWholePackagesOnlyAndRefuseAnEmptyBody()
    {
        NetMsg first = LargePing(1);
        NetMsg second = new NetMsg { SPlayerInit = new S_PlayerInit() };
        byte[] stream = NetPkg.CreateSend(first).GetData().Concat(NetPkg.CreateSend(second).GetData()).ToArray();
        int cut = NetPkg.CreateSend(first).GetData().Length;
        NetDataBuffer buffer = new NetDataBuffer();
        // Packages land in the shared pool, so the pool is emptied before counting.
        NetHelper.Conn.Pool.Clear();

        // The first package is zipped and second is not, and cut is the length of the first.
        Assert.Equal(0, Read(buffer, stream, 0, 3));
        // This read ends one byte short of the first package, so nothing is returned yet.
        Assert.Equal(0, Read(buffer, stream, 3, cut - 1));
        // The missing byte completes the first package, and the two bytes of the second that
        // follow are kept for the next read.
        Assert.Equal(1, Read(buffer, stream, cut - 1, cut + 2));
        Assert.Equal(1, Read(buffer, stream, cut + 2, stream.Length));
        // Both messages come out in order, the zipped one decoded.
        Assert.Equal(new[] { first, second }, NetHelper.Conn.Pool.mReceiveQueue.Select(p => (NetMsg)p.GetMessage()));

        // Five zero bytes form a package with an empty body, which is rejected with an exception
        // instead of being queued.
        Assert.Throws<InvalidDataException>(() => Read(buffer, new byte[] { 0, 0, 0, 0, 0 }, 0, 5));
    }

    [Fact]
    public void ReconnectWhileAConnectIsPendingReportsOnlyTheNewLink()
    {
        List<NetSocketState> results = new List<NetSocketState>();
        // The list is locked both here and at the assertion so that a result raised from another
        // thread cannot race the check.
        EventHelper.AddListener(GameEventType.ConnectResult, (NetSocketState s) => { lock (results) { results.Add(s); } });
        // A listener whose one-place backlog is taken: a further connect waits for an answer.
        TcpListener full = new TcpListener(IPAddress.Loopback, 0);
        full.Start(0);
        int fullPort = ((IPEndPoint)full.LocalEndpoint).Port;
        using TcpClient first = new TcpClient("127.0.0.1", fullPort);
        ConnectTo(fullPort);
        Frame();
        Assert.Equal(NetSocketState.link_test, NetHelper.Conn.State);

        // Reconnecting to the real server replaces the pending link.
        ConnectTo(server.Port);
        Assert.True(Until(() => NetHelper.Conn.State == NetSocketState.connect_success));
        // About 100 ms of more frames gives any late result from the abandoned link time to
        // appear.
        for (int i = 0; i < 20; i++)
        {
            Frame();
            Thread.Sleep(5);
        }

        // Stopping the listener releases the pending connect; only the result of the new link may
        // have been reported.
        full.Stop();
        Assert.Equal(NetSocketState.connect_success, NetHelper.Conn.State);
        lock (results)
        {
            Assert.Equal(new[] { NetSocketState.connect_success }, results);
        }
    }

    [Fact]
    public void SilentLinkTimesOutThenReconnectPausesMessagesUntilPlayerInitIsHandled()
    {
        S_PlayerInit init = null;
        S_Ping ping = null;
        EventHelper.AddListener(GameEventType.PlayerInit, (S_PlayerInit m) => init = m);
        EventHelper.AddListener(GameEventType.ServerPing, (S_Ping m) => ping = m);
        Connected();

        // No heartbeat, so no message: the link closes once the connect timeout (25 s) has passed.
        for (int i = 0; i < 24; i++)
        {
            Frame(1);
        }
        Assert.Equal(NetSocketState.connect_success, NetHelper.Conn.State);
        // Two more frames carry the clock past 25 s, so the link is marked bad and flagged for a
        // reconnect.
        Frame(1);
        Frame(1);
        Assert.True(NetHelper.Conn.CheckState_ConnectBad());
        Assert.True(NetHelper.Conn.Flag_SocketMissServer_ReConnect);

        // The reconnect sends C_NetReConnect, and the server answers with S_PlayerInit.
        Assert.True(NetReConnect.Do_ReConnect());
        Assert.True(Until(() => init != null));
        Assert.Contains(server.Received, m => m.DataCase == NetMsg.DataOneofCase.CNetReConnect);

        // Messages after S_PlayerInit wait until the game has handled it.
        NetHelper.Send(new NetMsg { CPing = new C_Ping { ClientFlag = 1 } });
        // The answer to the ping is already in the queue.
        Assert.True(Until(() => NetHelper.Conn.Pool.mReceiveQueue.Count > 0));
        // While distribution is paused, a frame leaves the answer undelivered.
        Frame();
        Assert.Null(ping);
        NetHelper.ResumeMsgDistribute();
        Frame();
        Assert.NotNull(ping);
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DRAVIDEX.Common;
using DRAVIDEX.Model;
using DRAVIDEX.Model.Common;
using DRAVIDEX.Stubs;
using GJ.Common;
using Xunit;

namespace DRAVIDEX.Tests
{
    public class SocketTests
    {
        public SocketTests()
        {
            // Start does nothing after its first call, so each test instance can call it.
            StubServer.Start();
        }

        private static byte[] Bytes(object graph)
        {
            return Convert.FromBase64String(BinaryUtil.BinarySerialize(graph));
        }

        private static ObjectModel Request(int tag, object model)
        {
            return new ObjectModel { Tag = tag, SendToServicesModel = model };
        }

        /// <summary>
        /// Connects through the class's own calls, then sends requests in each of its ways; then, against a server end
        /// of the test's own, sends while that end does not read, receives until it closes, and connects where none listens.
        /// </summary>
        private static void Exercise(Action<int> setPort, Action connectServer, ManualResetEvent connectDone, Func<Socket> socket,
            Action<Socket, byte[]> beginSend, Func<Socket, ObjectModel> beginReceive, Action<Socket, byte[]> send,
            Func<Socket, ObjectModel> receive, Func<Socket, List<byte>> receiveListByte)
        {
            setPort(20152);
            connectServer();
            // The 5 second limit turns a failed connect into a failed assertion instead of a hang.
            Assert.True(connectDone.WaitOne(5000));
            Socket client = socket();

            for (int tag = 1; tag <= 2; tag++)
            {
                string name = new string('u', 10000) + tag;
                beginSend(client, Bytes(Request(tag, new QY_User { UserName = name })));
                ObjectModel reply = beginReceive(client);
                Assert.Equal(tag, reply.Tag);
                Assert.Equal(name, ((QY_User)reply.SendToCliendModel).UserName);
            }

            string three = new string('3', 20000);
            send(client, Bytes(Request(3, three)));
            ObjectModel answer = receive(client);
            Assert.Equal(3, answer.Tag);
            Assert.Equal(three, answer.SendToCliendModel);

            string text = new string('x', 40000);
            byte[] content = Bytes(Request(4, new QY_Gonggao { Content = text }));
            byte[] length = Bytes(content.Length);
            send(client, DRAVIDEXPackage.GetPageBytes(new byte[] { 9 }, new[] { (byte)length.Length }, length, new byte[] { 0 }, content));
            // Waits up to 5 seconds (the argument is in microseconds) for the reply to begin
            // arriving before ReceiveListByte reads it.
            Assert.True(client.Poll(5000000, SelectMode.SelectRead));
            List<byte> packet = receiveListByte(client);
            int size = packet[3];
            int contentSize = (int)Public.DeserializeObject(packet.GetRange(4, size).ToArray());
            // The packet is 2 (hh) + 1 (tag) + 1 (L) + L + 1 (separator) + N + 2 (\r\n) = 7 + L +
            // N bytes, and ReceiveListByte returned exactly that many.
            Assert.Equal(7 + size + contentSize, packet.Count);
            Assert.Equal(9, packet[2]);
            // The content starts after hh, the tag, the L byte, the L length bytes and the
            // separator, at index 5 + L.
            ObjectModel big = (ObjectModel)Public.DeserializeObject(packet.GetRange(5 + size, contentSize).ToArray());
            Assert.Equal(4, big.Tag);
            Assert.Equal(text, ((QY_Gonggao)big.SendToCliendModel).Content);

            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            // The listening socket gets a small receive buffer, so a 1 MB send cannot all be taken
            // in while the test's end does not read.
            listener.Server.ReceiveBufferSize = 8192;
            listener.Start();
            // Port 0 gave a free port. The class is pointed at it and reconnected, and its socket
            // is fetched again below.
            setPort(((IPEndPoint)listener.LocalEndpoint).Port);
            connectServer();
            Assert.True(connectDone.WaitOne(5000));
            client = socket();
            using (Socket server = listener.AcceptSocket())
            {
                server.ReceiveTimeout = 5000;
                beginSend(client, new byte[] { 1 });
                byte[] large = new byte[1 << 20];
                Thread sending = new Thread(() => beginSend(client, large));
                sending.Start();
                // The sending thread is still running after 500 ms, which shows BeginSend does not
                // return while the far end leaves the data unread.
                Assert.False(sending.Join(500));
                byte[] buffer = new byte[1 << 20];
                // Drains 1 + 1048576 = 1048577 bytes, after which the blocked send must finish
                // within 5 seconds.
                for (int total = 0; total < large.Length + 1; )
                    total += server.Receive(buffer);
                Assert.True(sending.Join(5000));

                // An unframed serialized request from the test's end comes back from beginReceive
                // unchanged, so its model is in SendToServicesModel.
                server.Send(Bytes(Request(5, "five")));
                Assert.Equal("five", beginReceive(client).SendToServicesModel);
            }
            // Once the test's end is closed, a further receive throws IOException.
            Assert.Throws<IOException>(() => beginReceive(client));

            listener.Stop();
            connectServer();
            // With the listener stopped, ConnectDone stays unset for 500 ms. It was set by the
            // connect before, so it must have been reset in between, which keeps an old signal
            // from passing for a new connection.
            Assert.False(connectDone.WaitOne(500));
        }

        [Fact]
        public void ClientSocketTalksToTheDataServer()
        {
            // Exercise sets only the port, so the address is set here.
            ClientSocket.ServerIP = "127.0.0.1";
            Exercise(port => ClientSocket.Port = port, ClientSocket.connectServer, ClientSocket.ConnectDone, () => ClientSocket.ClientSocketVar,
                ClientSocket.BeginSend, ClientSocket.BeginReceive, ClientSocket.Send, ClientSocket.Receive, ClientSocket.ReceiveListByte);
        }

        [Fact]
        public void ClientSocketAdminTalksToTheAdminServer()
        {
            ClientSocket_Admin.ServerIP = "127.0.0.1";
            Exercise(port => ClientSocket_Admin.Port = port, ClientSocket_Admin.connectServer, ClientSocket_Admin.ConnectDone, () => ClientSocket_Admin.ClientSocketVar,
                ClientSocket_Admin.BeginSend, ClientSocket_Admin.BeginReceive, ClientSocket_Admin.Send, ClientSocket_Admin.Receive,
                ClientSocket_Admin.ReceiveListByte);
        }
    }
}

/*
 * Keeps one shared TCP connection to a configured server and offers blocking and
 * event-synchronized send and receive helpers over it. connectServer starts an asynchronous
 * connect whose callback sets ConnectDone, so a caller must wait on ConnectDone before using
 * ClientSocketVar. BeginSend and BeginReceive start asynchronous socket calls and then block on
 * SendDone or ReceiveDone, so to the caller they act synchronously. Objects are read with a
 * BinaryFormatter that uses BinaryUtil.ModelBinder as its binder, while ReceiveListByte reads a
 * length-prefixed raw packet. The socket, the events, the receive buffer, the port and the address
 * are all static and shared by every caller.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using GJ.Common;
using DRAVIDEX.Model.Common;

namespace DRAVIDEX.Common
{

    /// <summary>
    /// 客户端Socket
    /// </summary>
    public static class ClientSocket
    {
        /// <summary>
        /// 客户端Socket连接，一直保持连接
        /// </summary>
        static Socket client;
        static DataRead dr;
        /// <summary>
        /// connectServer replaces this socket and its callback assigns it again; callers then pass
        /// it into the Send and Receive methods.
        /// </summary>
        public static Socket ClientSocketVar
        {
            get
            {
                return client;
            }
            set
            {
                client = value;
            }
        }
        public static DataRead DR
        {
            get
            {
                return dr;
            }
            set
            {
                dr = value;
            }
        }
        /// <summary>
        /// 服务器端口
        /// </summary>
        static int port = 20152;
        /// <summary>
        /// connectServer reads this each time it runs, so a change takes effect on the next connect
        /// and not on an open socket.
        /// </summary>
        public static int Port
        {
            get { return ClientSocket.port; }
            set { ClientSocket.port = value; }
        }
        /// <summary>
        /// 服务器地址
        /// </summary>
        static string serverIP = "203.0.113.10";
        /// <summary>
        /// Must be a numeric IPv4 literal, because connectServer uses IPAddress.Parse and creates
        /// an InterNetwork socket; a host name does not resolve here.
        /// </summary>
        public static string ServerIP
        {
            get { return ClientSocket.serverIP; }
            set { ClientSocket.serverIP = value; }
        }
        /// <summary>
        /// Starts unsignaled. connectServer resets it and the callback sets it only after
        /// EndConnect succeeds, so after a failed connect a waiter stays blocked.
        /// </summary>
        private static ManualResetEvent connectDone = new ManualResetEvent(false);
        /// <summary>
        /// BeginSend and BeginReceive reset these and wait on them, and the callbacks set them. Two
        /// concurrent callers share the same event.
        /// </summary>
        private static ManualResetEvent sendDone = new ManualResetEvent(false);
        private static ManualResetEvent receiveDone = new ManualResetEvent(false);
        /// <summary>
        /// 连接服务器
        /// </summary>
        public static ManualResetEvent ConnectDone
        {
            get { return ClientSocket.connectDone; }
        }
        /// <summary>
        /// 发送完毕回执
        /// </summary>
        public static ManualResetEvent SendDone
        {
            get { return ClientSocket.sendDone; }
        }
        /// <summary>
        /// 接收数据回执
        /// </summary>
        public static ManualResetEvent ReceiveDone
        {
            get { return ClientSocket.receiveDone; }
        }
        /// <summary>
        /// 接收数据流的缓冲区
        /// </summary>
        private static byte[] buffer = null;
        /// <summary>
        /// 连接服务器
        /// </summary>
        public static void connectServer()
        {
            // IPAddress.Parse runs before the try and may throw FormatException, which is not a
            // SocketException, so an invalid ServerIP reaches the caller instead of being
            // swallowed.
            IPAddress ip = IPAddress.Parse(serverIP);
            IPEndPoint p = new IPEndPoint(ip, port);

            try
            {
                // The reset comes first, so a wait on ConnectDone reflects this attempt and not an
                // earlier successful one.
                connectDone.Reset();
                // BeginReceive uses this buffer as its Peek target, so connectServer has to run
                // before BeginReceive.
                buffer = new byte[8192];
                client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                client.ReceiveBufferSize = 8192;
                client.SendBufferSize = 8192;
                // Blocking mode makes the synchronous Receive calls in ReceiveListByte wait until
                // bytes arrive instead of failing at once.
                client.Blocking = true;             //阻塞 同步的Receive要等数据到达
                // The call returns immediately. Success is signaled only through connectDone, and
                // a SocketException raised while setting up is swallowed, which leaves ConnectDone
                // unset.
                client.BeginConnect(p, new AsyncCallback(connectServerCallBack), client);
            }
            catch (SocketException)
            {
            }
        }
        /// <summary>
        ///  连接服务器回执
        /// </summary>
        /// <param name="ar"></param>
        private static void connectServerCallBack(IAsyncResult ar)
        {
            try
            {
                client = (Socket)ar.AsyncState;
                // EndConnect throws if the connect failed. The catch below swallows that
                // exception, so connectDone.Set is skipped.
                client.EndConnect(ar);
                connectDone.Set();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///阻塞式发送  发送数据
        /// </summary>
        /// <param name="client"></param>
        /// <param name="data"></param>
        public static void Send(Socket client, byte[] data)
        {
            // Writes the array as it stands, with no length prefix or framing added.
            client.Send(data, 0, data.Length, SocketFlags.None);
        }
        /// <summary>
        /// 阻塞式发送  为了方便传送大数据  数据类型必须是ObjectModel
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        public static ObjectModel Receive(Socket client)
        {
            // Each call wraps the socket in a new NetworkStream and deserializes one object graph.
            // The cast throws InvalidCastException if the root is not an ObjectModel.
            return (ObjectModel)new BinaryFormatter { Binder = new BinaryUtil.ModelBinder() }.Deserialize(new NetworkStream(client));
        }
        /// <summary>
        /// 阻塞式发送  直接得到接收过来的数据 并转换成List<byte>类型
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        public static List<byte> ReceiveListByte(Socket client)
        {
            // Packet layout: byte 3 holds a count L, bytes 4 to 4+L-1 hold a serialized content
            // size C, and the whole packet is 7+L+C bytes. For example, with L=50 and C=1000 the
            // packet is 1057 bytes; if the first read returns 300, the loop reads the other 757. A
            // 100 ms pause comes before the first read, after it and after each loop read.
            Thread.Sleep(100);
            List<byte> list = new List<byte>();
            int bufferSize = client.ReceiveBufferSize;
            int receivedCount = 0;
            byte[] chunk = new Byte[bufferSize];
            int received = client.Receive(chunk, 0, bufferSize, SocketFlags.None);
            list.AddRange(new ArraySegment<byte>(chunk, 0, received));
            // The first read must return at least 4+L bytes, or GetRange throws.
            int length = list[3];
            byte[] lengthBytes = list.GetRange(4, length).ToArray();

            int contentSize = (int)Public.DeserializeObject(lengthBytes);
            int packetLength = 7 + length + contentSize;
            Thread.Sleep(100);
            receivedCount = received;
            while (receivedCount < packetLength)
            {
                chunk = new byte[bufferSize];
                // The last chunk shrinks to the bytes still missing, so no bytes past this
                // packet's end are requested.
                if (receivedCount + chunk.Length > packetLength)
                    chunk = new byte[packetLength - receivedCount];
                int count = client.Receive(chunk, 0, chunk.Length, SocketFlags.None);

                receivedCount += count;
                list.AddRange(new ArraySegment<byte>(chunk, 0, count));
                Thread.Sleep(100);
            }


            return list;
        }

        /// <summary>
        /// 异步发送
        /// </summary>
        /// <param name="client"></param>
        /// <param name="data"></param>
        public static void BeginSend(Socket client, byte[] data)
        {
            // Reset, start, then WaitOne: the call returns only after SendCallBack has run EndSend
            // and set sendDone.
            sendDone.Reset();
            client.BeginSend(data, 0, data.Length, SocketFlags.None, new AsyncCallback(SendCallBack), client);
            sendDone.WaitOne();
        }
        /// <summary>
        /// 发送完成回执
        /// </summary>
        /// <param name="ar"></param>
        private static void SendCallBack(IAsyncResult ar)
        {
            Socket client = (Socket)ar.AsyncState;
            client.EndSend(ar);
            sendDone.Set();
        }

        /// <summary>
        /// 异步接收
        /// </summary>
        /// <param name="client"></param>
        public static ObjectModel BeginReceive(Socket client)
        {
            try
            {
                // With Peek the asynchronous receive only waits until bytes are available without
                // consuming them, so Deserialize then reads the message from its first byte.
                receiveDone.Reset();
                //Peek: 只等数据到达, 整条消息从流中读出
                client.BeginReceive(buffer, 0, buffer.Length, SocketFlags.Peek, new AsyncCallback(ReceiveCallBack), client);
                receiveDone.WaitOne();
                return (ObjectModel)new BinaryFormatter { Binder = new BinaryUtil.ModelBinder() }.Deserialize(new NetworkStream(client));
            }
            catch (SocketException)
            {
                throw;
            }

        }
        /// <summary>
        /// 接收回执
        /// </summary>
        /// <param name="ar"></param>
        private static void ReceiveCallBack(IAsyncResult ar)
        {
            try
            {
                Socket client = (Socket)ar.AsyncState;
                // EndReceive returns 0 when the peer has closed. The socket is then shut down and
                // closed, but receiveDone is still set, so the Deserialize in BeginReceive runs
                // against the closed socket and throws.
                int iRx = client.EndReceive(ar);
                if (iRx <= 0)
                {
                    client.Shutdown(SocketShutdown.Both); //关闭双方数据流
                    client.Close();
                }
                receiveDone.Set();
            }
            catch (SocketException)
            {
                throw;
            }
        }
    }
}

/*
 * Holds one process-wide TCP client connection in static fields and exchanges data with a server
 * over it. connectServer starts an asynchronous connect to ServerIP and Port and signals
 * ConnectDone when it completes. It also allocates the shared buffer that BeginReceive needs, so
 * it must run first. Sends are either plain, or asynchronous but blocking. Replies come back
 * either as an ObjectModel deserialized with BinaryFormatter from the socket's stream, or as raw
 * bytes read until a length header says the packet is complete.
 */
using DRAVIDEX.Model.Common;
using GJ.Common;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Runtime.Serialization.Formatters.Binary;

namespace DRAVIDEX.Common
{
    public static class ClientSocket_Admin
    {

        /// <summary>
        /// Port and serverIP are read only when connectServer builds the endpoint, so changing them
        /// affects the next connect, not the current socket.
        /// </summary>
        private static int port = 20162;

        private static Socket client;
        private static DataRead dr;

        /// <summary>
        /// Each event is Reset before its operation starts and Set by the matching callback. The
        /// public properties let callers wait on them.
        /// </summary>
        private static ManualResetEvent connectDone = new ManualResetEvent(false);
        private static ManualResetEvent sendDone = new ManualResetEvent(false);
        private static ManualResetEvent receiveDone = new ManualResetEvent(false);
        ///<summary>保存接收到的客户端的数据流</summary>
        private static byte[] buffer = null;

        public static Socket ClientSocketVar
        {
            get { return ClientSocket_Admin.client; }
            set { ClientSocket_Admin.client = value; }
        }
        public static DataRead DR
        {
            get { return ClientSocket_Admin.dr; }
            set { ClientSocket_Admin.dr = value; }
        }
        public static int Port
        {
            get { return ClientSocket_Admin.port; }
            set { ClientSocket_Admin.port = value; }
        }
        private static string serverIP = "203.0.113.10";
        public static string ServerIP
        {
            get { return ClientSocket_Admin.serverIP; }
            set { ClientSocket_Admin.serverIP = value; }
        }
        public static ManualResetEvent ConnectDone
        {
            get { return ClientSocket_Admin.connectDone; }
        }

        public static ManualResetEvent SendDone
        {
            get { return ClientSocket_Admin.sendDone; }
        }

        public static ManualResetEvent ReceiveDone
        {
            get { return ClientSocket_Admin.receiveDone; }
        }

        //连接到服务器
        public static void connectServer()
        {
            // Parse runs outside the try, so a malformed serverIP throws FormatException to the
            // caller.
            IPAddress ipadr = IPAddress.Parse(serverIP);
            IPEndPoint ipep = new IPEndPoint(ipadr, port);
            //创建socket实例,指定ip寻址方式、传输类型，协议方式
            try
            {
                // Reset first so that ConnectDone signals only this attempt.
                connectDone.Reset();
                buffer = new byte[1024 * 8];
                client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                client.ReceiveBufferSize = 1024 * 8;
                client.SendBufferSize = 1024 * 8;
                client.Blocking = true;
                // BeginConnect returns at once. A SocketException raised while setting up is
                // swallowed, and ConnectDone stays unset.
                client.BeginConnect(ipep, new AsyncCallback(connectServerCallBack), client);
            }
            catch (SocketException)
            {
            }
            finally
            {
            }
        }

        //连接时候的回掉函数
        //BeginXX系列的方法，在异步执行结束后会自动调用callback函数，Result就是异步执行的返回结果
        private static void connectServerCallBack(IAsyncResult ar)
        {
            try
            {
                client = (Socket)ar.AsyncState;
                // If EndConnect throws, the catch skips Set, so ConnectDone stays unsignalled for
                // this attempt.
                client.EndConnect(ar);
                connectDone.Set();
            }
            catch (Exception)
            {
            }
        }



        //同步发送数据到客户端
        public static void Send(Socket client, byte[] data)
        {
            client.Send(data, 0, data.Length, SocketFlags.None);
        }

        /// <summary>
        /// 同步接受服务器上的数据
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        public static ObjectModel Receive(Socket client)
        {
     

            // Wraps the socket in a NetworkStream and lets BinaryFormatter read one serialized
            // object, blocking until that object is complete.
            return (ObjectModel)new BinaryFormatter { Binder = new BinaryUtil.ModelBinder() }.Deserialize(new NetworkStream(client));//将IO流反序列化成对象
        }

        /// <summary>
        /// Reads one length-prefixed packet. Byte 3 of the first chunk gives how many bytes hold
        /// the serialized content size, and those bytes start at byte 4.
        /// </summary>
        public static List<byte> ReceiveListByte(Socket client)
        {
            List<byte> list = new List<byte>();
            int bufferSize = client.ReceiveBufferSize;
            int receivedCount = 0;
            byte[] firstChunk = new byte[bufferSize];
            int received = client.Receive(firstChunk, 0, bufferSize, SocketFlags.None);
            list.AddRange(new ArraySegment<byte>(firstChunk, 0, received));

            int length = list[3];
            // GetRange throws ArgumentException if the first Receive returned fewer than 4 +
            // length bytes.
            byte[] lengthBytes = list.GetRange(4, length).ToArray();

            int contentSize = (int)Public.DeserializeObject(lengthBytes);//将IO流反序列化成对象
            // Example: byte 3 = 5 and a decoded size of 100 give 3 + 4 + 5 + 100 = 112 bytes to
            // collect.
            int packetLength = 3 + 4 + length + contentSize;
            Thread.Sleep(100);

            receivedCount = received;
            byte[] chunk;
            while (receivedCount < packetLength)
            {
                chunk = new byte[bufferSize];
                // The last chunk is shrunk to the bytes still missing, so the read takes nothing
                // beyond this packet.
                if ((receivedCount + chunk.Length) > packetLength)
                    chunk = new byte[(packetLength - receivedCount)];
                received = client.Receive(chunk, 0, chunk.Length, SocketFlags.None);
                receivedCount = receivedCount + received;
                list.AddRange(new ArraySegment<byte>(chunk, 0, received));
                Thread.Sleep(100);
            }

            return list;
        }

        //异步发送数据到客户端
        public static void BeginSend(Socket client, byte[] data)
        {

            // Waits on sendDone after BeginSend, so the call returns only after SendCallBack has
            // run EndSend.
            sendDone.Reset();
            client.BeginSend(data, 0, data.Length, 0,
                 new AsyncCallback(SendCallBack), client);
            sendDone.WaitOne();
        }

        private static void SendCallBack(IAsyncResult ar)
        {
            Socket client = (Socket)ar.AsyncState;
            client.EndSend(ar);
            sendDone.Set();
        }

        /// <summary>
        /// 异步接受信息
        /// </summary>
        /// <param name="client">Socket</param>
        public static ObjectModel BeginReceive(Socket client)
        {

               try
                {
                // buffer is allocated only in connectServer. Before that call it is null, and
                // BeginReceive throws.
                receiveDone.Reset();
                //Peek: 只等数据到达, 整条消息从流中读出
                client.BeginReceive(buffer, 0, buffer.Length, SocketFlags.Peek,
                        new AsyncCallback(ReceiveCallBack), client);
            
                  receiveDone.WaitOne();
                    return (ObjectModel)new BinaryFormatter { Binder = new BinaryUtil.ModelBinder() }.Deserialize(new NetworkStream(client));//将IO流反序列化成对象
                }
                catch (SocketException)
                {
                    throw;
                }
        }
        /// <summary>
        /// 异步读取回掉函数
        /// </summary>
        /// <param name="ar"></param>
        private static void ReceiveCallBack(IAsyncResult ar)
        {
            try
            {
                Socket client = (Socket)ar.AsyncState;
                int bytesRead = client.EndReceive(ar);

                // A zero-byte read means the remote side closed the connection, so the socket is
                // shut down and closed. receiveDone is still Set, so BeginReceive stops waiting.
                if (bytesRead > 0)
                {
                }
                else
                {
                    client.Shutdown(SocketShutdown.Both);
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

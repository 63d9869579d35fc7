// Stand-in for the data server (127.0.0.1:20152) and the admin server (127.0.0.1:20162), which are another
// program not in this repository. Each request on a connection is answered with a reply ObjectModel that carries
// the request's Tag and, as SendToCliendModel, the request's SendToServicesModel.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using DRAVIDEX.Common;
using DRAVIDEX.Model.Common;

namespace DRAVIDEX.Stubs
{
    public static partial class StubServer
    {
        private static bool started;

        /// <summary>
        /// Starts the socket servers and the website stand-in once; later calls do nothing.
        /// </summary>
        public static void Start()
        {
            lock (typeof(StubServer))
            {
                if (started) return;
                Listen(20152, Serve);
                Listen(20162, Serve);
                Listen(8088, ServeWebSite);
                started = true;
            }
        }

        public static void Main()
        {
            Start();
            Console.WriteLine("stub server: 127.0.0.1:20152, 127.0.0.1:20162, websites on 127.0.0.1:8088");
            Thread.Sleep(Timeout.Infinite);
        }

        private static void Background(ThreadStart work)
        {
            new Thread(work) { IsBackground = true }.Start();
        }

        private static void Listen(int port, Action<TcpClient> serve)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Background(() =>
            {
                while (true)
                {
                    TcpClient connection = listener.AcceptTcpClient();
                    Background(() =>
                    {
                        try { serve(connection); }
                        catch (IOException) { }
                    });
                }
            });
        }

        private static void Serve(TcpClient connection)
        {
            using (connection)
            {
                NetworkStream stream = connection.GetStream();
                List<byte> request = new List<byte>();
                byte[] buffer = new byte[8192];
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    request.AddRange(new ArraySegment<byte>(buffer, 0, count));
                    byte[] answer = Answer(request);
                    if (answer != null)
                    {
                        stream.Write(answer, 0, answer.Length);
                        request.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// The answer to a whole request, or null while the request is not all in.
        /// </summary>
        private static byte[] Answer(List<byte> request)
        {
            if (request[0] != 'h')
            {
                try
                {
                    return Serialize(Reply(Deserialize(request.ToArray())));
                }
                catch (Exception e) when (e is SerializationException || e is EndOfStreamException)
                {
                    return null;
                }
            }
            // "hh", tag, L, L bytes holding the content's size N, separator, N content bytes, "\r\n"
            if (request.Count < 4 || request.Count < 4 + request[3]) return null;
            int lengthSize = request[3];
            int size = (int)Deserialize(request.GetRange(4, lengthSize).ToArray());
            if (request.Count < 7 + lengthSize + size) return null;
            byte[] content = Serialize(Reply(Deserialize(request.GetRange(5 + lengthSize, size).ToArray())));
            byte[] length = Serialize(content.Length);
            return DRAVIDEXPackage.GetPageBytes(new[] { request[2] }, new[] { (byte)length.Length }, length,
                new[] { request[4 + lengthSize] }, content);
        }

        private static ObjectModel Reply(object request)
        {
            ObjectModel model = (ObjectModel)request;
            return new ObjectModel { Tag = model.Tag, SendToCliendModel = model.SendToServicesModel };
        }

        private static byte[] Serialize(object graph)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, graph);
                return stream.ToArray();
            }
        }

        private static object Deserialize(byte[] bytes)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                return new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}

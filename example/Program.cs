// Example: a caller of the two libraries. Usage: Example.exe SERVER-ADDRESS NIPIC-MATERIAL-ADDRESS
// (the websites are reached through the http_proxy setting).
using System;
using System.Net;
using DRAVIDEX.Common;
using DRAVIDEX.Model;
using DRAVIDEX.Model.Common;
using GJ.Common;

namespace DRAVIDEX.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            ClientSocket.ServerIP = args[0];
            ClientSocket.connectServer();
            // Blocks until ConnectDone is set. The tests show connectServer sets it once connected
            // and leaves it unset where nothing listens, and this wait has no time limit.
            ClientSocket.ConnectDone.WaitOne();
            ObjectModel request = new ObjectModel { Tag = 1, SendToServicesModel = new QY_User { UserName = "demo" } };
            ClientSocket.BeginSend(ClientSocket.ClientSocketVar, Convert.FromBase64String(BinaryUtil.BinarySerialize(request)));
            ObjectModel reply = ClientSocket.BeginReceive(ClientSocket.ClientSocketVar);
            Console.WriteLine("reply tag: " + reply.Tag + ", user: " + ((QY_User)reply.SendToCliendModel).UserName);

            CookieContainer cookie = new CookieContainer();
            cookie.Add(new Cookie("session", "signed-in", "/", ".nipic.com"));
            string rar = zxpublic.GetRAR_nipic(args[1], cookie);
            // Queues the address with status Wait. FileName runs from the last slash up to any
            // query, e.g. /20001.rar.
            FileDown fd = FileDownDao.AddDownFile(rar);
            Console.WriteLine("rar: " + rar + ", queued: " + fd.FileName + " " + fd.Status);

            string iptype;
            Console.WriteLine("address: " + zxpublic.GetWIP(new HttpHelper(), out iptype));
        }
    }
}

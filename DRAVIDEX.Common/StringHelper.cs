/*
 * Declares an empty StringHelper class and DataRead, which pairs a socket with a receive array of
 * a size the caller chooses.
 */
using HtmlAgilityPack;

namespace DRAVIDEX.Common
{
    public class StringHelper
    {
    }

    public class DataRead
    {
        public System.Net.Sockets.Socket workSocket;
        public byte[] msg;
        public DataRead(System.Net.Sockets.Socket ns,int buffersize)
        {
            workSocket = ns;
            msg = new byte[buffersize];
        }
    }
}

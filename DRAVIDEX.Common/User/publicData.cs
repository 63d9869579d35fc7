/*
 * Holds process-wide user state in static fields: the current user name and a socket, each exposed
 * through a get/set property with no checks.
 */
using System;
using System.Net.Sockets;

namespace DRAVIDEX.Common.User
{
    public static class publicData
    {
        public static String username;
        public static String UserName
        {
            get { return publicData.username; }
            set { publicData.username = value; }
        }

        private static Socket _socket;
        public static Socket ClientSocket
        {
            get { return publicData._socket; }
            set { publicData._socket = value; }
        }
    }//public statc
}//NameSpace

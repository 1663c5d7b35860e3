/*
 * Stores a TCP endpoint as a trimmed address string and a port, and compares instances by those
 * two values alone. An instance can be built from an IPEndPoint, from "address:port" text, or from
 * an address and a port. The IPEndPoint property is built from the stored text on first read and
 * then cached. Equals, GetHashCode, == and != all use the address text and port, never the cached
 * endpoint object.
 */
using System;
using System.Net;

namespace BraraDex.U3D
{
    [Serializable]
    public class BCTcpClient : IEquatable<BCTcpClient>
    {
        /// <summary>
        /// Cached endpoint: set by the IPEndPoint constructor or on the first read of the
        /// IPEndPoint property. Once set it is returned as is, so later changes to LocalIPAddress
        /// or Port do not rebuild it.
        /// </summary>
        private IPEndPoint ip_port;
        private string ip;
        private int port;

        public BCTcpClient()
        {
            ip_port = null;
        }
        public BCTcpClient(IPEndPoint ip_port)
        {
            this.ip_port = ip_port;
            // Goes through the property setters, so the address text is trimmed in the same way as
            // in the other constructors.
            this.LocalIPAddress = ip_port.Address.ToString();
            this.Port = ip_port.Port;
        }
        public BCTcpClient(string addressAndPort)
        {
            ip_port = null;
            string[] sAryTmp = addressAndPort.Split(':');
            LocalIPAddress = sAryTmp[0];
            Port = int.Parse(sAryTmp[1]);
        }
        public BCTcpClient(string ip, int thePort)
        {
            ip_port = null;
            LocalIPAddress = ip;
            Port = thePort;

        }



        #region IEquatable<BCTcpClient> 成员

        public bool Equals(BCTcpClient other)
        {
            if (ReferenceEquals(other, null))
                return false;

            return this.ip == other.ip && this.port == other.port;
        }

        #endregion

        #region override

        public override bool Equals(object obj)
        {
            BCTcpClient other = obj as BCTcpClient;
            if (other == null) return false;


            return Equals(other);
        }

        public override int GetHashCode()
        {
            // XORs the address hash with the port, with a null address counting as 0, so two
            // instances that are Equal always give the same hash.
            return (ip == null ? 0 : ip.GetHashCode()) ^ port;
        }

        public override string ToString()
        {
            return string.Format("{0}:{1}",ip,port);
        }

        #endregion

        #region 操作符


        public static bool operator ==(BCTcpClient a, BCTcpClient b)
        {
            // Checks for null with ReferenceEquals, because writing a == null here would call this
            // operator again and never return.
            if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
                return true;

            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;


            return a.Equals(b);
        }

        public static bool operator !=(BCTcpClient a, BCTcpClient b)
        {
            return !(a == b);
        }

        #endregion


        public IPEndPoint IPEndPoint
        {
            get
            {
                if (ip_port == null)
                {
                    // IPAddress.Parse accepts only a literal IPv4 or IPv6 address, so a host name
                    // such as "localhost" throws FormatException here.
                    ip_port = new IPEndPoint(IPAddress.Parse(ip), port);
                }
                return ip_port;
            }
        }
        public int Port
        {
            get { return port; }
            set { port = value; }
        }
        public string LocalIPAddress
        {
            get { return ip; }
            set
            {
                ip = value;
                if (ip != null)
                {
                    ip = ip.Trim();
                }
            }
        }
    }
}

/*
 * Base class for GNET protocols and the wire framing they share. Each concrete protocol registers
 * a stub under its type number, and Create clones that stub. Encode writes a six-byte header, two
 * type bytes and a four-byte body length, in front of the marshalled body; Decode reads the header
 * back, checks that the whole body has arrived and unmarshals into a fresh clone inside a
 * Begin/Commit/Rollback transaction on the stream. Server and Client open passive or active IO
 * around a new Session, and ReconnectTask keeps retrying Client while it returns null.
 */
using System;
using System.Collections.Generic;
using GNET.Common;
using UnityEngine;


namespace GNET.IO
{
    /// <summary>
    /// Protocol
    /// </summary>
    public abstract class Protocol : ICloneable, Marshal
    {
        /// <summary>
        /// Combined type number; Encode writes bits 16-23 and bits 0-7 of it as the two header
        /// bytes.
        /// </summary>
        internal int type;
        internal int size_policy;
        internal int prior_policy;
        /// <summary>
        /// Set by Task.run to how long the protocol waited between dispatch and processing, in
        /// WatchDog time.
        /// </summary>
        internal long time_wait;

        #region ICloneable Members

        public abstract object Clone();

        #endregion

        #region Marshal Members

        public abstract OctetsStream marshal(OctetsStream os);

        public abstract OctetsStream unmarshal(OctetsStream os);
        #endregion

        public abstract void Process(Manager manager, Session session);

        protected Protocol(int t, int s, int p)
        {
            type = t;
            size_policy = s;
            prior_policy = p;
        }

        /// <summary>
        /// Registry of stub instances keyed by type; Register uses Add, so registering a type twice
        /// throws ArgumentException.
        /// </summary>
        private static readonly Dictionary<int, Protocol> map = new Dictionary<int, Protocol>();

        protected static void Register(int t, Protocol p)
        {
            map.Add(t, p);
        }

        public static Protocol GetStub(int type)
        {
            Protocol protocol;
            return map.TryGetValue(type, out protocol) ? protocol : null;
        }

        public static Protocol Create(int type)
        {
            Protocol p;
            // Decoding works on a clone, not on the registered stub; an unknown type gives null.
            return ((p = GetStub(type)) == null) ? null : (Protocol)p.Clone();
        }

        public virtual int getType()
        {
            return type;
        }

        internal void Encode(OctetsStream os)
        {
            // Example: for type 0x0001002A, high is 0x01 and low is 0x2A. The header bytes, a 0 as
            // length placeholder and the body are written; size is the total minus the six header
            // bytes, so a 10-byte body gives 16 - 6 = 10, stored little-endian as {10, 0, 0, 0}
            // over bytes 2 to 5.
            byte high = (byte)(type >> 16);
            byte low = (byte)(type); // & 0xFF
            os.marshal(high).marshal(low).marshal(0).marshal(this);
            int size = os.size() - 6;
            byte[] psize = new byte[4];
            psize[0] = (byte)size;
            psize[1] = (byte)(size >> 8);
            psize[2] = (byte)(size >> 16);
            psize[3] = (byte)(size >> 24);
            os.modify(psize, 2, 4);
        }

        internal static Protocol Decode(OctetsStream ism)
        {
            // An empty stream returns null, which ends Session.OnRecv's decode loop.
            if (ism.eos())
                return null;
            Protocol p = null;
            int type = 0;
            int psize = 0;
            byte high, low = 0;
            // A MarshalException rolls the stream back to Begin. If a clone had already been
            // created, the body itself failed to unmarshal and ProtocolException is thrown, which
            // makes Session.OnRecv close the session; otherwise the data was only incomplete and
            // null is returned to wait for more.
            try
            {
                ism.Begin();
                high = ism.unmarshal_byte();
                low = ism.unmarshal_byte();
                psize = ism.unmarshal_int();
                // The type is rebuilt from the two header bytes as high << 16 | low.
                type = (high << 16) | low;
                // When fewer than psize bytes have arrived, p is still null, so the exception
                // below only rolls back and warns.
                if (ism.remain() < psize)
                {
                    Debug.Log("ism buffer not ready: " + psize + ", now:" + ism.remain());
                    throw new MarshalException();
                }
                // An unknown type is not fatal: psize is passed to Commit so the stream moves past
                // that body, and null is returned, which also ends OnRecv's loop for this read.
                if ((p = Create(type)) != null)
                {
                    ism.unmarshal(p);
                    ism.Commit();
                }
                else
                {
                    Debug.Log("type=" + type + " Not Found");
                    ism.Commit(psize);
                }
            }
            catch (MarshalException e) { ism.Rollback(); if (p != null) { Debug.Log("MarshalException:" + e.StackTrace); Debug.Log("Protocol Decode Unmarshal Error:high=" + (type >> 16) + ",low=" + low + ",size=" + psize); throw new ProtocolException(); } else { Debug.Log("Protocol Decode Warning: uncomplete data,protocol type=" + type + ",size=" + psize + ",high=" + ((type) >> 16) + ",low" + low); } }
            return p;
        }

        public static PassiveIO Server(Manager manager)
        {
            return PassiveIO.Open(new Session(manager));
        }

        public static ActiveIO Client(Manager manager)
        {
            return ActiveIO.Open(new Session(manager));
        }

        public static ActiveIO Client(Manager manager, string host, int port)
        {
            return ActiveIO.Open(new Session(manager), host, port);
        }

        internal int PriorPolicy()
        {
            return prior_policy;
        }

        internal bool SizePolicy(int x)
        {
            // Accepts an encoded size that is zero or negative or strictly below size_policy; with
            // size_policy 1024, a 1024-byte encoding is refused and Session.Send returns false.
            return (x <= 0 || x < size_policy);
        }
    }

    public class ProtocolException : Exception
    {
        public ProtocolException() { }
    }

    /// <summary>
    /// auto reconnect
    /// </summary>
    public class ReconnectTask : Runnable
    {
        public Manager manager;
        public ReconnectTask(Manager m, int priority)
            : base(priority)
        {
            manager = m;
        }
        public override void run()
        {
            // Each time Client returns null, a new priority-1 task is scheduled through TimerTask
            // with delay 1; a non-null result ends the chain.
            if (Protocol.Client(manager) == null)
                TimerTask.AddTimerTask(new ReconnectTask(manager, 1), 1);
        }
    }
}

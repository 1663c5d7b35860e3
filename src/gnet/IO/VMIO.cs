/*
 * Select-based poll loop for GNET sockets. PollIO keeps static tables of every registered socket
 * and the events it wants; register and the Permit, Forbid and Close methods only record changes
 * under a lock. Each Poll call applies them in UpdateEvent, waits in Socket.Select, and calls
 * PollIn, PollOut and PollClose on the objects whose sockets are ready. PassiveIO opens a
 * listening TCP socket from configuration and turns each accepted connection into a StreamIO with
 * a clone of its session, and the private Task runs Poll and resubmits itself to the ThreadPool to
 * keep the loop going.
 */
using System;
using System.Net;
using System.IO;
using System.Net.Sockets;
using System.Collections.Generic;
using GNET.Common;
using UnityEngine;

namespace GNET.IO
{
    public class PassiveIO : PollIO
    {
        /// <summary>
        /// Only STREAM is opened by Open; a DGRAM PassiveIO does nothing in PollIn.
        /// </summary>
        private enum Type
        {
            STREAM,
            DGRAM,
        }
        private NetSession assoc_session;
        private Type type;

        private PassiveIO(Socket ssc, NetSession session, Type t)
            : base(ssc)
        {
            type = t;
            assoc_session = session;
            // The session loads its configuration once, before any accepted connection clones it.
            assoc_session.LoadConfig();
        }

        internal override void PollIn()
        {
            if (type == Type.STREAM)
            {
                try
                {
                    // Each accepted socket gets its own clone of the session with the peer address
                    // set; the StreamIO constructor links and opens it, and it is registered for
                    // reading only, since writing is permitted later by Session.Send. Exceptions
                    // are printed and that accept is skipped.
                    Socket sc = channel.Accept();
                    NetSession new_session = (NetSession)assoc_session.Clone();
                    new_session.setPeerAddress((IPEndPoint)sc.RemoteEndPoint);
                    StreamIO io = new StreamIO(sc, new_session);
                    register(io, true, false);

                }
                catch (Exception e) { Console.WriteLine(e.StackTrace); Console.WriteLine(e.Message); }
            }
        }

        /// <summary>
        /// Call Open to Passive a Server Socket
        /// </summary>
        public static PassiveIO Open(NetSession assoc_session)
        {
            Conf conf = Conf.GetInstance();
            string id = assoc_session.Identification();
            // Settings are looked up under the session's Identification; any type other than tcp,
            // compared case-insensitively, gives null.
            string type = conf.find(id, "type");
            if (String.Compare(type, "tcp", true) == 0)
            {
                Socket ssc = null;
                try
                {
                    IPEndPoint ep = new IPEndPoint(IPAddress.Parse(conf.find(id, "address")), int.Parse(conf.find(id, "port")));
                    ssc = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    ssc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    ssc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                    // Each optional buffer-size or NoDelay setting is applied only when it parses
                    // to a non-zero value; a missing or unparsable entry is ignored.
                    int n;
                    try
                    {
                        n = int.Parse(conf.find(id, "so_sndbuf"));
                        if (n != 0) ssc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, n);
                    }
                    catch (Exception) { }
                    try
                    {
                        n = int.Parse(conf.find(id, "so_rcvbuf"));
                        if (n != 0) ssc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, n);
                    }
                    catch (Exception) { }
                    try
                    {
                        n = int.Parse(conf.find(id, "tcp_nodelay"));
                        if (n != 0) ssc.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, true);
                    }
                    catch (Exception) { }
                    // The session's OnCheckAddress may replace the configured endpoint before
                    // binding.
                    ssc.Bind(assoc_session.OnCheckAddress(ep));
                    try
                    {
                        // A backlog of 0 or an unparsable value falls back to 128.
                        n = int.Parse(conf.find(id, "listen_backlog"));
                        if (n == 0) n = 128;
                    }
                    catch (Exception) { n = 128; }
                    ssc.Listen(n);
                    // Registered with receiving permitted so incoming connections reach PollIn on
                    // the next poll.
                    return (PassiveIO)register(new PassiveIO(ssc, assoc_session, Type.STREAM), true, false);
                }
                catch (Exception e)
                {
                    // Any failure while parsing the address, binding or listening closes the
                    // socket and returns null.
                    Console.WriteLine(e.StackTrace); Console.WriteLine(e.Message);
                    if (ssc != null)
                        ssc.Close();
                }
            }
            return null;
        }
    }

    public class PollIO
    {
        /// <summary>
        /// Wanted events for one PollIO; EVENT is true when any of them is set.
        /// </summary>
        private class EventType
        {
            public EventType()
            {
                POLLIN = false;
                POLLOUT = false;
                POLLCLOSE = false;
            }
            public bool POLLIN { get; set; }
            public bool POLLOUT { get; set; }
            public bool POLLCLOSE { get; set; }
            public bool EVENT
            {
                get
                {
                    return POLLIN || POLLOUT || POLLCLOSE;
                }
            }
        }
        private object ilock = new object();
        protected Socket channel;
        EventType ioevent;
        internal PollIO(Socket sc)
        {
            try
            {
                channel = sc;
                ioevent = new EventType();
                // Non-blocking, so Receive and Send in StreamIO return at once instead of waiting.
                channel.Blocking = false;
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
            }
        }
        /// <summary>
        /// static vars
        /// </summary>
        private static List<Socket> rlist = new List<Socket>();
        /// <summary>
        /// rlist and wlist are rebuilt for each Select, which trims them to the ready sockets;
        /// arlist and awlist keep the wanted read and write sockets between polls.
        /// </summary>
        private static List<Socket> wlist = new List<Socket>();
        private static HashSet<Socket> arlist = new HashSet<Socket>();
        private static HashSet<Socket> awlist = new HashSet<Socket>();

        /// <summary>
        /// iomap maps every live socket to its PollIO; ionew holds registrations not yet applied,
        /// so register never touches iomap while Poll is using it.
        /// </summary>
        private static Dictionary<Socket, PollIO> iomap = new Dictionary<Socket, PollIO>();
        private static Dictionary<Socket, PollIO> ionew = new Dictionary<Socket, PollIO>();
        /// <summary>
        /// eventset collects objects whose flags changed since the last poll; eventsetcopy is the
        /// snapshot UpdateEvent works through outside the lock.
        /// </summary>
        private static HashSet<PollIO> eventset = new HashSet<PollIO>();
        private static HashSet<PollIO> eventsetcopy = new HashSet<PollIO>();

        /// <summary>
        /// Every socket passed to Select this round, kept because Select prunes rlist and wlist.
        /// </summary>
        private static HashSet<Socket> channelset = new HashSet<Socket>();
        private static readonly Runnable task = new Task();
        private static object regist_locker = new object();
        /// <summary>
        /// Serialises Poll calls; regist_locker guards the pending tables and the event flags.
        /// </summary>
        private static object poll_locker = new object();
        internal virtual void PollIn()
        {
        }
        internal virtual void PollOut()
        {
        }
        internal virtual void PollClose()
        {
        }
        protected virtual void OnClose()
        {
            Debug.Log("-----------====================== ----------- socket PollIO guanbi ");
            // Shutdown errors are printed and ignored so the socket is still closed.
            try { channel.Shutdown(SocketShutdown.Both); }
            catch (Exception e) { Console.WriteLine(e.Message); }
            channel.Close();
        }

        /// <summary>
        /// Register io in poll
        /// </summary>
        public static PollIO register(PollIO io, bool init_permit_recv, bool init_permit_send)
        {
            lock (regist_locker)
            {
                // Takes effect at the next UpdateEvent; registering the same socket again before
                // then replaces the earlier object.
                ionew[io.channel] = io;
                if (init_permit_recv) io.ioevent.POLLIN = true;
                if (init_permit_send) io.ioevent.POLLOUT = true;
                return io;
            }
        }

        /// <summary>
        /// Update I/O Event(TCP Only)
        /// </summary>
        private static void UpdateEvent()
        {
            // Under the lock, new registrations move into iomap and join this round's changes if
            // they want any event, and changed objects are taken from eventset, which is then
            // cleared.
            eventsetcopy.Clear();
            lock (regist_locker)
            {
                foreach (KeyValuePair<Socket, PollIO> pair in ionew)
                {
                    iomap[pair.Key] = pair.Value;
                    if (pair.Value.ioevent.EVENT)
                        eventsetcopy.Add(pair.Value);
                }
                ionew.Clear();
                foreach (PollIO io in eventset)
                    eventsetcopy.Add(io);
                eventset.Clear();
            }
            foreach (PollIO io in eventsetcopy)
            {
                EventType ioevent = io.ioevent;
                Socket channel = io.channel;
                // A closing object leaves both wanted lists and iomap and gets OnClose; its other
                // flags are not looked at.
                if (ioevent.POLLCLOSE)
                {
                    arlist.Remove(channel);
                    awlist.Remove(channel);
                    iomap.Remove(channel);
                    Debug.Log("~~~~~ POLLCLOSE:");
                    try { io.OnClose(); }
                    catch (Exception e) { Console.WriteLine(e.StackTrace); Console.WriteLine(e.Message); }
                    continue;
                }
                // Otherwise the wanted lists follow the current flags, so ForbidSend, for example,
                // removes the socket from awlist.
                if (ioevent.POLLIN)
                    arlist.Add(channel);
                else
                    arlist.Remove(channel);
                if (ioevent.POLLOUT)
                    awlist.Add(channel);
                else
                    awlist.Remove(channel);
            }
            // Fresh copies go to Select, and channelset records all of them before Select removes
            // the sockets that are not ready.
            rlist.Clear(); rlist.AddRange(arlist);
            wlist.Clear(); wlist.AddRange(awlist);
            channelset.Clear();
            foreach (Socket channel in rlist) channelset.Add(channel);
            foreach (Socket channel in wlist) channelset.Add(channel);
        }
        /// <summary>
        /// Trigger I/O Event
        /// </summary>
        private static void TriggerEvent(Socket channel)
        {
            try
            {
                // PollIn and PollOut run only for sockets Select left in rlist or wlist, but
                // PollClose runs for every socket of this round; an exception is printed and the
                // next socket is handled.
                PollIO io = iomap[channel];
                if (rlist.Contains(channel))
                    io.PollIn();
                if (wlist.Contains(channel))
                    io.PollOut();
                io.PollClose();
            }
            catch (Exception e) { Console.WriteLine(e.StackTrace); Console.WriteLine(e.Message); }
        }

        /// <summary>
        /// poll 
        /// </summary>
        internal static void Poll(int timeout)
        {
            // Socket.Select takes microseconds, so the default of 1000 waits at most one
            // millisecond.
            if (timeout < 0) timeout = 1000;
            lock (poll_locker)
            {
                try
                {
                    UpdateEvent();
                    // With no socket to watch, Poll returns without selecting.
                    if ((rlist.Count + wlist.Count) == 0)
                        return;
                    Socket.Select(rlist, wlist, null, timeout);

                    foreach (Socket clannel in channelset)
                    {
                        TriggerEvent(clannel);
                    }
                    rlist.Clear();
                    wlist.Clear();
                }
                catch (Exception e) { Console.WriteLine(e.StackTrace); Console.WriteLine(e.Message); }

            }
        }

        public void PermitRecv()
        {
            // These permit and forbid methods, like Close, only set a flag and mark the object
            // changed; the socket lists change at the next Poll.
            lock (regist_locker)
            {
                ioevent.POLLIN = true;
                eventset.Add(this);
            }
        }

        public void ForbidRecv()
        {
            lock (regist_locker)
            {
                ioevent.POLLIN = false;
                eventset.Add(this);
            }
        }

        public void PermitSend()
        {
            lock (regist_locker)
            {
                ioevent.POLLOUT = true;
                eventset.Add(this);
            }
        }

        public void ForbidSend()
        {
            lock (regist_locker)
            {
                ioevent.POLLOUT = false;
                eventset.Add(this);
            }
        }

        public void Close()
        {
            lock (regist_locker)
            {
                ioevent.POLLCLOSE = true;
                eventset.Add(this);
            }
        }

        //for easy use 
        private class Task : Runnable
        {
            internal Task() : base(1) { }
            public override void run()
            {
                // Polls once, then resubmits the same instance so the loop continues on the
                // ThreadPool.
                PollIO.Poll(1000); //wait 1ms
                ThreadPool.AddTask(this);
            }
        }

        public static Runnable GetTask()
        {
            // Returns the one shared loop task; submitting it to the ThreadPool starts polling.
            return task;
        }
    }
}

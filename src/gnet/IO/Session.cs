/*
 * Per-connection state for the GNET IO layer: Session buffers incoming bytes and decodes protocols
 * from them, queues encoded outgoing protocols, and applies its State's timeout and type rules.
 * StreamIO is the socket side called by the poll loop: PollIn fills the session's input buffer and
 * calls OnRecv, PollOut calls OnSend to move queued data into the output buffer and sends it, and
 * on failure either one marks the session closing, which PollClose turns into a close request.
 * OnRecv hands each decoded protocol to Task.Dispatch, which runs it on the shared ThreadPool or
 * on the session's own serial task thread, depending on the manager's priority for its type.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using GNET.Common;
using GNET.Common.Security;
using UnityEngine;

namespace GNET.IO
{
    /// <summary>
    /// Session implements NetSession
    /// </summary>
    public sealed class Session : NetSession
    {
        /// <summary>
        /// Guards the outgoing queue os and the state reference across Send, OnSend and
        /// ChangeState.
        /// </summary>
        private object ilock = new object();
        internal Manager manager;
        private State state;
        /// <summary>
        /// Accumulates received bytes until Protocol.Decode can take whole protocols from its
        /// front.
        /// </summary>
        private Stream ism; /*checked input stream*/
        /// <summary>
        /// Encoded protocols waiting to be moved into the output buffer, oldest first.
        /// </summary>
        private LinkedList<OctetsStream> os;
        private WatchDog timer;
        private long timestamp;
        /// <summary>
        /// Serial task queue: new tasks go to the front and the worker takes from the back, so
        /// tasks run in arrival order.
        /// </summary>
        private LinkedList<Runnable> private_tasks;

        /// <summary>
        /// This constructor leaves ism, os and private_tasks unset; Clone creates them, with fresh
        /// buffers sized like this session's.
        /// </summary>
        public Session(Manager m)
        {
            manager = m;
            state = manager.GetInitState();
            timer = new WatchDog();
        }

        private Session(int isize, int osize, int ssize, Security ise, Security ose)
            : base(isize, osize, ssize, ise, ose)
        {
        }


        /// <summary>
        /// Shared by all sessions: set by Send and cleared by Task.run after a protocol is
        /// processed.
        /// </summary>
        internal static bool need_wakeup = false;

        public void AddTask(Runnable r)
        {
            lock (private_tasks)
            {
                // An empty list means no worker is running, so the first task starts a thread that
                // runs the oldest task outside the lock, removes it, and exits once the list is
                // empty. Because a task stays in the list while it runs, a task added meanwhile
                // only joins the queue and the same thread picks it up.
                if (private_tasks.Count == 0)
                {
                    private_tasks.AddFirst(r);
                    new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                            {
                                while (true)
                                {
                                    Runnable next;
                                    lock (private_tasks)
                                        next = private_tasks.Last.Value;
                                    next.run();
                                    lock (private_tasks)
                                    {
                                        private_tasks.RemoveLast();
                                        if (private_tasks.Count == 0)
                                            break;
                                    }
                                }
                            })).Start();
                }
                else
                { //正在执行中
                    private_tasks.AddFirst(r);
                }
            }
        }

        /// <summary>
        /// Clone Method
        /// </summary>
        public override object Clone()
        {
            try
            {
                // Copies the buffer capacities and security objects, copies the State's type set
                // and shares the manager; on any exception the message is printed and null
                // returned.
                Session session = new Session(ibuffer.capacity(), obuffer.capacity(), isecbuf.capacity(), isec, osec);
                session.state = new State(state);
                session.ism = new Stream(session);
                session.os = new LinkedList<OctetsStream>();
                session.private_tasks = new LinkedList<Runnable>();
                session.timer = new WatchDog();
                session.manager = manager;
                return session;
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
            return null;
        }

        public override String Identification()
        {
            return manager.Identification();
        }

        public override IPEndPoint OnCheckAddress(IPEndPoint sa)
        {
            return manager.OnCheckAddress(sa);
        }

        internal override void OnOpen()
        {
            timer.Reset();
            manager.AddSession(this);
        }

        internal override void OnClose()
        {
            manager.DelSession(this);
        }

        public override void OnAbort()
        {
            manager.AbortSession(this);
        }

        public long getTimestamp()
        {
            return timestamp;
        }

        internal override void OnRecv()

        {
            // Receiving data refreshes the timestamp and resets the watchdog that OnSend compares
            // with the State's timeout.
            timestamp = WatchDog.GetTime();
            timer.Reset();
            Octets o = Input();
            // Received bytes are appended to the end of ism, then the input buffer is cleared for
            // the next receive.
            ism.insert(ism.size(), o);
            o.clear();
            try
            {
                // Decodes as many whole protocols as are buffered; a partial one stays in ism
                // until a later receive completes it.
                while (true)
                {
                    Protocol protocol = Protocol.Decode(ism);
                    if (protocol == null)
                        break;
                    Task.Dispatch(manager, this, protocol);
                }
            }
            catch (ProtocolException)
            {
                // A protocol whose body failed to unmarshal closes the session.
                Close(); /* decode error */
            }
        }

        internal override void OnSend()
        {
            // TimePolicy fails once the watchdog's elapsed time reaches the State's timeout, which
            // closes the session. Otherwise queued streams move into the output buffer in order
            // until Output refuses one, which stays at the head for the next call; the watchdog is
            // reset whenever the queue was not empty.
            if (!state.TimePolicy(timer.Elapse()))
                Close();
            else
            {
                lock (ilock)
                {
                    if (os.Count != 0)
                    {
                        do
                        {
                            OctetsStream _os = os.First.Value;
                            if (!Output(_os))
                                break;
                            os.RemoveFirst();
                        } while (os.Count != 0);
                        timer.Reset();
                    }
                }
            }
        }

        internal override Boolean NoMoreData()
        {
            // True only when both the output buffer and the protocol queue are empty; StreamIO
            // uses it to stop polling for write readiness.
            return (obuffer.size() == 0 && os.Count == 0);
        }

        internal Boolean Send(Protocol protocol)
        {
            lock (ilock)
            {
                // Only the change from an empty queue calls PermitSend, which puts the socket into
                // the write set; PollOut keeps it there until NoMoreData.
                Boolean empty = (os.Count == 0);
                OctetsStream _os = new OctetsStream();
                protocol.Encode(_os);
                // A protocol whose encoded size fails SizePolicy is dropped and false is returned.
                if (protocol.SizePolicy(_os.size()))
                {
                    os.AddLast(_os);
                    if (empty)
                    {
                        empty = false;
                        assoc_io.PermitSend();
                    }
                    need_wakeup = true;
                    return true;
                }
            }
            return false;
        }

        public Boolean StatePolicy(int type)
        {
            return state.TypePolicy(type);
        }

        public void ChangeState(String name)
        {
            // Switches to the State registered under the name, shared rather than copied; an
            // unknown name yields null.
            lock (ilock)
                state = State.Get(name);
        }
    }

    /// <summary>
    /// Connection rules: a timeout and the set of allowed protocol types, with named instances
    /// imported into a static map.
    /// </summary>
    public sealed class State
    {
        private long timeout;
        private HashSet<int> set = new HashSet<int>();
        public State(long t)
        {
            timeout = t;
        }

        internal State(State _s)
        {
            try
            {
                // Copies the type set so a cloned session's State does not share it with the
                // original; a failure here ends the process.
                set = new HashSet<int>(_s.set);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.StackTrace);
                Console.WriteLine(e.Message);
                Environment.Exit(0);
            }
            timeout = _s.timeout;
        }

        private static Dictionary<String, State> map = null;
        public static void Import(Dictionary<String, State> m)
        {
            // Only the first import takes effect; later calls are ignored.
            if (map == null)
                map = m;
        }
        public void AddProtocolType(int type)
        {
            set.Add(type);
        }

        internal Boolean TypePolicy(int type)
        {
            return set.Contains(type);
        }

        internal Boolean TimePolicy(long t)
        {
            // A negative timeout disables the limit; otherwise the check fails once t reaches it,
            // so timeout 30000 with t 30000 returns false.
            return !(timeout >= 0 && t >= timeout);
        }

        public static State Get(String name)
        {
            State state;
            // Names are upper-cased before lookup, so only upper-case keys in the map can be
            // found.
            return map.TryGetValue(name.ToUpper(), out state) ? state : null;
        }
    }


    /// <summary>
    /// utils for session io
    /// </summary>
    public sealed class Stream : OctetsStream
    {
        /// <summary>
        /// The decode buffer a Session keeps for received bytes, tied back to that session.
        /// </summary>
        internal Session session;
        internal int checked_size;
        internal bool check_policy = true;

        internal Stream(Session s) { session = s; }
        internal Stream(Session s, int size) : base(size) { session = s; }
    }


    class StreamIO : NetIO
    {
        public StreamIO(Socket sc, NetSession s)
            : base(sc, s)
        {
            // Linking the session to this IO lets Session.Send call PermitSend on it.
            s.assoc_io = this;
            s.OnOpen(); //call at here! because at here,the passive io has bind addr
        }

        internal override void PollIn()
        {
            // Receive from io-channel
            // Fill ibuffer using channel.Receive
            // when something in ibuffer, call session.OnRecv
            try
            {
                // Receives at most the input buffer's capacity in one call; the socket is
                // non-blocking, as set by PollIO.
                int size = channel.Receive(session.ibuffer.array(), session.ibuffer.capacity(), SocketFlags.None);
                // A positive count resizes the buffer to the bytes read and decodes them. A zero
                // count, which a stream socket returns when the peer has closed, or any exception
                // falls through to clear pending output and mark the session closing, which
                // PollClose then turns into Close.
                if (size > 0)
                {
                    Debug.Log("StreamIO recv:" + size);
                    session.ibuffer.resize(size);

                    session.OnRecv();
                    return;
                }
            }
            catch (Exception e) { Debug.LogError("PollIn Error:" + e.Message); }
            session.obuffer.clear();
            session.closing = true;
        }

        internal override void PollOut()
        {

            try
            {
                // OnSend first moves queued protocols into the output buffer, or closes on
                // timeout; then as much as the socket accepts is sent and erased from the front.
                session.OnSend();
                int size = channel.Send(session.obuffer.array(), session.obuffer.size(), SocketFlags.None);
                if (size > 0)
                {
                    session.obuffer.erase(0, size);
                    // Once nothing is left to send, the socket leaves the write set until the next
                    // Send calls PermitSend.
                    if (session.NoMoreData()) ForbidSend();
                    return;
                }
            }
            catch (Exception e) { Debug.LogError("PollOut Error:" + e.Message); }
            session.obuffer.clear();
            session.closing = true;
        }

        internal override void PollClose()
        {
            // Close only requests POLLCLOSE; the socket is shut down at the next poll's
            // UpdateEvent.
            if (session.closing)
            {
                Debug.Log("StreamIO PollClose");
                Close();
            }
        }
    }

    /// <summary>
    /// Protocol Task implements Runnable
    /// </summary>
    public sealed class Task : Runnable
    {
        Manager manager;
        Session session;
        Protocol protocol;
        long time_start;
        private Task(int priority, Manager _manager, Session _session, Protocol _protocol)
            : base(priority)
        {
            manager = _manager;
            session = _session;
            protocol = _protocol;
            time_start = WatchDog.GetTime();
        }

        public override void run()
        {
            try
            {

                // Records how long the task waited between Dispatch and running.
                protocol.time_wait = WatchDog.GetTime() - time_start;
                protocol.Process(manager, session);
                if (Session.need_wakeup)
                {
                    Session.need_wakeup = false;
                }
            }
            catch (ProtocolException e)
            {
                Console.WriteLine(e.StackTrace);
                Console.WriteLine(e.Message);
                // A ProtocolException raised while processing closes the session through the
                // manager.
                manager.Close(session);
            }
        }

        internal static void Dispatch(Manager manager, Session session, Protocol protocol)
        {
            // Priority comes from the manager per protocol type: above zero the task goes to the
            // shared ThreadPool, zero or below it runs on the session's own serial thread, which
            // keeps those protocols in arrival order for that session.
            int priority = manager.PriorPolicy(protocol.type);
            Task task = new Task(priority, manager, session, protocol);
            if (priority > 0)
                ThreadPool.AddTask(task);
            else
                session.AddTask(task);
        }
    }
}

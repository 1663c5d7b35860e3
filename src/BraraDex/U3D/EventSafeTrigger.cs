/*
 * A Unity component that accepts callbacks from any thread and runs them later, inside its own
 * Update, on Unity's main thread. Only one instance is used. It is found or created on a
 * GameObject named "EventSafeTrigger" and kept alive across scene loads. Producers call Action,
 * which adds a model to the queue under a lock. Update swaps the queue for an empty one under the
 * same lock and then runs the taken items outside the lock, logging any exception.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Net.Sockets;
using System.Net;
using System.Reflection;

namespace BraraDex.U3D
{
    internal  class EventSafeTrigger : MonoBehaviour
    {
        #region Private Field

        private INetLogger netLogger;
        private string publisherFullName;
        private static EventSafeTrigger _instance;
        /// <summary>
        /// Holds the batch taken by the current Update call. Only Update reads or writes it.
        /// </summary>
        private Queue<NetDelegateModel> cacheActions;
        private Queue<NetDelegateModel> events = new Queue<NetDelegateModel>();
        private object lockEvents = new object();
        
        #endregion

        #region  Action cache

        /// <summary>
        /// Pairs one queued callback with its arguments. Each constructor sets either the
        /// no-argument delegate or the endpoint-and-bytes delegate together with its two values.
        /// </summary>
        private class NetDelegateModel
        {
            public NetDelegateModel(NetDelegate action)
            {
                NetEvent = action;
            }


            public NetDelegateModel(NetDelegate<IPEndPoint, byte[]> action, IPEndPoint ipAndPoint, byte[] msg)
            {
                this.NetEvent2Parms = action;
                this.Parm1 = ipAndPoint;
                this.Parm2 = msg;
            }



            public NetDelegate NetEvent
            {
                get;
                private set;
            }

            public NetDelegate<IPEndPoint,byte[]> NetEvent2Parms
            {
                get;
                private set;
            }

            public IPEndPoint Parm1
            {
                get;
                private set;
            }

            public byte[] Parm2
            {
                get;
                private set;
            }


            public MethodInfo GetMethodInfo()
            {
                MethodInfo method = null;
                if (NetEvent != null)
                    method = NetEvent.Method;
                else if (NetEvent2Parms != null)
                    method = NetEvent2Parms.Method;
                return method;
            }


            /// <summary>
            /// Checks the no-argument delegate first. If neither delegate is set, the call does
            /// nothing.
            /// </summary>
            public void DoAction()
            {
                if (NetEvent != null)
                {
                    NetEvent();
                }
                else if (NetEvent2Parms != null)
                {
                    NetEvent2Parms(Parm1, Parm2);
                }
            }

        }

        #endregion


        #region Mono Life


        void Awake()
        {
            // Replaces the queue and lock set by the field initialisers. AddComponent runs Awake
            // at once, so this happens before Initialise stores the logger.
            events = new Queue<NetDelegateModel>();
            lockEvents = new object();
            DontDestroyOnLoad(this);
        }


        public static EventSafeTrigger Initialise(INetLogger netLogger,string publisherTypeFullName)
        {
            // Only the first call sets the logger and publisher name. Later calls return the
            // existing instance and ignore their arguments.
            if(_instance==null)
            {
                GameObject go = GameObject.Find("EventSafeTrigger");

                if (go == null)
                {
                    go = new GameObject("EventSafeTrigger");
                    _instance = go.AddComponent<EventSafeTrigger>();
                }
                else
                {
                    // Reuses an object with that name that already exists in the scene instead of
                    // creating a second one.
                    _instance = go.GetComponent<EventSafeTrigger>();
                }

                _instance.netLogger = netLogger;
                _instance.publisherFullName = publisherTypeFullName;

            }

            return _instance;
        }

        public INetLogger NetLogger
        {
            set { netLogger = value; }
        }

        public string PublisherFullName
        {
            get { return publisherFullName; }
            set { publisherFullName = value; }
        }



        void Update()
        {
            lock (lockEvents)
            {

                // Swapping in a new queue keeps the lock short. A callback that calls Action while
                // it runs adds to the new queue, so it runs in the next frame instead of extending
                // this loop.
                cacheActions = events;
                events = new Queue<NetDelegateModel>();

            }

            while (cacheActions.Count > 0)
            {
                NetDelegateModel model = cacheActions.Dequeue();

                try
                {
                    model.DoAction();
                }
                catch (Exception e)
                {
                    // The exception text fills the second placeholder, so the log shows the
                    // handler's method and then the full exception.
                    netLogger.Log(e, string.Format("{0} On handle event error [{1}].", getMethodInfo(model.GetMethodInfo()),e.ToString()), ErrorLevel.Low);
                }
               
            }
        }



        #endregion

        #region Tool

        #region Get Methos  Info

        private string getMethodInfo(MethodInfo methodInfo)
        {
            return string.Format("{0}.{1}()", methodInfo.DeclaringType, methodInfo.Name);
        }

        #endregion



        #region 触发事件


        #region Normal

        public void Action(NetDelegate action)
        {
            // Null callbacks are dropped here, so every queued model carries a delegate.
            if (action == null) return;
            lock (lockEvents)
            {
                events.Enqueue(new NetDelegateModel(action));
            }
        }

        public void Action(NetDelegate<IPEndPoint, byte[]> action, IPEndPoint ipEndPoint, byte[] msg)
        {
            if (action == null) return;
            lock (lockEvents)
            {
                events.Enqueue(new NetDelegateModel(action, ipEndPoint, msg));
            }
        }


        #endregion

        #endregion



        #endregion
    }
}

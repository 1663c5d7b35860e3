/*
 * Calls every handler in a multicast delegate one at a time, so an exception in one handler does
 * not stop the ones after it. A failure is reduced to its innermost exception and logged at Low
 * level, together with the handler's type and method name and the caller's event path. There are
 * synchronous overloads for zero to four arguments; each casts every handler to the NetDelegate
 * type with the same number of parameters. Each Asyn overload wraps the matching synchronous
 * overload in a NetDelegate and starts it with BeginInvoke, then returns at once without waiting
 * for it or collecting its result.
 */
using System;
using System.Net.Sockets;
using System.Reflection;

namespace BraraDex.U3D
{
    internal class EventHelper
    {
        #region Tool

        #region Get Methos  Info

        /// <summary>
        /// Produces text such as "MyApp.Handlers.OnData()": the declaring type's full name, a dot,
        /// the method name and empty parentheses.
        /// </summary>
        public static string getMethodInfo(MethodInfo methodInfo)
        {
            return string.Format("{0}.{1}()", methodInfo.DeclaringType, methodInfo.Name);
        }

        #endregion

        #region SpringEventSafely

        /// <summary>
        /// 引发事件 事件有四个参数
        /// </summary>
        /// <param name="netLogger"></param>
        /// <param name="theEvent"></param>
        public static void SpringEventSafely<T1, T2, T3, T4>(INetLogger netLogger, string eventPath, Delegate theEvent, T1 gparam_0, T2 gparam_1, T3 gparam_2, T4 gparam_3)
        {

            // A null delegate means no handler is subscribed, and nothing happens.
            // GetInvocationList returns a snapshot, so handlers added or removed while this loop
            // runs do not affect the current pass.
            if (theEvent != null)
                foreach (Delegate del in theEvent.GetInvocationList())
                {
                    try
                    {
                        // If a handler's delegate type does not match these type arguments, the
                        // cast throws InvalidCastException inside the try. That handler is then
                        // logged and skipped, like any handler that throws.
                        NetDelegate<T1, T2, T3, T4> netDel = (NetDelegate<T1, T2, T3, T4>)del;
                        netDel(gparam_0, gparam_1, gparam_2, gparam_3);
                    }
                    catch (Exception e)
                    {
                        // Follows InnerException down to the root exception, so the log entry
                        // shows the first cause rather than the outer wrapper.
                        while (e.InnerException != null)
                            e = e.InnerException;
                        // The log call sits in the catch, so netLogger has to be non-null whenever
                        // a handler throws. A handler that succeeds never touches it.
                        netLogger.Log(e, string.Format("{0} On handle event error [{1}].", getMethodInfo(del.Method), eventPath), ErrorLevel.Low);


                    }
                }
        }

        /// <summary>
        /// 引发事件 事件没有参数
        /// </summary>
        /// <param name="netLogger"></param>
        /// <param name="theEvent"></param>
        public static void SpringEventSafely(INetLogger netLogger, string eventPath, Delegate theEvent)
        {

            // Same pattern as the other overloads, with no arguments: each handler is called as a
            // NetDelegate.
            if (theEvent != null)
                foreach (Delegate del in theEvent.GetInvocationList())
                {
                    try
                    {
                        NetDelegate netDel = (NetDelegate)del;
                        netDel();
                    }
                    catch (Exception e)
                    {
                        while (e.InnerException != null)
                            e = e.InnerException;
                        netLogger.Log(e, string.Format("{0} On handle event error [{1}].", getMethodInfo(del.Method), eventPath), ErrorLevel.Low);


                    }
                }
        }



        /// <summary>
        /// 引发事件 事件有一个参数
        /// </summary>
        /// <param name="netLogger"></param>
        /// <param name="theEvent"></param>
        public static void SpringEventSafely<T1>(INetLogger netLogger, string eventPath, Delegate theEvent, T1 gparam_0)
        {

            // One-argument version. The same gparam_0 value is passed to every handler in the
            // list.
            if (theEvent != null)
                foreach (Delegate del in theEvent.GetInvocationList())
                {
                    try
                    {
                        NetDelegate<T1> netDel = (NetDelegate<T1>)del;
                        netDel(gparam_0);
                    }
                    catch (Exception e)
                    {
                        while (e.InnerException != null)
                            e = e.InnerException;
                        netLogger.Log(e, string.Format("{0} On handle event error [{1}].", getMethodInfo(del.Method), eventPath), ErrorLevel.Low);
                    }
                }
        }

        /// <summary>
        /// 引发事件 事件有两个参数
        /// </summary>
        /// <param name="netLogger"></param>
        /// <param name="theEvent"></param>
        public static void SpringEventSafely<T1, T2>(INetLogger netLogger, string eventPath, Delegate theEvent, T1 gparam_0, T2 gparam_1)
        {

            // Two-argument version. Both values go to each handler in the order given.
            if (theEvent != null)
                foreach (Delegate del in theEvent.GetInvocationList())
                {
                    try
                    {
                        NetDelegate<T1, T2> netDel = (NetDelegate<T1, T2>)del;
                        netDel(gparam_0, gparam_1);
                    }
                    catch (Exception e)
                    {
                        while (e.InnerException != null)
                            e = e.InnerException;
                        netLogger.Log(e, string.Format("{0} On handle event error [{1}].", getMethodInfo(del.Method), eventPath), ErrorLevel.Low);
                    }
                }
        }
        /// <summary>
        /// 触发事件安全 事件有三个参数
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <param name="netLogger"></param>
        /// <param name="eventPath"></param>
        /// <param name="theEvent"></param>
        /// <param name="gparam_0"></param>
        /// <param name="gparam_1"></param>
        /// <param name="gparam_2"></param>
        public static void SpringEventSafely<T1, T2, T3>(INetLogger netLogger, string eventPath, Delegate theEvent, T1 gparam_0, T2 gparam_1, T3 gparam_2)
        {

            // Three-argument version. Handlers run in subscription order, each one inside its own
            // try.
            if (theEvent != null)
                foreach (Delegate del in theEvent.GetInvocationList())
                {
                    try
                    {
                        NetDelegate<T1, T2, T3> netDel = (NetDelegate<T1, T2, T3>)del;
                        netDel(gparam_0, gparam_1, gparam_2);
                    }
                    catch (Exception e)
                    {
                        while (e.InnerException != null)
                            e = e.InnerException;
                        netLogger.Log(e, string.Format("{0} On handle event error [{1}].", getMethodInfo(del.Method), eventPath), ErrorLevel.Low);
                    }
                }
        }

        #endregion

        #region SpringEventSafelyAsyn

        /// <summary>
        /// The synchronous overload runs on a thread-pool thread, so handlers do not run on the
        /// caller's thread. Exceptions are still caught and logged per handler inside that
        /// overload.
        /// </summary>
        public static void SpringEventSafelyAsyn(INetLogger netLogger, string eventPath, Delegate theEvent)
        {
            if (theEvent != null)
            {
                // Binds the zero-argument SpringEventSafely overload as a three-parameter
                // delegate, so BeginInvoke can pass the logger, path and event through to it.
                NetDelegate<INetLogger, string, Delegate> del = new NetDelegate<INetLogger, string, Delegate>(SpringEventSafely);

                // The last two arguments are the async callback and the state object; both are
                // null because nothing waits for the result.
                del.BeginInvoke(netLogger, eventPath, theEvent, null, null);

            }

        }

        public static void SpringEventSafelyAsyn<T1>(INetLogger netLogger, string eventPath, Delegate theEvent, T1 gparam_0)
        {
            // Checking for null before BeginInvoke means no thread-pool work is queued when there
            // are no subscribers.
            if (theEvent != null)
            {
                NetDelegate<INetLogger, string, Delegate, T1> del = new NetDelegate<INetLogger, string, Delegate, T1>(SpringEventSafely<T1>);
                // gparam_0 is captured when BeginInvoke is called. If it is a reference type, any
                // change the caller makes to it afterwards can still be seen by the handlers.
                del.BeginInvoke(netLogger, eventPath, theEvent, gparam_0, null, null);

            }
        }

        public static void SpringEventSafelyAsyn<T1, T2>(INetLogger netLogger, string eventPath, Delegate theEvent, T1 gparam_0, T2 gparam_1)
        {
            if (theEvent != null)
            {
                // Binds SpringEventSafely<T1, T2> explicitly, so its arity matches the
                // five-parameter delegate.
                NetDelegate<INetLogger, string, Delegate, T1, T2> del = new NetDelegate<INetLogger, string, Delegate, T1, T2>(SpringEventSafely<T1, T2>);
                del.BeginInvoke(netLogger, eventPath, theEvent, gparam_0, gparam_1, null, null);
            }
        }

        public static void SpringEventSafelyAsyn<T1, T2, T3>(INetLogger netLogger, string eventPath, Delegate theEvent, T1 gparam_0, T2 gparam_1, T3 gparam_2)
        {
            if (theEvent != null)
            {
                // Three event arguments plus logger, path and event make a six-parameter delegate.
                NetDelegate<INetLogger, string, Delegate, T1, T2, T3> del = new NetDelegate<INetLogger, string, Delegate, T1, T2, T3>(SpringEventSafely<T1, T2, T3>);
                del.BeginInvoke(netLogger, eventPath, theEvent, gparam_0, gparam_1, gparam_2, null, null);
            }
        }
        public static void SpringEventSafelyAsyn<T1, T2, T3, T4>(INetLogger netLogger, string eventPath, Delegate theEvent, T1 gparam_0, T2 gparam_1, T3 gparam_2, T4 gparam_3)
        {
            if (theEvent != null)
            {
                // The largest case: seven delegate parameters, which forward to the four-argument
                // synchronous overload.
                NetDelegate<INetLogger, string, Delegate, T1, T2, T3,T4> del = new NetDelegate<INetLogger, string, Delegate, T1, T2, T3,T4>(SpringEventSafely<T1, T2, T3,T4>);
                del.BeginInvoke(netLogger, eventPath, theEvent, gparam_0, gparam_1, gparam_2, gparam_3, null, null);
            }
        }



        #endregion

        #endregion

       
    }

    
}

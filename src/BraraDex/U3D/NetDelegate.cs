/*
 * Void delegate shapes for the engine's events: INetworkEngine raises EngineDisposed with itself
 * and MessageReceived with the sender's endpoint and the message bytes, and IPassiveEngine raises
 * ConnectionInterrupted with no arguments.
 */
namespace BraraDex.U3D
{
    /// <summary>
    /// The engine's event and callback types, with no to seven arguments.
    /// </summary>
    public delegate void NetDelegate();
    public delegate void NetDelegate<T1>(T1 arg1);
    public delegate void NetDelegate<T1, T2>(T1 arg1, T2 arg2);
    public delegate void NetDelegate<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);
    public delegate void NetDelegate<T1, T2, T3, T4>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);
    public delegate void NetDelegate<T1, T2, T3, T4, T5>(T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5);
    public delegate void NetDelegate<T1, T2, T3, T4, T5, T6>(T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5, T6 arg6);
    public delegate void NetDelegate<T1, T2, T3, T4, T5, T6, T7>(T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5, T6 arg6, T7 arg7);
}

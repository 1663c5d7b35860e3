/*
 * Keeps the game's single TCP connection to the server and the queue of protocols that wait while
 * it reconnects. Net builds the stream engine in Connect, decodes each received message into a
 * GNET protocol and processes it on the main manager's session, and encodes outgoing protocols in
 * SendProtocol. When a send finds the link down and reconnection allowed, the protocol goes into
 * ProtocolPool and Reconnect reopens the socket and sends a RequestReconnection. ReconnectSuccess
 * then lifts the pause so the pool's per-update flush drains its queues. Reset returns both
 * objects to the paused, non-reconnecting state.
 */
using System.Collections.Generic;
using System.Net;
using GNET.Common;
using GNET.IO;
using gnet;
using MANAGER;
using BraraDex.U3D;
using UnityEngine;

public class Net
{
    private ITcpPassiveEngine tcp;
    private ProtocolPool protocolPool;
    /// <summary>
    /// Created lazily on first access without a lock; the private constructor makes Instance the
    /// only way to get a Net.
    /// </summary>
    private static Net _instance;
    private Net()
    {
        // The pool keeps a back-reference so it can read IsConnected and IsReconnect and resend
        // through SendProtocol.
        protocolPool = new ProtocolPool(this);
    }

    /// <summary>
    /// Set to true by Close whenever an engine exists, including the Close at the start of every
    /// Connect; no member of Net sets it back to false.
    /// </summary>
    public bool ActiveCloseSocket { get; private set; }
    public static Net Instance
    {
        get
        {
            if (_instance == null)
                _instance = new Net();
            return _instance;
        }
    }

    public bool IsReconnect { get; private set; }

    /// <summary>
    /// 是否可以重连
    /// </summary>
    public bool CanReconnect { get; set; }

    /// <summary>
    /// 服务器连接状态
    /// </summary>
    public bool IsConnected
    {
        get
        {
            // False until Connect has created an engine.
            bool state = false;
            if (tcp != null)
            {
                state = tcp.Connected;
            }
            return state;
        }
    }
    public bool Connect()
    {
        bool state = false;
        // Any previous engine's connection is closed, and the shared stream helper is reset,
        // before a new engine is built with that helper.
        Close();
        StreamContractHelper.Instance.Reset();
        tcp = NetEngineFactory.CreateStreamTcpPassivEngine(Utils.host, Utils.port, StreamContractHelper.Instance);
        // The engine does not reconnect by itself; reconnection goes through Reconnect instead.
        tcp.AutoReconnect = false;
        tcp.MessageReceived += tcp_MessageReceived;
        tcp.ConnectionInterrupted += tcp_ConnectionInterrupted;
        tcp.EngineDisposed += tcp_EngineDisposed;
        tcp.LogFilePath = Application.persistentDataPath + "/NetError.txt";
        try
        {
            // Initialize is where connecting can fail; state becomes true only if it returns
            // without throwing.
            tcp.Initialize();
            state = true;
            Debug.Log("Tcp connect state:" + tcp.Connected + "_" + tcp.ServerIPEndPoint.LocalIPAddress + ":" + tcp.ServerIPEndPoint.Port);
        }
        catch (System.Exception e)
        {
            // On failure the loading screen is hidden, the game is shut down, an error text from
            // ServerCodeDB is shown, and false is returned.
            Debug.LogError(e.ToString());
            MainStart.Loading(false);
            MainStart.Shutdown();
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(99));
        }
        return state;
    }

    private void tcp_EngineDisposed(INetworkEngine obj)
    {
        Debug.Log("Tcp is disposed!");
    }

    private void tcp_ConnectionInterrupted()
    {
        Debug.Log("Tcp is closed!");
    }

    private void tcp_MessageReceived(IPEndPoint ipAndPoint, byte[] bytes)
    {
        // Strips the stream framing from the received bytes, then decodes one protocol; a null
        // result, from empty or incomplete data, is ignored.
        Octets os = StreamContractHelper.Instance.DecodeWholeProtocol(bytes);
        GNET.IO.Protocol p = GNET.IO.Protocol.Decode(new OctetsStream(os));
        if (p != null)
        {
            p.Process(MainStart.manager, MainStart.manager.getSession());
        }
    }

    public void SendProtocol(GNET.IO.Protocol protocol, bool force = false)
    {
        // Unforced sends pass a reconnect gate: with the link down and CanReconnect set, the pool
        // is paused, the protocol queued at Normal level and a reconnect started; while
        // IsReconnect is true the protocol is only queued. Forced sends, such as the
        // RequestReconnection, skip the gate.
        if (!force)
        {
            if (!IsConnected && CanReconnect)
            {
                protocolPool.PauseSend = true;
                protocolPool.PullProtocol(protocol);
                Reconnect();
                return;
            }
            if (IsReconnect)
            {
                protocolPool.PullProtocol(protocol);
                return;
            }
        }
        // Reached when connected, when forced, or when disconnected without CanReconnect; in the
        // last case nothing is sent or queued.
        if (IsConnected)
        {
            OctetsStream os = new OctetsStream();
            protocol.Encode(os);
            byte[] sendData = StreamContractHelper.Instance.EncodeProtocol(os);
            tcp.PostMessageToServer(sendData);
        }
    }

    public void Close()
    {
        if (tcp != null)
        {
            ActiveCloseSocket = true;
            tcp.CloseConnection();
        }
    }

    public void Reconnect()
    {
        Debug.Log("Tcp is reconnect!");
        // The loading screen is not shown while a race is running.
        if (!GameMatch.isRacing)
        {
            MainStart.Loading(true);
        }
        // Set before Connect so that sends made during the reconnect are queued. A failed Connect
        // shuts the game down: Reset clears it and turns reconnecting off, until a login or the
        // race's retry (GameMatch.ReConnect) turns it on again.
        IsReconnect = true;
        if (Connect())
        {
            RequestReconnection r = new RequestReconnection();
            r.uuid = Utils.uuid;
            r.version = GameStart.version;
            // The platform code follows the running player; any platform other than iPhone or
            // Android is reported as unknow.
            switch (Application.platform)
            {
                case RuntimePlatform.IPhonePlayer:
                    r.platform = (int)MANAGER.DeviceType.iphone;
                    break;
                case RuntimePlatform.Android:
                    r.platform = (int)MANAGER.DeviceType.android;
                    break;
                default:
                    r.platform = (int)MANAGER.DeviceType.unknow;
                    break;
            }
            // Credentials follow the login type stored in Utils: Normal sends user name and
            // password, any other value is sent as a Facebook login with the stored id and token.
            if (Utils.GetLoginType() == LoginType.Normal.ToString())
            {
                r.logintype = (int)LoginType.Normal;
                r.username = LoginHelper.Instance.UserName;
                r.password = LoginHelper.Instance.Password;
            }
            else
            {
                r.logintype = (int)LoginType.FaceBook;
                r.fbid = Utils.GetFBAccount();
                r.token = Utils.GetFBToken();
            }
            // Forced, because IsReconnect is already true and an unforced send would only be
            // queued.
            SendProtocol(r, true);
        }
        else
        {
            Debug.Log("Reconnect error!");
        }

    }

    public void ReconnectSuccess()
    {
        // Clearing IsReconnect and unpausing the pool lets the next Update_Protocol send every
        // queued protocol.
        IsReconnect = false;
        protocolPool.PauseSend = false;
        MainStart.Loading(false);
        Debug.Log("Reconnect success");
    }

    /// <summary>
    /// 重置网络状态
    /// 一般用于切换账号使用，
    /// 重置后回到初始状态
    /// 使用时重新连接
    /// </summary>
    public void Reset()
    {
        // Pausing and clearing the pool drops every queued protocol, and clearing CanReconnect
        // means later unforced sends on a dead link neither queue nor reconnect until CanReconnect
        // is set again.
        IsReconnect = false;
        protocolPool.PauseSend = true;
        protocolPool.ClearAllProtocol();
        CanReconnect = false;
    }
}

/// <summary>
/// Holds protocols deferred by Net in two FIFO queues and flushes them on game updates while
/// sending is not paused.
/// </summary>
public class ProtocolPool
{
    Net net;
    public ProtocolPool(Net net)
    {
        this.net = net;
        // Subscribing here makes Update_Protocol run on every GameHelper update from construction
        // on.
        GameHelper.Instance.UpdateEvent += Update_Protocol;
    }

    /// <summary>
    /// Starts paused, so anything queued before the first ReconnectSuccess waits.
    /// </summary>
    private bool _pauseSend = true;
    public bool PauseSend
    {
        get { return _pauseSend; }
        set { _pauseSend = value; }
    }

    Queue<GNET.IO.Protocol> queueProtocol = new Queue<GNET.IO.Protocol>();
    /// <summary>
    /// The Hight queue is always drained before the Normal one; Net itself only queues at Normal
    /// level.
    /// </summary>
    Queue<GNET.IO.Protocol> hightProtocol = new Queue<GNET.IO.Protocol>();

    void Update_Protocol()
    {
        if (!PauseSend)
        {
            // Each loop stops as soon as the link is down or a reconnect begins, leaving the rest
            // queued in order. The resend is unforced, but under this same condition SendProtocol
            // sends at once instead of queueing again.
            while (hightProtocol.Count > 0)
            {
                if (net.IsConnected && !net.IsReconnect)
                {
                    net.SendProtocol(hightProtocol.Dequeue());
                }
                else
                    break;
            }

            while (queueProtocol.Count > 0)
            {
                if (net.IsConnected && !net.IsReconnect)
                {
                    net.SendProtocol(queueProtocol.Dequeue());
                }
                else
                    break;
            }
        }
    }

    public void PullProtocol(GNET.IO.Protocol protocol, ProtocolLevel level = ProtocolLevel.Normal)
    {
        // A level other than Normal or Hight matches no case, so the protocol is dropped without
        // being queued.
        switch (level)
        {
            case ProtocolLevel.Normal:
                queueProtocol.Enqueue(protocol);
                break;
            case ProtocolLevel.Hight:
                hightProtocol.Enqueue(protocol);
                break;
        }
    }

    public void ClearAllProtocol()
    {
        queueProtocol.Clear();
        hightProtocol.Clear();
    }
}

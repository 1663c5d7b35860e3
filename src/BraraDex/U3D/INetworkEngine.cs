using System.Net;

namespace BraraDex.U3D
{
    public enum ProtocolType
    {
        TCP
    }

    public enum ContractFormatStyle
    {
        Stream
    }

    public enum ActionTypeOnChannelIsBusy
    {
        Continue,
        Discard
    }

    /// <summary>
    /// A network engine: connects, delivers whole messages and reports its end.
    /// </summary>
    public interface INetworkEngine
    {
        event NetDelegate<INetworkEngine> EngineDisposed;
        event NetDelegate<IPEndPoint, byte[]> MessageReceived;

        bool Connected { get; }
        string LogFilePath { set; }

        void Initialize();
    }

    /// <summary>
    /// An engine that connects out to a server.
    /// </summary>
    public interface IPassiveEngine : INetworkEngine
    {
        event NetDelegate ConnectionInterrupted;

        bool AutoReconnect { get; set; }

        void PostMessageToServer(byte[] msg);
        void CloseConnection();
    }

    public interface ITcpPassiveEngine : IPassiveEngine
    {
        BCTcpClient ServerIPEndPoint { get; set; }
    }

    /// <summary>
    /// Splits a stream into messages: a fixed-length header that gives the body's length.
    /// </summary>
    public interface IStreamContractHelper
    {
        int MessageHeaderLength { get; }

        int ParseMessageBodyLength(byte[] head);
    }
}

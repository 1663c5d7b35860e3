/*
 * Builds a passive stream TCP engine that connects to the given server address and port, using the
 * supplied contract helper.
 */
using BraraDex.U3D.Tcp;

namespace BraraDex.U3D
{
    public static class NetEngineFactory
    {
        public static ITcpPassiveEngine CreateStreamTcpPassivEngine(string serverIP, int serverPort, IStreamContractHelper helper)
        {
            return new PassiveStreamTcpEngine(new BCTcpClient(serverIP, serverPort), helper);
        }
    }
}

// Stands in for the Photon client (ExitGames.Client.Photon). There is no Photon server here: every Connect fails, reported on Service.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    public enum ConnectionProtocol : byte { Udp, Tcp }
    public enum DebugLevel : byte { OFF, ERROR }
    public enum StatusCode { Connect = 1024, Disconnect = 1025 }

    public class OperationResponse
    {
        public byte OperationCode;
    }

    public class EventData { }

    public interface IPhotonPeerListener
    {
        void DebugReturn(DebugLevel level, string message);
        void OnOperationResponse(OperationResponse operationResponse);
        void OnStatusChanged(StatusCode statusCode);
        void OnEvent(EventData eventData);
    }

    public class PhotonPeer
    {
        readonly IPhotonPeerListener listener;
        bool failing;

        public PhotonPeer(IPhotonPeerListener listener, ConnectionProtocol protocol) { this.listener = listener; }

        /// <summary>Starts an attempt unless one is still to be reported; the attempt fails.</summary>
        public bool Connect(string serverAddress, string applicationName)
        {
            if (failing) return false;
            return failing = true;
        }

        /// <summary>Reports a failed attempt to the listener as a Disconnect.</summary>
        public void Service()
        {
            if (!failing) return;
            failing = false;
            listener.OnStatusChanged(StatusCode.Disconnect);
        }

        public bool OpCustom(byte customOpCode, Dictionary<byte, object> customOpParameters, bool sendReliable)
        {
            listener.DebugReturn(DebugLevel.ERROR, "OpCustom " + customOpCode + ": not connected");
            return false;
        }

        public void Disconnect() { }
    }
}

/*
 * Sends and receives messages over a TCP connection by binary-serializing the object straight onto
 * the client's network stream and reading one object graph back from it. One static formatter
 * serves both directions. Its binder resolves only types assignable to SentReceivedMessage, so
 * derived messages pass and any other type makes deserialization throw SerializationException.
 */
using System;
using System.Reflection;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace CYLADOR
{
    [Serializable]
    public class SentReceivedMessage
    {
        public void SendObjectOverTcpIp(TcpClient tcpClient)
        {
            NetworkStream tmpNetStream = tcpClient.GetStream();
            _binaryFormatter.Serialize(tmpNetStream, this);
        }

        public static SentReceivedMessage ReceiveObjectOverTcpIp(TcpClient tcpClient)
        {
            SentReceivedMessage returnVal = null;
            NetworkStream tmpNetStream = tcpClient.GetStream();
            object tmpObj = _binaryFormatter.Deserialize(tmpNetStream);

            returnVal = tmpObj as SentReceivedMessage;

            return returnVal;
        }

        protected static BinaryFormatter _binaryFormatter = new BinaryFormatter { Binder = new SentReceivedMessageBinder() };

        protected sealed class SentReceivedMessageBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Passing false makes an unresolvable name come back as null instead of throwing,
                // so it falls into the rejection below.
                Type tmpType = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName), false);
                if (tmpType == null || !typeof(SentReceivedMessage).IsAssignableFrom(tmpType))
                {
                    throw new SerializationException(string.Format("Type '{0}' is not allowed.", typeName));
                }
                return tmpType;
            }
        }
    }
}

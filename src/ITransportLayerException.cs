/*
 * Defines the exception type that the transport-layer contract names for failed open, read and
 * write calls.
 */
using System;

namespace Pridevex.ZWave.Communication
{
    public class ITransportLayerException : Exception
    {
        public ITransportLayerException()
            : base()
        {
        }

        public ITransportLayerException(string message, Exception innerException)
            : base(message,innerException)
        {
        }

        public ITransportLayerException(string message) : base(message)
        {
        }
    }
}

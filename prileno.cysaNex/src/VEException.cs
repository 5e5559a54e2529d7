/*
 * Gives the library its own exception type, whose message, inner-exception and serialization
 * constructors pass their arguments straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace prileno.cysaNex
{
    [Serializable()]
    public class VEException : Exception
    {
        protected VEException()
        {
        }

        public VEException(string message) : base(message)
        {
        }

        public VEException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected VEException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

    }
}

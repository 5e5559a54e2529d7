/*
 * Exception type derived from VEException, built from a message and an inner exception.
 */
using System;

namespace prileno.cysaNex
{
    [Serializable]
    public class VEItemNotFoundException : VEException
    {
        public VEItemNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

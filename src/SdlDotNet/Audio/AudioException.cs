/*
 * Exception type for SDL audio errors. It adds no members, and its parameterless constructor
 * chains to SdlException's, which takes its message from the most recent SDL error.
 */
using System;
using System.Runtime.Serialization;
using SdlDotNet.Core;


namespace SdlDotNet.Audio
{
    /// <summary>
    /// Represents any exceptions which occur in the media classes. 
    /// </summary>
    [Serializable]
    public class AudioException : SdlException
    {
        public AudioException()
        {
        }

        public AudioException(string message) :
            base(message)
        {
        }

        public AudioException(string message, Exception exception) :
            base(message, exception)
        {
        }

        protected AudioException(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }
    }
}

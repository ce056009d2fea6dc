using System;
using System.Runtime.Serialization;
using Tao.Sdl;

namespace SdlDotNet.Core
{
    /// <summary>
    /// This exception class represents any error returned
    /// by the Tao sdl.net bindings. 
    /// </summary>
    [Serializable]
    public class SdlException : Exception
    {
        public SdlException() :
            base(Generate().Message)
        {
        }

        public SdlException(string message) : 
            base(message)
        {
        }        

        public SdlException(string message, Exception exception) :
            base(message, exception)
        {
        }

        protected SdlException(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }

        /// <summary>
        /// Returns an instance of SDLException for the most    
        /// recent SDL error.
        /// </summary>
        /// <returns>An SDLException object</returns>
        public static SdlException Generate()
        {
            // Messages containing "Surface was lost" (case-sensitive) become SurfaceLostException
            // so callers can catch that case separately. Any other text gives a plain
            // SdlException.
            string error = Sdl.SDL_GetError();
            if (-1 == error.IndexOf("Surface was lost"))
            {
                return new SdlException(error);
            }
            else
            {
                return new SdlDotNet.Graphics.SurfaceLostException(error);
            }
        }

        /// <summary>
        /// Gets the most recent SDL error message.
        /// </summary>
        public static string GetError
        {
            // This reads SDL's error buffer on every call, so it returns whatever SDL recorded
            // last, not the message of this exception.
            get
            {
                return Sdl.SDL_GetError();
            }
        }
    }
}

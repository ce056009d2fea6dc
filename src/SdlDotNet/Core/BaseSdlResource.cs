using System;

namespace SdlDotNet.Core
{
    /// <summary>
    /// Base class for all SDL resources.  Resources are anything that occupy
    /// memory that must be manually managed.
    /// </summary>
    public abstract class BaseSdlResource : IDisposable
    {
        private bool disposed;
        /// <summary>
        /// Native pointer owned by this object; subclasses release it in CloseHandle.
        /// </summary>
        private IntPtr handle;

        /// <summary>
        /// Closes whatever handle to the memory this resource represents is
        /// open.
        /// </summary>
        protected abstract void CloseHandle();

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseSdlResource"/> class.
        /// </summary>
        /// <param name="handle">The resource handle</param>
        protected BaseSdlResource(IntPtr handle)
        {
            this.handle = handle;
        }

        /// <summary>
        /// Parameter-less constructor for usage in de-serialization.
        /// </summary>
        protected BaseSdlResource()
        {
        }

        /// <summary>
        /// Releases unmanaged resources
        /// </summary>
        ~BaseSdlResource()
        {
            // Finalizer path: CloseHandle still runs, so native memory is freed even if Dispose
            // was never called.
            Dispose(false);
        }

        /// <summary>
        /// The pointer to the SDL_Surface
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                return handle;
            }
            set
            {
                handle = value;
                // Prevents this object from being finalized, closing its handle, before the
                // assignment completes.
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Releases resources
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Together with the flag set below, this lets CloseHandle run at most once across
            // Dispose, Close and the finalizer.
            if (!disposed)
            {
                if (disposing)
                {
                    // No managed resources to dispose
                }

                CloseHandle();
            }

            disposed = true;
        }

        /// <summary>
        /// Releases all resources used by this <see cref="T:BaseSdlResource"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The handle is already closed, so the finalizer is no longer needed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes this <see cref="T:BaseSdlResource"/> instance.
        /// </summary>
        public void Close()
        {
            // Same as Dispose; safe to call more than once.
            Dispose();
        }
    }
}

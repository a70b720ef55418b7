// Stand-in for the Google Play Games plug-in's holder of a native platform configuration.
using System;
using System.Runtime.InteropServices;

namespace GooglePlayGames.Native.PInvoke
{
    /// <summary>
    /// Holds the pointer to a native configuration and frees it once, on Dispose.
    /// </summary>
    internal abstract class PlatformConfiguration : IDisposable
    {
        private readonly IntPtr selfPointer;
        private bool disposed;

        protected PlatformConfiguration(IntPtr selfPointer)
        {
            this.selfPointer = selfPointer;
        }

        protected HandleRef SelfPtr()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            return new HandleRef(this, selfPointer);
        }

        protected abstract void CallDispose(HandleRef selfPointer);

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            CallDispose(SelfPtr());
            disposed = true;
        }
    }
}

// Stand-in for the Google Play Games plug-in's holder of a native platform configuration.
using System;
using System.Runtime.InteropServices;

namespace GooglePlayGames.Native.PInvoke
{
    /// <summary>
    /// Holds the pointer to a native configuration; a subclass says how it is freed.
    /// </summary>
    internal abstract class PlatformConfiguration
    {
        private readonly IntPtr selfPointer;

        protected PlatformConfiguration(IntPtr selfPointer)
        {
            this.selfPointer = selfPointer;
        }

        protected HandleRef SelfPtr()
        {
            return new HandleRef(this, selfPointer);
        }

        protected abstract void CallDispose(HandleRef selfPointer);
    }
}

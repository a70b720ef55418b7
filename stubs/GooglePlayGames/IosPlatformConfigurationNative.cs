// Stand-in for the Google Play Games plug-in's native iOS configuration calls: managed objects behind GCHandles.
using System;
using System.Runtime.InteropServices;

namespace GooglePlayGames.Native.Cwrapper
{
    /// <summary>
    /// The native iOS configuration calls; the pointer is a GCHandle to a small object holding the client id.
    /// </summary>
    internal static class IosPlatformConfiguration
    {
        private class Configuration
        {
            public string ClientId;
        }

        internal static IntPtr IosPlatformConfiguration_Construct()
        {
            return GCHandle.ToIntPtr(GCHandle.Alloc(new Configuration()));
        }

        internal static void IosPlatformConfiguration_SetClientID(HandleRef self, string clientId)
        {
            ((Configuration)GCHandle.FromIntPtr(self.Handle).Target).ClientId = clientId;
        }

        internal static void IosPlatformConfiguration_Dispose(HandleRef self)
        {
            GCHandle.FromIntPtr(self.Handle).Free();
        }
    }
}

/*
 * Wraps a native iOS platform configuration handle: Create builds it from the native constructor,
 * SetClientId passes a client ID to it, and CallDispose releases it through the native dispose
 * call.
 */
using System.Runtime.InteropServices;
using GooglePlayGames.Native.Cwrapper;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.Native.PInvoke
{
    internal sealed class IosPlatformConfiguration : PlatformConfiguration
    {
        private IosPlatformConfiguration(System.IntPtr selfPointer) : base(selfPointer)
        {
        }

        internal void SetClientId(string clientId)
        {
            // The ID is checked with Misc.CheckNotNull before it crosses into native code.
            Misc.CheckNotNull(clientId);
            Cwrapper.IosPlatformConfiguration.IosPlatformConfiguration_SetClientID(SelfPtr(), clientId);
        }

        protected override void CallDispose(System.Runtime.InteropServices.HandleRef selfPointer)
        {
            Cwrapper.IosPlatformConfiguration.IosPlatformConfiguration_Dispose(selfPointer);
        }

        internal static IosPlatformConfiguration Create()
        {
            return new IosPlatformConfiguration(
                Cwrapper.IosPlatformConfiguration.IosPlatformConfiguration_Construct());
        }
    }
}

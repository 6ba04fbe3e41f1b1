/*
 * Declares three native entry points in the gpg library, each taking a HandleRef to a native
 * object; one of them returns a raw pointer.
 */
namespace GooglePlayGames.Native.Cwrapper
{
    using System;
    using System.Runtime.InteropServices;

    internal static class InternalHooks
    {
        [DllImport("gpg")]
        internal static extern void InternalHooks_ConfigureForUnityPlugin(HandleRef builder);

        [DllImport("gpg")]
        internal static extern IntPtr InternalHooks_GetApiClient(HandleRef services);

        [DllImport("gpg")]
        internal static extern void InternalHooks_EnableAppState(HandleRef config);
    }
}

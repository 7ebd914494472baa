/*
 * Declares a standalone COM interface with the same members and order as the ANSI variant, but
 * marshals its strings as UTF-16. Each call goes directly to the native object, and a failing
 * HRESULT surfaces as a COMException.
 */
namespace Interop.DNSSDK {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The distinct GUID lets QueryInterface return this Unicode variant separately. Member order
    /// fixes the vtable slots.
    /// </summary>
    [ComImport]
    [Guid("4E28F4B0-D705-11D2-AE48-00609720295E")]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComConversionLoss]
    public interface IDgnDictEditObsoleteW {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnRegister();

        /// <summary>
        /// The flag comes back as a 32-bit int written through the reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnabledGet(
            [In][Out] ref int pbValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnabledSet(
            [In] int bValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void HwndEditGet(
            [In][Out][ComAliasName("Interop.DNSSDK.wireHWND")] IntPtr phWnd);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CorrectionDialog(
            [In] uint dwReason);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowResultsBoxGet(
            [In][Out] ref int pbShow);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowResultsBoxSet(
            [In] int bShow);

        /// <summary>
        /// The edges are passed positionally in left, top, right, bottom order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResultsBoxPosSet(
            [In] int lLeft,
            [In] int lTop,
            [In] int lRight,
            [In] int lBottom);

        /// <summary>
        /// The path is passed as null-terminated UTF-16, with no code-page conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FindNewWords(
            [In][MarshalAs(UnmanagedType.LPWStr)] string pszFilename);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Playback(
            [In] uint dwStart,
            [In] uint dwLength);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void PlaybackStop();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void PlaybackAccel();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void PlaybackBrake();

        /// <summary>
        /// The result comes back as an IUnknown wrapped for managed use, or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LastResultsGet(
            [In][Out][MarshalAs(UnmanagedType.IUnknown)] ref object ppUnk);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void TranscribingGet(
            [In][Out] ref int pbTranscribing);

        /// <summary>
        /// The file name is also sent as UTF-16.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TranscribeFile(
            [In][MarshalAs(UnmanagedType.LPWStr)] string pszFile);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void TranscribeStop();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void HwndActivateGet(
            [In][Out][ComAliasName("Interop.DNSSDK.wireHWND")] IntPtr phWnd);
    }
}

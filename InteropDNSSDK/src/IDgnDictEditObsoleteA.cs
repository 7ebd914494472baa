/*
 * Declares a standalone COM interface with no base interface, taking strings as ANSI text. Its
 * members and their order match the first members IDgnDictEditObsolete4A declares after its base.
 * Calls go straight to the native object, and a failing HRESULT is thrown as a COMException.
 */
namespace Interop.DNSSDK {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The vtable order of the members below is part of the native contract, so none may be moved,
    /// inserted or dropped.
    /// </summary>
    [ComImport]
    [Guid("BBB2EEF0-F0EB-11D2-99EB-00105AC97946")]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComConversionLoss]
    public interface IDgnDictEditObsoleteA {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnRegister();

        /// <summary>
        /// The flag is a 32-bit int that the object writes through the reference.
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
        /// The box edges are passed positionally in left, top, right, bottom order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResultsBoxPosSet(
            [In] int lLeft,
            [In] int lTop,
            [In] int lRight,
            [In] int lBottom);

        /// <summary>
        /// The path is copied as null-terminated ANSI text in the system code page, so characters
        /// outside that page change on the way in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FindNewWords(
            [In][MarshalAs(UnmanagedType.LPStr)] string pszFilename);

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
        /// The result is an IUnknown wrapped for managed use, or null if the object writes none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LastResultsGet(
            [In][Out][MarshalAs(UnmanagedType.IUnknown)] ref object ppUnk);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void TranscribingGet(
            [In][Out] ref int pbTranscribing);

        /// <summary>
        /// ANSI marshalling applies here too, so use the W interface when the file path needs full
        /// Unicode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TranscribeFile(
            [In][MarshalAs(UnmanagedType.LPStr)] string pszFile);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void TranscribeStop();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void HwndActivateGet(
            [In][Out][ComAliasName("Interop.DNSSDK.wireHWND")] IntPtr phWnd);
    }
}

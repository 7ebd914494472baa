/*
 * Declares a COM interface for .NET callers that extends IDgnDictEditObsolete3A and takes its
 * file-name and mode strings as ANSI text. Its members read and set flags, control audio playback
 * and file transcription, save and load sessions, and fetch window handles and the last results
 * object. Each call goes straight to the native object through COM interop and has no managed
 * body. No member sets PreserveSig, so a failing HRESULT from the object is thrown as a
 * COMException rather than returned.
 */
namespace Interop.DNSSDK {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID is what QueryInterface matches, and the IUnknown layout ties each member to a
    /// vtable slot by declaration order. Reordering, adding or removing a member shifts every later
    /// slot and sends calls to the wrong native function. These slots follow the ones inherited
    /// from the base interface.
    /// </summary>
    [ComImport]
    [Guid("55A85A51-B642-11D4-A723-00105AC979CC")]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDgnDictEditObsolete4A : IDgnDictEditObsolete3A {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnRegister();

        /// <summary>
        /// Flags travel as 32-bit ints, not bool. The native side writes through the reference, so
        /// read the variable after the call returns.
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
        /// The four edges are passed positionally into one slot, so swapping arguments moves a
        /// different edge of the box without any error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResultsBoxPosSet(
            [In] int lLeft,
            [In] int lTop,
            [In] int lRight,
            [In] int lBottom);

        /// <summary>
        /// LPStr copies the managed string into a null-terminated ANSI buffer using the system code
        /// page. Characters that page cannot represent are altered before the native side sees the
        /// path.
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
        /// The returned IUnknown pointer is wrapped in a runtime callable wrapper, or comes back
        /// null if the object writes none. Cast it to the interface you need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LastResultsGet(
            [In][Out][MarshalAs(UnmanagedType.IUnknown)] ref object ppUnk);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void TranscribingGet(
            [In][Out] ref int pbTranscribing);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void TranscribeFile(
            [In][MarshalAs(UnmanagedType.LPStr)] string pszFile);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void TranscribeStop();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void HwndActivateGet(
            [In][Out][ComAliasName("Interop.DNSSDK.wireHWND")] IntPtr phWnd);

        /// <summary>
        /// Takes the same start and length as Playback plus a flags word. All three are unsigned
        /// 32-bit, so negative ints need an explicit cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PlaybackEx(
            [In] uint dwStart,
            [In] uint dwLength,
            [In] uint dwFlags);

        /// <summary>
        /// The object writes both values back, and they are also sent in because of [In][Out].
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ActiveTextRangeGet(
            [In][Out] ref uint pdwStart,
            [In][Out] ref uint pdwLength);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SessionSave(
            [In][MarshalAs(UnmanagedType.LPStr)] string pszFilename);

        /// <summary>
        /// The flags word is passed through unchanged; only the native object interprets it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SessionLoad(
            [In][MarshalAs(UnmanagedType.LPStr)] string pszFilename,
            [In] uint dwFlags);

        /// <summary>
        /// The reserved word in this call and the three skip and speed calls after it is passed
        /// through as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PlaybackSpeedUp(
            [In] uint dwReserved);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void PlaybackSlowDown(
            [In] uint dwReserved);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void PlaybackSkipAhead(
            [In] uint dwReserved);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void PlaybackSkipBack(
            [In] uint dwReserved);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RecognitionModeSet(
            [In][MarshalAs(UnmanagedType.LPStr)] string pszMode,
            [In] int bGlobal);
    }
}

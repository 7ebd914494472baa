/*
 * Declares the Unicode twin of the ANSI edit interface: it extends IDgnDictEditObsolete3W with the
 * same members in the same order, but marshals every string as UTF-16. Calls go directly to the
 * native object through COM interop with no managed body. Because PreserveSig is not set on any
 * member, a failing HRESULT surfaces as a COMException. Flags are plain 32-bit ints written
 * through references.
 */
namespace Interop.DNSSDK {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This GUID differs from the ANSI interface's, so QueryInterface can hand out either one.
    /// Member order fixes the vtable slots after the inherited ones, so keep it in step with the
    /// native declaration.
    /// </summary>
    [ComImport]
    [Guid("55A85A50-B642-11D4-A723-00105AC979CC")]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDgnDictEditObsolete4W : IDgnDictEditObsolete3W {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnRegister();

        /// <summary>
        /// The object writes the flag into the referenced int. Treat it as a 32-bit value rather
        /// than marshalling it as bool.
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
        /// The edges go into one slot in left, top, right, bottom order. A mix-up here compiles but
        /// places the box wrongly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResultsBoxPosSet(
            [In] int lLeft,
            [In] int lTop,
            [In] int lRight,
            [In] int lBottom);

        /// <summary>
        /// LPWStr passes a null-terminated UTF-16 copy of the string, so any path the managed
        /// string holds reaches the object without code-page loss.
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
        /// The interface pointer comes back wrapped for managed use, or null if the object writes
        /// none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LastResultsGet(
            [In][Out][MarshalAs(UnmanagedType.IUnknown)] ref object ppUnk);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void TranscribingGet(
            [In][Out] ref int pbTranscribing);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void TranscribeFile(
            [In][MarshalAs(UnmanagedType.LPWStr)] string pszFile);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void TranscribeStop();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void HwndActivateGet(
            [In][Out][ComAliasName("Interop.DNSSDK.wireHWND")] IntPtr phWnd);

        /// <summary>
        /// Adds a flags word to Playback's start and length. Every argument is unsigned 32-bit.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PlaybackEx(
            [In] uint dwStart,
            [In] uint dwLength,
            [In] uint dwFlags);

        /// <summary>
        /// Both outputs are written back through their references by the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ActiveTextRangeGet(
            [In][Out] ref uint pdwStart,
            [In][Out] ref uint pdwLength);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SessionSave(
            [In][MarshalAs(UnmanagedType.LPWStr)] string pszFilename);

        /// <summary>
        /// The file name is passed as UTF-16, and the flags word goes through unchanged for the
        /// object to interpret.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SessionLoad(
            [In][MarshalAs(UnmanagedType.LPWStr)] string pszFilename,
            [In] uint dwFlags);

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

        /// <summary>
        /// The mode name is UTF-16, and the global flag is a 32-bit int like the other flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RecognitionModeSet(
            [In][MarshalAs(UnmanagedType.LPWStr)] string pszMode,
            [In] int bGlobal);
    }
}

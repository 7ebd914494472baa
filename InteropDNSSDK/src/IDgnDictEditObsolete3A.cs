namespace Interop.DNSSDK {
    using System.Runtime.InteropServices;

    /// <summary>
    /// Base of IDgnDictEditObsolete4A, which repeats every member in vtable order itself, so this
    /// one declares none. Its IID is not in these files, so it carries no ComImport or Guid.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDgnDictEditObsolete3A {
    }
}

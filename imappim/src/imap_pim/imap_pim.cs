/*
 * Declares interop layouts and two COM interfaces that let a host query an add-on for mail
 * services and sent-mail data. IDgnPIMAgent reports a name and hands back an unmanaged contact
 * list with cutoff times. IDgnPIMAgentEx enumerates mail services by index. Both interfaces are
 * IUnknown-based, so each method's position fixes its vtable slot: reordering or inserting methods
 * breaks callers built against the current layout.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using jalvinia;


namespace imap_pim
{
/// <summary>
/// Splits a 64-bit FILETIME into halves, low first; the full value is (High &lt;&lt; 32) | Low, so
/// High = 1, Low = 0 gives 4294967296.
/// </summary>
public struct FILETIME
{
  public uint DateTimeLow;
  public uint DateTimeHigh;
};


/// <summary>
/// Sequential layout keeps native field order: 8 + 8 + 4 bytes padded to 24 in a 64-bit process,
/// and 12 bytes in a 32-bit one.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct PIMContact
{
  public       IntPtr        full_name;
  public       IntPtr        alternate_names;
  public       uint          emails_sent;
};



/// <summary>
/// Values are single bits, so they combine with OR: Control | Shift is 0x0006.
/// </summary>
[FlagsAttribute]
public enum ModifierKeys : uint
{
    /// <summary>Either ALT key must be held down.</summary>
    Alt     = 0x0001,
    /// <summary>Either CTRL key must be held down.</summary>
    Control = 0x0002,
    /// <summary>Either SHIFT key must be held down.</summary>
    Shift   = 0x0004,
    /// <summary>Either WINDOWS key was held down. This key is typically not available for an application to use.</summary>
    Win     = 0x0008
}





[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid("DD108705-6205-11CF-AE61-0000E8A28647")]
[System.Runtime.InteropServices.ComVisible(true)]
public interface IDgnPIMAgent
{
    /// <summary>
    /// Because PreserveSig is off, a failing HRESULT from any method here surfaces as a
    /// COMException.
    /// </summary>
    void  set_language_id(ushort lang_id);

    /// <summary>
    /// The StringBuilder marshals as a writable wide-character buffer, so its capacity should cover
    /// size.
    /// </summary>
    void  get_pim_name(  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                    StringBuilder    pim_name,
                         uint        size,
                     ref uint        size_needed);

    void initialize_log(string logfile_name);

    void is_installed();

    void initialize( IntPtr  parent );

    void uninitialize();

    /// <summary>
    /// contacts arrives as a raw pointer that the marshaler leaves unconverted, so its entries must
    /// be read manually.
    /// </summary>
    void get_outbox_info( IntPtr          parent,
                      ref IntPtr          contacts,
                      ref Int32           number_contacts,
                          Int32           min_emails,
                      ref FILETIME        contacts_cutoff_time,
                          [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                          StringBuilder   bodytext_filename,
                      ref FILETIME        email_cutoff_time,
                      ref FILETIME        last_sent_email );

};

[GuidAttribute("7D0CE457-E250-4AB0-BBF2-DD3134ECBFE3")]
[ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IDgnPIMAgentEx
{
    void get_count_mail_services(
        ref uint	size_needed
    );

    void	get_mail_service_name(
        [MarshalAs(UnmanagedType.LPWStr)]
    	StringBuilder	service_name,
    	ref uint	    size_needed,
	    Int32		    index
	);

    void 	set_service_name(
        [MarshalAs(UnmanagedType.LPWStr)]
    	StringBuilder	service_name
	);

    void get_service_guid(
	    ref Guid		guid,
	    Int32		    index
	);

};

}

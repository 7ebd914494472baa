/*
 * Describes one page of rows, where StartingRow gives the first row and NumberRows may be null.
 * ToString renders both as text.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Normenex.NAS.Objects.Dtso
{
  #region PagingData

  [DataContract ()]
  public class PagingData : IExtensibleDataObject
  {
    [DataMember ()]
    public int  StartingRow { get; set; }
    [DataMember ()]
    public int? NumberRows  { get; set; }

    #region ToString
    ///////////////////////////////////////////////////////////////////////////////////////////////
    #region ToString

    public override string ToString ()
    {
      // StartingRow 20 and NumberRows 10 give "StartingRow:[20] NumberRows:[10] ", and a null
      // count gives "NumberRows:[null] ". Each part ends with a space.
      StringBuilder msg = new StringBuilder ();
      try
      {
        msg.Append (string.Format ("StartingRow:[{0}] ", StartingRow.ToString ()));
        msg.Append (string.Format ("NumberRows:[{0}] ", this.NumberRows == null ? "null" : NumberRows.ToString ()));
      }
      catch (Exception)
      {
        // Any formatting failure yields an empty string instead of an exception.
        return "";
      }

      return msg.ToString ();
    }
    #endregion ToString
    #endregion ToString

    #region IExtensibleDataObject Members

    public ExtensionDataObject ExtensionData { get; set; }
    #endregion
  }
  #endregion PagingData
}

/*
 * Carries a plain list of bool values and summaries of dictation client organizations. Each
 * summary has an account name, an institution code, two system type codes and a patient list flag.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
  #region Boolean List
  [CollectionDataContract]
  public class BoolList : List<bool>
  { }
  #endregion

  #region DictationClientOrganizationSummary
  [CollectionDataContract]
  public class DictationClientOrganizationSummaryCollection : List<DictationClientOrganizationSummary>
  { }

  [DataContract]
  public class DictationClientOrganizationSummary : IExtensibleDataObject
  {
    [DataMember]
    public string AccountName { get; set; }
    [DataMember]
    public string InstitutionCode { get; set; }
    /// <summary>
    /// Nullable, unlike SystemType, so null stays distinct from 0 here, while SystemType arrives as
    /// 0 when absent.
    /// </summary>
    [DataMember]
    public short? eScriptionSystemType { get; set; }
    [DataMember]
    public short SystemType { get; set; }
    [DataMember]
    public bool PatientListFeature { get; set; }

    #region IExtensibleDataObject Members

    public ExtensionDataObject ExtensionData { get; set; }
    #endregion
  }
  #endregion DictationClientOrganizationSummary
}

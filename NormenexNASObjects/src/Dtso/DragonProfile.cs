/*
 * Pairs fkDragonProfileLocation with a speech node name. Each pair has its own UID, and the rows
 * travel as a list with members in Order 1 to 3.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
  [CollectionDataContract]
  public class DragonProfileLocationSpeechNodeMapCollection : List<DragonProfileLocationSpeechNodeMap> { }

  [DataContract()]
  public class DragonProfileLocationSpeechNodeMap : IExtensibleDataObject
  {
    [DataMember(Order = 1)]
    public int      UID { get; set; }
    [DataMember(Order = 2)]
    public int      fkDragonProfileLocation { get; set; }
    [DataMember(Order = 3)]
    public string   SpeechNodeName { get; set;  }

    #region IExtensibleDataObject Members

    public ExtensionDataObject ExtensionData { get; set; }

    #endregion
  }
}

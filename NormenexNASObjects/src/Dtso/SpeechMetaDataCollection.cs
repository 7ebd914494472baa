/*
 * Serializes a list of SpeechMetaData entries as one collection element holding repeated items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract()]
    public class SpeechMetaDataCollection : List<SpeechMetaData>
    {
    }
}

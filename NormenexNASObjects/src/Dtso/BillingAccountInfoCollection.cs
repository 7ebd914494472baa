/*
 * Declares only a collection contract, which lets lists of BillingAccountInfo serialize as one
 * repeated element.
 */
using System.Collections.Generic;
using Normenex.NAS.Objects;
using Normenex.NAS.Objects.Dtso;
using System.Runtime.Serialization;
using Normenex.NAS.Utilities;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class BillingAccountInfoCollection : List<BillingAccountInfo>
    {
    }
}

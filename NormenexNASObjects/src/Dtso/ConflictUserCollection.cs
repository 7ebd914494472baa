/*
 * Serializable list of ConflictUser items, carried inside CloudMigrationStatus.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
	[CollectionDataContract]
	public class ConflictUserCollection : List<ConflictUser>
	{
	}
}

/*
 * Holds GUIDs and renders them as a comma-separated list with each value in single quotes.
 */
using System;
using System.Collections.Generic;

namespace Normenex.NAS.Objects
{
    [Serializable]
    [System.Runtime.Serialization.CollectionDataContractAttribute()]
    public class GUIDCollection : List<Guid>
    {
        public string ToCSFWithQuotes()
        {
            string cGuidList = "";

            foreach (Guid g in this)
            {
                // The first GUID gets no leading comma; each GUID is written in the default
                // hyphenated form, and an empty list gives an empty string.
                if (String.IsNullOrEmpty(cGuidList) == true)
                {
                    cGuidList += string.Format("'{0}'", g.ToString());
                }
                else
                {
                    cGuidList += string.Format(",'{0}'", g.ToString());
                }
            }

            return cGuidList;
        }
    } //EOF GUIDCollection
}

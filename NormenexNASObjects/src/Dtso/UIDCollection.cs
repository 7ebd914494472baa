/*
 * Holds integer UIDs and renders them as one comma-separated string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [Serializable]
    [CollectionDataContract]
    public class UIDCollection : List<int>
    {
        public string ToCSF()
        {
            string csv = "";

            foreach (int uid in this)
            {
                // An empty result so far means no comma is due yet: 3, 7, 9 give "3,7,9", and an
                // empty list gives an empty string.
                if (String.IsNullOrEmpty(csv) == true)
                {
                    csv += String.Format("{0}", uid);
                }
                else
                {
                    csv += String.Format(",{0}", uid);
                }
            }

            return csv;
        }
    } //EOF UIDCollection
}

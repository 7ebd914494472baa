/*
 * Pairs a group UID with a site enrollment count and defines a list of such pairs. Neither type
 * carries contract attributes.
 */
using System.Collections.Generic;


namespace Normenex.NAS.Objects.Dtso
{
    public class SiteGroupEnrollmentCountCollection: List<SiteGroupEnrollmentCount>
    {
        public SiteGroupEnrollmentCountCollection()
        { 

        }
    }


    public class SiteGroupEnrollmentCount
    {

        public int GroupUID;
        public int SiteEnrollmentCount;
    }
}

/*
 * Plain public-field record for one dictation upload. It holds the file location, confirmation
 * number, completion date, and the owning account and system configuration details, with no
 * serialization attributes.
 */
using System;

namespace Normenex.NAS.Objects
{
    public class DictationUploadMissingDictationInfo
    {
        public int DictationUploadUID;
        public string FileDropLocation;
        public string ConfirmationNumber;
        public Nullable<DateTime> DateCompleted;
        public int AccountUID;
        public string AccountName;
        public string AccountInstitutionCode;
        public int SystemConfigurationUID;
        public Int16 SystemConfigurationType;
        public string CredentialSystemLogin;
    }
}

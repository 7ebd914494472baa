/*
 * Groups the user id, account id, license type and computer name of one login in public fields,
 * all set together by the constructor; the class has no data contract attributes.
 */
using System;

namespace Normenex.NAS.Objects
{
    public class LoginHistoryQueueObject
    {
        public int UserUID;
        public int AccountUID;
        public Guid licenseType;
        public string ComputerName;

        public LoginHistoryQueueObject(int passedUserUID, int passedAccountUID, Guid passedLicenseType, string PassedComputerName)
        {
            UserUID = passedUserUID;
            AccountUID = passedAccountUID;
            licenseType = passedLicenseType;
            ComputerName = PassedComputerName;
        }

    }
}

/*
 * Carries an account id used as a search filter and renders it as text through ToString.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract()]
    public class DragonProfileLocationSpeechNodeMapSearchFilter : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember(Order = 1)]
        public int AccountUID { get; set; }

        /// <summary>
        /// Builds "AccountUID:[n] " with a trailing space, so 42 gives "AccountUID:[42] "; if
        /// formatting throws, it returns an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder tmpString = new StringBuilder();
            try
            {
                tmpString.Append(string.Format("AccountUID:[{0}] ", AccountUID));
            }
            catch(Exception)
            {
                return "";
            }
            return tmpString.ToString();
        }
    }
}

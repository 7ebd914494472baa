/*
 * Carries one named metadata value with an id, and compares two instances by value.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract()]
    public class SpeechMetaData : IExtensibleDataObject, IEquatable<SpeechMetaData> 
    {
        [DataMember(Order = 1)]
        public int UID { get; set; }

        [DataMember(Order = 2)]
        public string Name { get; set; }

        [DataMember(Order = 3)]
        public string Value { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }

        /// <summary>
        /// Matches on Name and Value only, ignoring UID, so {1, "A", "x"} equals {2, "A", "x"};
        /// List lookups such as Contains use this method.
        /// </summary>
        public bool Equals(SpeechMetaData otherMetaData)
        {
            if (this.Name == otherMetaData.Name && this.Value == otherMetaData.Value)
                return true;

            return false;
        }

        public override bool Equals(object obj)
        {
            SpeechMetaData other = obj as SpeechMetaData;
            return other != null && Equals(other);
        }

        public override int GetHashCode()
        {
            return ((Name == null ? 0 : Name.GetHashCode()) * 397) ^ (Value == null ? 0 : Value.GetHashCode());
        }
    }
}

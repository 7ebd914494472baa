/*
 * Holds two unrelated types. The first is a plain class pairing a user UID with a last-access
 * time, filled only through its constructor. The second is a WCF data contract used as a task
 * search filter, in which each criterion is nullable or a reference, so null means the criterion
 * is unset. The filter's ToString turns it into one diagnostic line and returns an empty string if
 * formatting throws.
 */
#pragma warning disable 1591

using System;
using System.Xml.Serialization;
using System.Text;

namespace Normenex.NAS.Objects
{
    /// <summary>
    /// Has no serialization attributes, so it is not part of any data contract. Its two public
    /// fields are set by the constructor but remain writable afterward.
    /// </summary>
    public class LastAccessQueueObject
    {
        public int UserUID;
        public DateTime LastAccess;
        /// <summary>
        /// Copies both arguments as given, with no checks. Any int is accepted as the UID, and a
        /// DateTime of any Kind is stored unchanged.
        /// </summary>
        public LastAccessQueueObject( int passedUserUID, DateTime passedLastAccess )
        {
            UserUID = passedUserUID;
            LastAccess = passedLastAccess;
        }
    }
}
namespace Normenex.NAS.Objects.Dtso
{
    using System;

    #region POTask classes

    /// <summary>
    /// Object that is used to search for POTasks information.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class POTaskDataSearchFilter : System.Runtime.Serialization.IExtensibleDataObject
    {

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public System.Nullable<System.Int32> TaskId { get; set; }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public System.String ProfileName { get; set; }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public System.String UserLogin { get; set; }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public System.String TaskType { get; set; }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public System.Nullable<System.Int32> TaskStatus { get; set; }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public System.Nullable<System.DateTime> TaskStartedBeginDate { get; set; }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public System.Nullable<System.DateTime> TaskStartedEndDate { get; set; }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public System.Guid[] OrganizationGuids { get; set; }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public System.Int32[] OrganizationUIDs { get; set; }

        /// <summary>
        /// POTaskDataFilter is used to search for POTaskData and POEvents. It is the type 
        /// of the <Paramref>filter</Paramref> argument for both GetPOTaskDataList and GetPOEventsList.
        /// </summary>
        public POTaskDataSearchFilter()
        {
            // Each member would already be null by default, so these assignments only make that
            // explicit. DataContractSerializer does not call this constructor when it reads a
            // filter, and deserialized filters get null for omitted elements without it.
            this.TaskId = null;
            this.ProfileName = null;
            this.UserLogin = null;
            this.TaskType = null;
            this.TaskStatus = null;
            this.TaskStartedBeginDate = null;
            this.TaskStartedEndDate = null;
            this.OrganizationGuids = null;
            this.OrganizationUIDs = null;
        }
        /// <summary>
        /// Builds a single line of label:[value] segments, each followed by a space, so the result
        /// always ends with one trailing space. An unset member prints the word null.
        /// </summary>
        public override string ToString()
        {
            string Organizations;
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            try
            {
                // Calling ToString on a Nullable<int> that has a value returns the number's text.
                // For example, TaskId 42 gives 'TaskId:[42] '.
                result.Append(string.Format("TaskId:[{0}] ", (this.TaskId == null ? "null" : this.TaskId.ToString())));
                result.Append(string.Format("ProfileName:[{0}] ", (this.ProfileName == null ? "null" : this.ProfileName.ToString())));
                result.Append(string.Format("UserLogin:[{0}] ", (this.UserLogin == null ? "null" : this.UserLogin.ToString())));
                result.Append(string.Format("TaskType:[{0}] ", (this.TaskType == null ? "null" : this.TaskType.ToString())));
                result.Append(string.Format("TaskStatus:[{0}] ", (this.TaskStatus == null ? "null" : this.TaskStatus.ToString())));
                // Writes the date and then its DateTimeKind, so a set value shows its
                // current-culture text followed by Utc, Local or Unspecified. An unset value
                // prints '[null null]'.
                result.Append(string.Format("TaskStartedBeginDate:[{0} {1}] ", (this.TaskStartedBeginDate == null ? "null" : this.TaskStartedBeginDate.ToString()), (this.TaskStartedBeginDate == null ? "null" : this.TaskStartedBeginDate.Value.Kind.ToString())));
                result.Append(string.Format("TaskStartedEndDate:[{0} {1}] ", (this.TaskStartedEndDate == null ? "null" : this.TaskStartedEndDate.ToString()), (this.TaskStartedEndDate == null ? "null" : this.TaskStartedEndDate.Value.Kind.ToString())));
                Organizations = "";
                // A null array prints null. An empty array skips the loop, leaves Organizations
                // empty, and prints 'OrganizationGuids:[] '.
                if (OrganizationGuids == null)
                {
                    Organizations = "null";
                }
                else
                {
                    foreach (Guid guid in OrganizationGuids)
                    {
                        // The empty-string test finds the first GUID reliably because each
                        // appended '<...>' piece is never empty. Two GUIDs G1 and G2 render as
                        // '<G1>,<G2>'.
                        if (Organizations.Length == 0)
                        {
                            Organizations = string.Format("<{0}>", guid);
                        }
                        else
                        { 
                            Organizations+= string.Format(",<{0}>", guid);
                        }
                    }
                }
                result.Append(string.Format("OrganizationGuids:[{0}] ", Organizations));
            }
            catch (Exception)
            {
                // Any exception from formatting yields an empty string, so the caller never
                // receives a partial line.
                return "";
            }
            return result.ToString();

        }

        /// <summary>
        /// Extension data object
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }


    #endregion
}

#pragma warning restore 1591

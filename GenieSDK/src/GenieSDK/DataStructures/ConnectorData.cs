using System.Runtime.Serialization;

namespace GenieSDK.DataStructures
{
    /// <summary>
    /// What a connector's domain tells about itself (each domain's GetInfo).
    /// </summary>
    [DataContract]
    public class ConnectorMetaData
    {
    }

    /// <summary>
    /// Describes one connector that a plug-in offers (IConnectorImplementation.GetConnectorInfo).
    /// </summary>
    public abstract class AConnectorDescriptor
    {
    }

    /// <summary>
    /// A contact of a mail or chat account; SkypeContact extends it.
    /// </summary>
    [DataContract]
    public class ContactData
    {
    }

    /// <summary>
    /// A sender or recipient entry of a MailMessage.
    /// </summary>
    [DataContract]
    public class MailData
    {
    }

    /// <summary>
    /// A person that a social network message comes from or goes to: a profile, friend or recipient.
    /// </summary>
    [DataContract]
    public class ToFromData
    {
    }

    [DataContract]
    public class FacebookWallUpdate
    {
    }

    [DataContract]
    public class FacebookNotification
    {
    }

    [DataContract]
    public class FacebookMessage
    {
    }

    [DataContract]
    public class FacebookFriendRequest
    {
    }
}

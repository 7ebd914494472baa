using System;
using System.Collections.Generic;
using GenieSDK.ErrorCodes;
using GenieSDK.DataStructures;

namespace GenieSDK.Interfaces
{
    /// <summary>
    /// Defines Skype domain interface.
    /// </summary>
    public interface ISkypeDomain: IDisposable
    {
        /// <summary>
        /// Configures Skype domain with specific settings.
        /// </summary>
        /// <param name="settings">Contains domain settings.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes SetSettings(List<String> settings);
       
        /// <summary>
        /// Starts Voice call.
        /// </summary>
        /// <param name="contact">Invoke voice call with given contact.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes InitiateVoiceCall(String contact);
        
        /// <summary>
        /// Starts video call.
        /// </summary>
        /// <param name="contact">Invoke video call with given contact.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes InitiateVideoCall(String contact);

        /// <summary>
        /// Picks up incoming call.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes PickUpIncomingCall();

        /// <summary>
        /// Terminates ongoing call.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes EndCall();
       
        /// <summary>
        /// Turns off audio.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes TurnOffAudio();

        /// <summary>
        /// Mutes the ongoing call.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes Mute();
        
        /// <summary>
        /// Unmutes the ongoing call.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes Unmute();

        /// <summary>
        /// Puts ongoing conversation on hold.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes Hold();

        /// <summary>
        /// Resumes a conversation when person unholds the ongoing conversation.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes Unhold();

        /// <summary>
        /// Starts to stream one's video.
        /// </summary>
        DomainsServerErrorsCodes StartVideo();

        /// <summary>
        /// Stops to stream one's video.
        /// </summary>
        DomainsServerErrorsCodes StopVideo();

        /// <summary>
        /// Launches Skype client application.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes LaunchSkype();

        /// <summary>
        /// Gets addressbook list.
        /// </summary>
        /// <param name="contacts">List of contacts.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetContacts (out SkypeContact[] contacts);

        /// <summary>
        /// Is used for dynamic call scenario - when Genie knows only interface type.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetInfo(out ConnectorMetaData metadata);
    }
}

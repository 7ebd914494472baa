using System;
using GenieSDK.ErrorCodes;
using GenieSDK.DataStructures;

namespace GenieSDK.Interfaces
{
    /// <summary>
    /// Defines Local Command and Control domain interface.
    /// </summary>
    public interface ILocalCommandAndControl
    {
        /// <summary>
        /// ExecutesCommand command.
        /// </summary>
        /// <param name="command">Command ExecutesCommand.</param>
        DomainsServerErrorsCodes ExecuteCommand (CommandType command, String[] parameters);
     
    }
   
}

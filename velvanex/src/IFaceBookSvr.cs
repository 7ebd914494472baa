/*
 * Declares the COM-visible contract the wrapper implements, letting non-.NET callers connect,
 * post, read the token and disconnect.
 */
using System.Runtime.InteropServices;

namespace velvanex
{
    [Guid("B7E4B430-1BD8-4091-BCC4-431BC3CF9682"), ComVisible(true)]
    public interface IFaceBookSvr
    {            
        string Connect(string sCaption, string sAppID, string sAccessToken);

        void Disconnect();

        string PostToWall(string sTextToWall);

        void GetSession(ref string sAccessToken);
    }
}

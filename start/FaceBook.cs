using System;
using velvanex;

public static partial class Program
{
    /// 002: Connect (the login dialog opens when no token is given), two posts, the session, then a
    /// post after Disconnect.
    static int FaceBook(string appId, string accessToken, string text1, string text2)
    {
        IFaceBookSvr facebook = new FaceBookWrapper();
        string result = facebook.Connect("Facebook", appId, accessToken);
        Console.WriteLine("Connect: " + result);
        if (result != "")
        {
            return 1;
        }
        Console.WriteLine("PostToWall: " + facebook.PostToWall(text1));
        Console.WriteLine("PostToWall: " + facebook.PostToWall(text2));
        string session = null;
        facebook.GetSession(ref session);
        Console.WriteLine("GetSession: " + session);
        facebook.Disconnect();
        Console.WriteLine("PostToWall after Disconnect: " + facebook.PostToWall(text1));
        return 0;
    }
}

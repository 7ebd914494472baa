using System;
using velvanex;

public static partial class Program
{
    /// velvanex: Connect with no token (the login dialog opens), a post and the session; then, as a host
    /// that kept the session, Connect with that token (no dialog), a post, Disconnect and a post
    /// after it.
    static int FaceBook(string appId, string text1, string text2)
    {
        IFaceBookSvr facebook = new FaceBookWrapper();
        string result = facebook.Connect("Facebook", appId, "");
        Console.WriteLine("Connect: " + result);
        if (result != "")
        {
            return 1;
        }
        Console.WriteLine("PostToWall: " + facebook.PostToWall(text1));
        string session = null;
        facebook.GetSession(ref session);
        Console.WriteLine("GetSession: " + session);

        IFaceBookSvr again = new FaceBookWrapper();
        Console.WriteLine("Connect with the session: " + again.Connect("Facebook", appId, session));
        Console.WriteLine("PostToWall: " + again.PostToWall(text2));
        again.Disconnect();
        Console.WriteLine("PostToWall after Disconnect: " + again.PostToWall(text1));
        return 0;
    }
}

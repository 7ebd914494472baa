using System;
using jallatra;

public static partial class Program
{
    /// jallatra: Initialize, PromptUserAuthorization (the PIN dialog opens), then a post of each text
    /// with the returned token pair. A failing call prints its exception and LastError.
    static int Twitter(string consumerKey, string consumerSecret, string text1, string text2)
    {
        ITwitterSvr twitter = new TwitterWrapper();
        try
        {
            twitter.Initialize(consumerKey, consumerSecret);
            string token = null, tokenSecret = null;
            twitter.PromptUserAuthorization("Twitter", ref token, ref tokenSecret);
            Console.WriteLine("PromptUserAuthorization: " + token + " " + tokenSecret);
            if (token == "")
            {
                Console.WriteLine("LastError: " + twitter.LastError);
                return 1;
            }
            foreach (string text in new[] { text1, text2 })
            {
                PostToWallStatus status = PostToWallStatus.Unknown;
                twitter.PostToWall(text, token, tokenSecret, ref status);
                Console.WriteLine("PostToWall: " + status);
            }
            return 0;
        }
        catch (Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
            Console.WriteLine("LastError: " + twitter.LastError);
            return 1;
        }
    }
}

using System;
using System.Linq;
using System.Resources;
using gmail_pim;

public static partial class Program
{
    /// gmailpim: the login form in each language, with its caption and the sign-in address that carries
    /// the language. The form's browser shows nothing here (Mono has no browser engine), so the
    /// user opens that address and types the code that the page's title shows; then the code's
    /// exchange and the tokens that it returns.
    static int Gmail(string caption, string[] languages)
    {
        var resources = new ResourceManager(typeof(LoginForm));
        foreach (var language in languages.Select(name => (GmailAgentClass.DNS_LANGS)Enum.Parse(typeof(GmailAgentClass.DNS_LANGS), name)))
        {
            using (var form = new LoginForm(caption, resources, language))
            {
                form.Show();
                Console.WriteLine("LoginForm: " + form.Text);
                Console.WriteLine("Sign-in address: " + LoginForm.GetAutenticationURI());
                Console.WriteLine("Type the code that the page shows:");
                try
                {
                    LoginForm.Autentication auth = form.processAuthorizationCode(Console.ReadLine());
                    Console.WriteLine("refreshToken: {0} accessToken: {1}", auth.refreshToken, auth.accessToken);
                }
                catch (Exception e)
                {
                    Console.WriteLine("processAuthorizationCode failed: {0}: {1}", e.GetType().Name, e.Message);
                    return 1;
                }
            }
        }
        return 0;
    }
}

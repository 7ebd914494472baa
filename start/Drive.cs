using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using brireRen;
using GDrive;

public static partial class Program
{
    /// GDrive: initialize, login (the sign-in form), getFilesList, getFileContent of each index,
    /// logout, uninitialize, printing the files that they write.
    static int Drive(int[] indexes)
    {
        IZalmeroGDrive drive = new GoogleDriveClass();
        drive.initialize(IntPtr.Zero);
        var user = new Thread(SignInAtTheForm);
        user.Start();
        try
        {
            drive.login("", "");
            var name = new StringBuilder(260);
            uint needed = 0;
            drive.getFilesList(name, (uint)name.Capacity, ref needed);
            Console.WriteLine("getFilesList: {0}\n{1}", name, File.ReadAllText(name.ToString()));
            foreach (int index in indexes)
            {
                drive.getFileContent(index, name, (uint)name.Capacity, ref needed);
                Console.WriteLine("getFileContent({0}): {1}\n{2}", index, name, File.ReadAllText(name.ToString()));
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("Exception: {0}: {1}", e.GetType().Name, e.Message);
            return 1;
        }
        finally
        {
            user.Join();
            drive.logout();
            drive.uninitialize();
        }
        return 0;
    }

    /// The user's part at the sign-in form. Its browser shows nothing here (Mono has no browser
    /// engine), so the user opens the sign-in address and types the code of the page's title; the
    /// form then goes on as its page step does: the code's exchange, and the form closes.
    static void SignInAtTheForm()
    {
        Console.WriteLine("Sign-in address: " + GoogleDriveClass.GetAutenticationURI());
        Console.WriteLine("Type the code that the page shows:");
        string code = Console.ReadLine();
        IEForm form;
        while ((form = Application.OpenForms.OfType<IEForm>().FirstOrDefault(shown => shown.IsHandleCreated && shown.Visible)) == null)
        {
            Thread.Sleep(100);
        }
        form.Invoke((Action)(() =>
        {
            try
            {
                form.processAuthorizationCode(code);
            }
            catch (Exception e)
            {
                Console.WriteLine("processAuthorizationCode failed: {0}: {1}", e.GetType().Name, e.Message);
            }
            form.Close();
        }));
    }
}

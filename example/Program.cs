// Starts the library as a calling program does: Example.exe TITLE MESSAGE...
using System.Threading;
using ProgressForm;

namespace Example
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            ProgressDialog dialog = new ProgressDialog();
            dialog.VersionInfo = typeof(ProgressDialog).Assembly.GetName().Version;
            dialog.Title = args[0];
            dialog.Message = "Starting...";
            // The worker starts from Shown, so it only runs once the dialog is on screen; it shows
            // each argument after the title two seconds apart, then closes the dialog.
            dialog.Shown += (sender, e) => new Thread(() =>
            {
                // The loop starts at 1 because args[0] is the title, so the title is not also
                // shown as a message.
                for (int i = 1; i < args.Length; i++)
                {
                    Thread.Sleep(2000);
                    dialog.MessageUpdate(args[i]);
                }
                Thread.Sleep(2000);
                dialog.Quit();
            }).Start();
            // Blocks until Quit closes the dialog; starthere runs only after that.
            dialog.Progress();
            new ProgressClass().starthere();
        }
    }
}

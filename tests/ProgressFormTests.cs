/*
 * Drives ProgressDialog the way a calling program does and checks what it shows and on which
 * thread its changes take effect. Run builds the dialog on a background thread, applies setup and
 * hooks the worker to Shown. It then blocks in Progress() until the dialog closes. Each test
 * collects values from handlers or workers into locals and asserts on them after Run returns, so
 * no assert runs unless Progress() returns. The last test finds starthere's message box through
 * Application.OpenForms and clicks its OK button.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ProgressForm.Tests
{
    public class ProgressFormTests
    {
        // Creates the dialog on a thread of its own, lets setup run there, calls Progress() and, once the
        // dialog is shown, starts worker on another thread, as a calling program does.
        private static ProgressDialog Run(Action<ProgressDialog> setup, Action<ProgressDialog> worker)
        {
            // Written on the ui thread and read only after Join, which makes that write visible
            // here.
            ProgressDialog dialog = null;
            Thread ui = new Thread(() =>
            {
                dialog = new ProgressDialog();
                setup(dialog);
                if (worker != null)
                {
                    // The worker runs on a thread other than the dialog's, which is what the
                    // cross-thread tests rely on.
                    dialog.Shown += (sender, e) => new Thread(() => worker(dialog)).Start();
                }
                dialog.Progress();
            });
            // A background thread, so a dialog that never closes does not keep the process alive
            // after the Join times out.
            ui.IsBackground = true;
            ui.Start();
            // Progress() returning means the dialog has closed; the 30 second limit turns a hang
            // into a failure.
            Assert.True(ui.Join(30000), "Progress() did not return");
            return dialog;
        }

        [Fact]
        public void ProgressShowsTheModalDialogWithItsSpinnerRunning()
        {
            bool modal = false, visible = false, running = false;
            string copyright = null, status = null;
            // Values are read inside Shown while the dialog is still up; after Quit, Visible would
            // already be false.
            Run(dialog => dialog.Shown += (sender, e) =>
            {
                modal = dialog.Modal;
                visible = dialog.Visible;
                running = dialog.CircularProgressItem1.IsRunning;
                status = dialog.Bar1.Items.Single().Text;
                copyright = dialog.Copyright.Text;
            }, dialog => dialog.Quit());
            Assert.True(modal && visible && running);
            Assert.Equal("Processing, please wait...", status);
            Assert.Equal("Example Software Co. Copyright ©  2009", copyright);
        }

        [Fact]
        public void TitleMessageAndVersionInfoAreShown()
        {
            string title = null, message = null, version = null, cleared = null;
            Run(dialog =>
            {
                dialog.Title = "Payroll";
                dialog.Message = "Loading employees";
                dialog.VersionInfo = new Version(1, 2, 3, 4);
                // Setting null must leave the version label empty; cleared is read here in setup,
                // before a later value replaces it.
                dialog.VersionInfo = null;
                cleared = dialog.Version.Text;
                dialog.VersionInfo = new Version(3, 4, 5, 6);
                dialog.Shown += (sender, e) =>
                {
                    title = dialog.ApplicationTitle.Text;
                    message = dialog.ProcessMsg.Text;
                    version = dialog.Version.Text;
                };
            }, dialog => dialog.Quit());
            Assert.Equal("Payroll", title);
            Assert.Equal("Loading employees", message);
            Assert.Equal("", cleared);
            // The expected text pads the minor part to two digits, so 4 shows as 04.
            Assert.Equal("Version 3.04.5.6", version);
        }

        [Fact]
        public void MessageUpdateFromAnotherThreadIsShownOnTheDialogsThread()
        {
            int uiThread = 0, shownOn = 0;
            ProgressDialog shown = Run(dialog =>
            {
                uiThread = Thread.CurrentThread.ManagedThreadId;
                // TextChanged fires on whichever thread sets the text, so shownOn records where
                // MessageUpdate applied it.
                dialog.ProcessMsg.TextChanged += (sender, e) => shownOn = Thread.CurrentThread.ManagedThreadId;
            }, dialog =>
            {
                dialog.MessageUpdate("Step 2 of 3");
                dialog.Quit();
            });
            Assert.Equal("Step 2 of 3", shown.ProcessMsg.Text);
            Assert.Equal(uiThread, shownOn);
        }

        [Fact]
        public void QuitFromAnotherThreadClosesTheDialog()
        {
            int uiThread = 0, closedOn = 0;
            ProgressDialog shown = Run(dialog =>
            {
                uiThread = Thread.CurrentThread.ManagedThreadId;
                dialog.FormClosed += (sender, e) => closedOn = Thread.CurrentThread.ManagedThreadId;
            }, dialog =>
            {
                // Quit arrives about half a second after Shown.
                Thread.Sleep(500);
                dialog.Quit();
            });
            // Equal ids show that a Quit from the worker thread closed the form on the dialog's
            // own thread.
            Assert.Equal(uiThread, closedOn);
            Assert.False(shown.Visible);
        }

        [Fact]
        public void MessageUpdateAndQuitOnTheDialogsOwnThreadTakeEffectDirectly()
        {
            // No worker: MessageUpdate and Quit are called inside Shown, on the dialog's own
            // thread.
            ProgressDialog shown = Run(dialog => dialog.Shown += (sender, e) =>
            {
                dialog.MessageUpdate("Done");
                dialog.Quit();
            }, null);
            Assert.Equal("Done", shown.ProcessMsg.Text);
            Assert.False(shown.Visible);
        }

        [Fact]
        public void StarthereShowsItsMessageBox()
        {
            Thread caller = new Thread(() => new ProgressClass().starthere());
            caller.IsBackground = true;
            caller.Start();
            Form box = null;
            // Polls up to 300 times at 100 ms, about 30 seconds, for the box to open.
            for (int i = 0; i < 300 && box == null; i++)
            {
                Thread.Sleep(100);
                box = Application.OpenForms.Cast<Form>().FirstOrDefault();
            }
            Assert.NotNull(box);
            // Mono's message box draws its text itself and keeps it in this field.
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            Assert.Equal("Don't actually call starthere, read starthere", text);
            // Clicks OK through Invoke on the box's thread; closing the box lets starthere return.
            box.Invoke(new Action(((Button)box.AcceptButton).PerformClick));
            Assert.True(caller.Join(30000), "starthere did not return after OK");
        }
    }
}

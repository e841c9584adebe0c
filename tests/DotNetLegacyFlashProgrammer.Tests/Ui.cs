/*
 * Gives the tests one long-lived STA thread on which every test body, form and timer runs, along
 * with helpers that drive the forms as a user would. Run queues a test on that thread, blocks the
 * caller until the test ends, and then rethrows any failure. WaitFor and Answering pump the
 * thread, so timer ticks and modal dialogs go on while a test waits. Get reads private fields,
 * which is how the tests reach controls and a message box's text.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DotNetLegacyFlashProgrammer.Tests
{
    // Runs every test on one UI thread, one at a time, and drives the forms as a user does.
    static class Ui
    {
        static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static Ui()
        {
            // The thread takes queued tests in order for the whole run. As a background thread it
            // does not keep the process alive.
            var thread = new Thread(() => { foreach (var action in Work.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            // Windows Forms controls and dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action test)
        {
            ExceptionDispatchInfo error = null;
            var done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                try { test(); }
                catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                // Forms are disposed whether the test passed or not; the list is copied first
                // because disposing changes OpenForms. TargetType is static, so it is set back to
                // 0 to keep one test's choice from reaching the next.
                foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
                Form1.TargetType = 0;
                done.Set();
            });
            done.Wait();
            // Rethrowing through ExceptionDispatchInfo keeps the test's original stack trace on
            // the calling thread.
            if (error != null) error.Throw();
        }

        public static Form1 StartForm1()
        {
            var form = new Form1();
            form.Show();
            return form;
        }

        // Pumps the UI thread, timer ticks included, until the condition holds.
        public static void WaitFor(Func<bool> condition, int seconds = 5)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException("condition not met in " + seconds + " s");
                // DoEvents runs the pending messages, timer ticks included, before the condition
                // is checked again.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // Runs the action and gives each modal window that it opens (a message box or the file
        // dialog) to answer once, as a user would.
        public static void Answering(Action<Form> answer, Action action)
        {
            var answered = new HashSet<Form>();
            // A Windows Forms timer ticks on this thread even while a modal dialog runs its own
            // message loop, so it can answer the dialog that the action is blocked on.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // Every 100 ms the newest unanswered modal form is taken. The set keeps a dialog
                // that is still closing from being answered twice.
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !answered.Contains(f));
                if (dialog == null) return;
                answered.Add(dialog);
                answer(dialog);
            };
            timer.Start();
            // The timer is disposed even when the action throws, so no later dialog is answered by
            // it.
            try { action(); }
            finally { timer.Dispose(); }
        }

        public static void ChooseFile(Form fileDialog, string path)
        {
            // The file name box is found as the only ComboBox in the dialog with the editable
            // DropDown style.
            fileDialog.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            fileDialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
        }

        public static T Get<T>(object owner, string field)
        {
            // Only fields found on the runtime type of owner are looked up. When the name is not
            // there, GetField gives null and this call throws.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static string Status(Form1 form)
        {
            return Get<ToolStripStatusLabel>(form, "StatusLabel").Text;
        }
    }
}

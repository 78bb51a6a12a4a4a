using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DT_171H;
using Xunit;

namespace DT852.Tests
{
    /// <summary>
    /// Runs the program from its Main on a thread of its own under the display, and takes each
    /// step in turn as a person would: a step is tried every 50 ms until it returns true.
    /// Message boxes and file dialogs are read and filled as Mono's Windows Forms lays them out.
    /// </summary>
    static class Ui
    {
        public static void Run(string[] args, params Func<bool>[] steps)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                int next = 0;
                timer.Tick += (s, e) =>
                {
                    try
                    {
                        if (next < steps.Length)
                        {
                            if (steps[next]()) next++;
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    timer.Stop();
                    Application.Exit();
                };
                timer.Start();
                typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { args });
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(60000), "the program did not end");
            if (error != null) throw new Exception("a step failed", error);
        }

        public static Form Top(string text)
        {
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Text == text && f.Visible);
        }

        public static RealTimeForm Datalogger
        {
            get { return Application.OpenForms.OfType<MainForm>().First().MdiChildren.OfType<RealTimeForm>().First(); }
        }

        /// <summary>Clicks File → text in the main window, after this step returns.</summary>
        public static bool Menu(string text)
        {
            MainForm main = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            if (main == null || !main.Visible) return false;
            var file = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "&File");
            ToolStripItem item = file.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == text);
            main.BeginInvoke((MethodInvoker)(() => item.PerformClick()));
            return true;
        }

        /// <summary>Answers the message box that shows text with the button named answer.</summary>
        public static Func<bool> Message(Func<string, bool> text, string answer = "OK")
        {
            return () =>
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return false;
                var shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                Assert.True(text(shown), shown);
                Click(box, answer);
                return true;
            };
        }

        /// <summary>Types a file name into the file dialog titled title, picks a file type and presses button.</summary>
        public static Func<bool> FileDialog(string title, string fileName, int type, string button)
        {
            return () =>
            {
                Form dialog = Top(title);
                if (dialog == null) return false;
                ComboBox[] boxes = dialog.Controls.OfType<ComboBox>().Where(b => b.GetType() == typeof(ComboBox)).ToArray();
                boxes[0].SelectedIndex = type;
                boxes[1].Text = fileName;
                Click(dialog, button);
                return true;
            };
        }

        public static void Click(Form form, string text)
        {
            Button button = form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == text);
            form.BeginInvoke((MethodInvoker)(() => button.PerformClick()));
        }
    }
}

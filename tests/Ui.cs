using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORRELIO.WinEasyHVAC;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TORRELIO.Tests {
    /// <summary>
    /// Drives the program's forms as a user would: state set up as Program.Main does, private
    /// members reached by name, and modal dialogs answered as they open.
    /// </summary>
    internal static class Ui {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Program.Main's start-up without its message loop: new settings, the theme, the company,
        /// then the main window shown.
        /// </summary>
        internal static MainForm StartMainForm() {
            Program.AppSettings = new WinEasyHVAC.AppSettings.AppSettings();
            Program.AppTheme = new AppTheme(Theme.Red);
            Program.Company = new Company();
            var form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        internal static T Get<T>(object target, string name) {
            for (var type = target.GetType(); type != null; type = type.BaseType) {
                var field = type.GetField(name, Members);
                if (field != null) {
                    return (T)field.GetValue(target);
                }
                var property = type.GetProperty(name, Members);
                if (property != null) {
                    return (T)property.GetValue(target);
                }
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        internal static object Call(object target, string method, params object[] args) {
            for (var type = target.GetType(); type != null; type = type.BaseType) {
                var found = type.GetMethods(Members).FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                if (found != null) {
                    return found.Invoke(target, args);
                }
            }
            throw new MissingMethodException(target.GetType().Name, method);
        }

        internal static void Click(object form, string button) {
            Get<Button>(form, button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Runs the action, answering with the handlers, in order, the modal dialogs that open
        /// during it (message boxes, file dialogs, the program's own dialogs).
        /// </summary>
        internal static void Answering(Action action, params Action<Form>[] handlers) {
            var pending = new Queue<Action<Form>>(handlers);
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) => {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
                if (dialog == null || pending.Count == 0) {
                    return;
                }
                seen.Add(dialog);
                // Run from the dialog's message loop, not inside the tick: the timer does not tick
                // again while a tick runs, and the answer may open the next dialog.
                dialog.BeginInvoke(pending.Dequeue(), dialog);
            };
            timer.Start();
            try {
                action();
            }
            finally {
                timer.Stop();
                timer.Dispose();
            }
            if (pending.Count > 0) {
                throw new InvalidOperationException(pending.Count + " expected dialog(s) did not open");
            }
        }

        /// <summary>Types a path into a file dialog's name box and presses its Open or Save button.</summary>
        internal static Action<Form> FileName(string path) {
            return dialog => {
                var controls = dialog.Controls.Cast<Control>().ToList();
                controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                controls.OfType<Button>().Single(b => b.Visible && b.Text != "Cancel").PerformClick();
            };
        }

        /// <summary>The text of a message box (Mono's own form keeps it in this field).</summary>
        internal static string Message(Form messageBox) {
            return Get<string>(messageBox, "msgbox_text");
        }

        /// <summary>Closes a dialog with the given result, as its button would.</summary>
        internal static Action<Form> Answer(DialogResult result) {
            return dialog => dialog.DialogResult = result;
        }
    }
}

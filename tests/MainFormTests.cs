/*
 * Drives the main window as a user would and checks what the form keeps, shows and saves.
 * Ui.StartMainForm opens the form, Ui.Click presses a button by its field name, and Ui.Get reads a
 * private field by name, so the asserts see the form's own objects. Ui.Answering runs an action
 * that opens modal dialogs and hands each dialog, in the listed order, to the handler or Ui.Answer
 * given for it. The settings and tools tests change files beside the program and put them back in
 * finally blocks, even when an assert fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORRELIO.WinEasyHVAC;
using TORRELIO.WinEasyHVAC.ProjectModel;
using TORRELIO.WinEasyHVAC.Tools;
using Xunit;
using Settings = TORRELIO.WinEasyHVAC.AppSettings;

namespace TORRELIO.Tests {
    public class MainFormTests {
        [Fact]
        public void NewProjectShowsItsTreeAndViewAndKeepsWhatIsTyped() {
            var form = Ui.StartMainForm();

            Ui.Click(form, "_btnNew");

            // The project comes from the form's own field, so the asserts below can only pass if
            // the view writes into this same object.
            var project = Ui.Get<Project>(form, "_project");
            Assert.Equal("Project 1", project.Name);
            var tree = Ui.Get<TreeView>(Ui.Get<ProjectTreeControl>(form, "_projectTreeControl"), "_treeView");
            Assert.Equal("Project 1", tree.Nodes[0].Text);
            var view = Ui.Get<ProjectViewControl>(form, "_projectViewControl");
            // The view for a new project must be placed in the right-hand panel of the split
            // container.
            Assert.Contains(view, form.SplitContainer.Panel2.Controls.Cast<Control>());

            Ui.Get<TextBox>(view, "_txtProjectName").Text = "Hotel";
            Ui.Get<DateTimePicker>(view, "_dateTimePicker").Value = new DateTime(2026, 3, 1);
            Ui.Get<TextBox>(view, "_txtCustomerName").Text = "Customer A";
            Ui.Get<TextBox>(view, "_txtNotes").Text = "Ground floor";

            // Typing into the view's controls is enough: no save step runs, yet the tree node and
            // the project already hold the new values.
            Assert.Equal("Hotel", tree.Nodes[0].Text);
            Assert.Equal(new DateTime(2026, 3, 1), project.Date);
            Assert.Equal("Customer A", project.Customer.Name);
            Assert.Equal("Ground floor", project.Notes);
            form.Dispose();
        }

        [Fact]
        public void SettingsChangeEveryTextAtOnceAndAreReadBackAtTheNextStart() {
            var settingsFile = Program.GetAppSettingsFilePath();
            // The settings file is saved as bytes before the test; null means there was none, so
            // the finally block deletes the file instead of restoring it.
            var previous = File.Exists(settingsFile) ? File.ReadAllBytes(settingsFile) : null;
            var form = Ui.StartMainForm();
            Ui.Click(form, "_btnNew");
            var viewTitle = Ui.Get<Label>(Ui.Get<ProjectViewControl>(form, "_projectViewControl"), "_lblProjectViewTitle");
            var spanishTitle = viewTitle.Text;

            try {
                Ui.Answering(() => Ui.Click(form, "_btnSettings"), dialog => {
                    Ui.Get<ComboBox>(dialog, "_cboInterfaceLanguage").SelectedItem = "English";
                    Ui.Get<ComboBox>(dialog, "_cboReportLanguage").SelectedItem = "English";
                    Ui.Click(dialog, "_btnOk");
                });

                // The title must change as soon as OK is pressed, without a restart, and must
                // match the English translation of its own control name.
                Assert.NotEqual(spanishTitle, viewTitle.Text);
                Assert.Equal(TORRELIO.WinEasyHVAC.Services.Translator.GetText("_lblProjectViewTitle", "EN"), viewTitle.Text);
                // Reading the file again proves the choice was written to disk and not only kept
                // in memory.
                var readBack = Settings.AppSettings.LoadFromFile();
                Assert.Equal("EN", readBack.UserInterfaceLanguageCode);
                Assert.Equal("EN", readBack.ReportLanguageCode);
            }
            finally {
                form.Dispose();
                if (previous == null) {
                    File.Delete(settingsFile);
                }
                else {
                    File.WriteAllBytes(settingsFile, previous);
                }
            }
        }

        [Fact]
        public void ClosingWithAProjectAsksAndCancelKeepsTheWindow() {
            var form = Ui.StartMainForm();
            Ui.Click(form, "_btnNew");

            // Cancel on the confirmation keeps the form open and visible; No then lets the close
            // go ahead and disposes it.
            Ui.Answering(form.Close, Ui.Answer(DialogResult.Cancel));
            Assert.False(form.IsDisposed);
            Assert.True(form.Visible);

            Ui.Answering(form.Close, Ui.Answer(DialogResult.No));
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ToolsCopyTheLooseDatabaseToEadconfInTheChosenFolder() {
            var form = Ui.StartMainForm();
            var database = Program.GetAppPath() + "EasyAirDiffusersDataBase.mdb";
            var packed = Path.Combine(Path.GetDirectoryName(database), "Eadconf.dll");
            Assert.True(Ui.Get<Button>(form, "_btnTools").Visible);
            string shownPath = null;

            try {
                // The handler works in the tools dialog: it notes the database path shown, packs
                // the database and confirms; the two answers that follow go to the next two
                // dialogs, in that order.
                Ui.Answering(() => Ui.Click(form, "_btnTools"),
                    tool => {
                        shownPath = Ui.Get<TextBox>(tool, "_txtDataBasePath").Text;
                        Ui.Click(tool, "_btnEncript");
                        Ui.Click(tool, "_btnOk");
                    },
                    Ui.Answer(DialogResult.OK),
                    Ui.Answer(DialogResult.No));

                Assert.Equal(database, shownPath);
                // The packed file must hold exactly the bytes of the database it was made from.
                Assert.Equal(File.ReadAllBytes(database), File.ReadAllBytes(packed));
            }
            finally {
                File.Delete(packed);
                form.Dispose();
            }
        }
    }
}

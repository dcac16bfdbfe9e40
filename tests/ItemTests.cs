/*
 * Drives the main form as a user would: it starts a new project, adds products through the
 * picker's cards, and then works the item view's name box, the quantity box, the tree buttons, the
 * sizing control and the save and open buttons. Controls and handlers are named by their private
 * field and method names. StartWithProject and AddItem open every test. Sizing, Code, Row and
 * Value read back what the sizing control of the shown item displays. Each test checks both the
 * on-screen text and the underlying Project or input objects, and disposes its form at the end.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORRELIO.EasyAirDiffusers;
using TORRELIO.WinEasyHVAC;
using TORRELIO.WinEasyHVAC.AirDiffusers;
using TORRELIO.WinEasyHVAC.Controls;
using TORRELIO.WinEasyHVAC.ProjectModel;
using TORRELIO.WinEasyHVAC.Services;
using Xunit;

namespace TORRELIO.Tests {
    public class ItemTests {
        private static MainForm StartWithProject() {
            // Items can only be added once a project exists, so every test presses the new-project
            // button first.
            var form = Ui.StartMainForm();
            Ui.Click(form, "_btnNew");
            return form;
        }

        private static AirDiffuserSelectorControl OpenPicker(MainForm form) {
            // The picker is reached through the project tree's add button, and the same picker
            // control is reused for each item added.
            Ui.Click(Ui.Get<ProjectTreeControl>(form, "_projectTreeControl"), "_btnAddProjectItem");
            return Ui.Get<AirDiffuserSelectorControl>(form, "_airDiffuserSelectorControl");
        }

        /// <summary>Adds a product the way a user does: the tree's add button, then its card.</summary>
        internal static ProjectItem AddItem(MainForm form, string productId) {
            var picker = OpenPicker(form);
            // Single throws if no card, or more than one card, carries the product id as its name.
            // Card names must therefore match the supported model ids one for one.
            var card = Ui.Get<List<TorrelioCard>>(picker, "_diffusersCards").Single(c => c.Name == productId);
            Ui.Click(card, "_btn");
            // The new item is taken as the project's last one, which holds as long as adding
            // appends to Items.
            return Ui.Get<Project>(form, "_project").Items.Last();
        }

        private static TreeView Tree(MainForm form) {
            return Ui.Get<TreeView>(Ui.Get<ProjectTreeControl>(form, "_projectTreeControl"), "_treeView");
        }

        [Fact]
        public void ThePickerShowsEachFamilyAndACardAddsItsProductWhileBackAddsNothing() {
            var form = StartWithProject();
            var project = Ui.Get<Project>(form, "_project");
            var picker = OpenPicker(form);
            var cards = Ui.Get<List<TorrelioCard>>(picker, "_diffusersCards");
            // The cards follow the order of GetSupportedAirDiffuserModels, one card per model.
            Assert.Equal(AirDiffuserBase.GetSupportedAirDiffuserModels().Select(m => m.ProductId), cards.Select(c => c.Name));

            Ui.Get<RadioButton>(picker, "_rbLinears").Checked = true;
            // Checking a family radio button leaves all cards in the list and only changes their
            // Visible flags. The visible ones are read in list order.
            Assert.Equal(new[] { "STAR.TR/...", "STAR.TR/...-PMD", "STAR.TR/...-PL/H", "DC-YET", "DC-YET CB" },
                         cards.Where(c => c.Visible).Select(c => c.Name));
            Ui.Get<RadioButton>(picker, "_rbVolumeControlDampers").Checked = true;
            Assert.Equal(new[] { "CRA", "CRC" }, cards.Where(c => c.Visible).Select(c => c.Name));

            Ui.Click(picker, "_btnBack");
            // The back button leaves the picker without adding an item.
            Assert.Empty(project.Items);

            var item = AddItem(form, "DC-YET");
            Assert.Equal("DC-YET", ((AirDiffuserBase)item.Data).GetProductId());
            // Items hang one level below the tree's root node, and a new item is named "Item" plus
            // its number.
            Assert.Equal("Item 1", Tree(form).Nodes[0].Nodes[0].Text);
            // After an add, the right panel shows the item view rather than the project view.
            Assert.Contains(Ui.Get<ProjectItemViewControl>(form, "_projectItemViewControl"),
                            form.SplitContainer.Panel2.Controls.Cast<Control>());
            form.Dispose();
        }

        [Fact]
        public void TheNameBoxRenamesTheItemAndItsSortedNodeOnEnterAndOnLeaving() {
            var form = StartWithProject();
            var first = AddItem(form, "H1");
            AddItem(form, "TAE");
            var view = Ui.Get<ProjectItemViewControl>(form, "_projectItemViewControl");
            var name = Ui.Get<TextBox>(view, "_txtItemName");

            name.Text = "A grille";
            // Enter in the name box renames at once. The tree keeps its children sorted, so "A
            // grille" (the TAE item, added second) now comes before "Item 1".
            Ui.Call(view, "_txtItemName_KeyPress", name, new KeyPressEventArgs((char)Keys.Enter));
            Assert.Equal(new[] { "A grille", "Item 1" }, Tree(form).Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

            name.Text = "B intake";
            // A plain letter key does not rename. Only the Validated handler, run when the box is
            // left, stores "B intake" on Items[1] and in the tree.
            Ui.Call(view, "_txtItemName_KeyPress", name, new KeyPressEventArgs('e'));
            Ui.Call(view, "_txtItemName_Validated", name, new System.EventArgs());
            Assert.Equal("B intake", Ui.Get<Project>(form, "_project").Items[1].Name);
            Assert.Equal(new[] { "B intake", "Item 1" }, Tree(form).Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

            // Setting the quantity box writes through to the shown item's Qty.
            Ui.Get<NumericUpDown>(view, "_numQuantity").Value = 12;
            Assert.Equal(12, Ui.Get<Project>(form, "_project").Items[1].Qty);
            // The renames touched only the selected item; the H1 item keeps its first name.
            Assert.Equal("Item 1", first.Name);

            // An item of more than 100 opens with its quantity.
            first.Qty = 150;
            Tree(form).SelectedNode = Tree(form).Nodes[0].Nodes[1];
            // A NumericUpDown's default Maximum is 100. Showing 150 means the item view raises or
            // sets the box's limits before loading the quantity, so the box does not clamp the
            // value.
            Assert.Equal(150, Ui.Get<NumericUpDown>(view, "_numQuantity").Value);
            form.Dispose();
        }

        [Fact]
        public void DuplicateCopiesTheSelectedItemAndRemoveAsksFirst() {
            var form = StartWithProject();
            var project = Ui.Get<Project>(form, "_project");
            var item = AddItem(form, "TLA");
            var tree = Ui.Get<ProjectTreeControl>(form, "_projectTreeControl");

            // The duplicate handler is called with a null sender, so it must take the item from
            // the tree selection, not from the sender.
            Ui.Call(tree, "DuplicateItemClick", null, new System.EventArgs());
            Assert.Equal(new[] { item.Name, "Copy of " + item.Name }, project.Items.Select(i => i.Name));
            var copy = (AirDiffuserBase)project.Items[1].Data;
            // The copy holds its own diffuser object, yet it calculates the same product code;
            // changing the copy must not change the original.
            Assert.NotSame(item.Data, copy);
            Assert.Equal(((AirDiffuserBase)item.Data).GetCalculation().ProductCode, copy.GetCalculation().ProductCode);

            // Removal asks first. The answer No leaves both items, and Yes removes the selected
            // one.
            Ui.Answering(() => Ui.Click(tree, "_btnRemoveProjectItem"), Ui.Answer(DialogResult.No));
            Assert.Equal(2, project.Items.Count);
            Ui.Answering(() => Ui.Click(tree, "_btnRemoveProjectItem"), Ui.Answer(DialogResult.Yes));
            Assert.Single(project.Items);

            // Selecting the root node swaps the right panel to the project view.
            Tree(form).SelectedNode = Tree(form).Nodes[0];
            Assert.Contains(Ui.Get<ProjectViewControl>(form, "_projectViewControl"),
                            form.SplitContainer.Panel2.Controls.Cast<Control>());
            form.Dispose();
        }
            /// <summary>
            /// Returns the sizing control inside the item view, which shows whichever item is
            /// selected; after AddItem that is the item just added.
            /// </summary>
            private static AirDiffuserConfigControl Sizing(MainForm form) {
            return Ui.Get<AirDiffuserConfigControl>(Ui.Get<ProjectItemViewControl>(form, "_projectItemViewControl"),
                                                     "_diffuserConfiguratorControl");
        }

        private static string Code(AirDiffuserConfigControl sizing) {
            // Trim lets the code be compared without any padding in the label.
            return Ui.Get<Label>(sizing, "_lblProductCode").Text.Trim();
        }

        /// <summary>The performance table's value for a parameter, as the user reads it.</summary>
        private static string Row(AirDiffuserConfigControl sizing, string parameter) {
            var grid = Ui.Get<DataGridView>(Ui.Get<TorrelioTable>(sizing, "_torrelioPerformanceTable"), "_grid");
            var table = (System.Data.DataTable)grid.DataSource;
            // Finds the row whose first column equals the label and returns its second column.
            // Single throws on a missing or repeated label, so each parameter must appear once in
            // the table.
            return table.Rows.Cast<System.Data.DataRow>().Single(r => (string)r[0] == parameter)[1].ToString();
        }

        private static string Value(AirDiffuserConfigControl sizing, string textKey) {
            // The row label is the text GetText gives for the key, so the lookup follows whatever
            // language that text is in.
            return Row(sizing, Translator.GetText(textKey));
        }

        private static void Type(AirDiffuserConfigControl sizing, string box, string text) {
            var textBox = Ui.Get<TextBox>(sizing, box);
            textBox.Text = text;
            // Only setting Text does not recalculate. Input boxes act when their "_KeyUp" handler
            // receives Enter, so each box needs a handler of that exact name.
            Ui.Call(sizing, box + "_KeyUp", textBox, new KeyEventArgs(Keys.Enter));
        }

        [Fact]
        public void SizingByWidthAndHeightRecalculatesOnEveryChange() {
            var form = StartWithProject();
            var diffuser = (AirDiffuserBase)AddItem(form, "H1").Data;
            var sizing = Sizing(form);
            Assert.Equal("H1 600 X 200 T", Code(sizing));
            // The label shows the allowed airflow range for the shown size, from the default
            // airflow of 675 up to 1619.
            Assert.Equal("(675 ... 1619)", Ui.Get<Label>(sizing, "_lblAirflowPressurDropRange").Text);
            Assert.NotNull(Ui.Get<PictureBox>(sizing, "_pbPhoto").Image);

            // "≤" lists the sizes up to the one entered, which stays the bound until a row is picked.
            Ui.Get<ComboBox>(sizing, "_cboWidthRelation").SelectedItem = "≤";
            var results = Ui.Get<DataGridView>(Ui.Get<TorrelioGrid>(sizing, "_torrelioGrid"), "_grid");
            Assert.True(results.Visible);
            // Its first showing already hides the Id column and shows the captions.
            Assert.Equal(new[] { "ProductCode", "Caudal (m³/h)", "Pérdida de carga (Pa)", "Potencia sonora [dB(A)]" },
                         results.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
            // With "≤", the typed airflow of 700 lists 6 sizes. The input's width stays at 600
            // until a row is picked.
            Type(sizing, "_txtAirflowPressureDrop", "700");
            Assert.Equal(6, results.Rows.Count);
            Assert.Equal(600, diffuser.DataIn.Width);
            // Selecting a row is what copies that result's size into the input and the product
            // code.
            results.Rows[1].Selected = true;
            Assert.Equal("H1 400 X 200 T", Code(sizing));
            Assert.Equal(new[] { 400, 200 }, new[] { diffuser.DataIn.Width, diffuser.DataIn.Height });

            Ui.Get<ComboBox>(sizing, "_cboWidthRelation").SelectedItem = "=";
            // Going back to "=" hides the results grid and keeps the size picked from it.
            Assert.False(results.Visible);
            Assert.Equal("H1 400 X 200 T", Code(sizing));
            Type(sizing, "_txtAirflowPressureDrop", "720");
            Assert.Equal("720 m³/h", Value(sizing, "Airflow"));
            Assert.Equal("48 Pa", Value(sizing, "PressureDrop"));
            Ui.Get<ComboBox>(sizing, "_cboBladeOption").SelectedItem = "45°";
            // Each option changes the pressure drop shown in the performance table: 48 Pa plain,
            // 77 Pa with the 45° blades, and 138 Pa with the damper at 50% as well.
            Assert.Equal("77 Pa", Value(sizing, "PressureDrop"));
            Ui.Get<ComboBox>(sizing, "_cboDamperOption").SelectedItem = "50%";
            Assert.Equal("138 Pa", Value(sizing, "PressureDrop"));
            var maxVelocityWithCeiling = MaxVelocity(sizing);
            Ui.Get<CheckBox>(sizing, "_chkCeilingEffect").Checked = false;
            // Only the inequality is asserted, because the row label itself holds "6.0 m" and the
            // test does not fix its value.
            Assert.NotEqual(maxVelocityWithCeiling, MaxVelocity(sizing));

            // A value out of range shows its message and marks its field; an empty field is zero.
            Type(sizing, "_txtHorizontalRange", "25");
            Assert.True(Ui.Get<Panel>(sizing, "_pnlMessage").Visible);
            // HasError marks the offending field; typing 10 clears every error and hides the
            // message panel.
            Assert.True(sizing.HasError(Ui.Get<TextBox>(sizing, "_txtHorizontalRange")));
            Type(sizing, "_txtHorizontalRange", "10");
            Assert.False(sizing.HasAnyError());
            // A second decimal separator is refused.
            var separator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            Ui.Get<TextBox>(sizing, "_txtDt").Text = "5" + separator + "5";
            var key = new KeyPressEventArgs(separator[0]);
            // The text already holds one separator, so the key handler marks a second one as
            // handled and it never reaches the box.
            Ui.Call(Ui.Get<TextBox>(sizing, "_txtDt"), "OnKeyPress", key);
            Assert.True(key.Handled);
            Type(sizing, "_txtDt", "");
            // An empty Dt box is stored as 0 and raises no message.
            Assert.Equal(0, diffuser.DataIn.RoomSupplyAirDt);
            Assert.False(Ui.Get<Panel>(sizing, "_pnlMessage").Visible);

            // Index 1 of the function combo is the exhaust function. In exhaust mode the Dt panel
            // is hidden and the pressure drop changes to 124 Pa.
            Ui.Get<ComboBox>(sizing, "_cboDiffuserFunction").SelectedIndex = 1;
            Assert.Equal("Exhaust", diffuser.DataIn.DiffuserFunction);
            Assert.False(Ui.Get<Panel>(sizing, "_pnlDt").Visible);
            Assert.Equal("124 Pa", Value(sizing, "PressureDrop"));

            Ui.Answering(() => Ui.Call(sizing, "_pbDimensions_Click", null, System.EventArgs.Empty), zoom => {
                Assert.IsType<TorrelioZoomForm>(zoom);
                // The zoom window shows the same Image object as the dimensions picture box, not a
                // copy.
                Assert.Same(Ui.Get<PictureBox>(sizing, "_pbDimensions").Image, Ui.Get<PictureBox>(zoom, "_pbImage").Image);
                zoom.Close();
            });
            form.Dispose();
        }

        [Fact]
        public void SizingByLengthAndSlotsListsTheSlotsUpToTheOnesEntered() {
            var form = StartWithProject();
            var diffuser = (AirDiffuserBase)AddItem(form, "STAR.TR/...").Data;
            var sizing = Sizing(form);
            Assert.Equal("STAR.TR/2000x4V", Code(sizing));

            // Choosing 2 slots and typing 432 m³/h moves the code from the default 4 slots to
            // 2000x2V.
            Ui.Get<ComboBox>(sizing, "_cboHeightOrSlots").SelectedItem = "2";
            Type(sizing, "_txtAirflowPressureDrop", "432");
            Assert.Equal("STAR.TR/2000x2V", Code(sizing));
            Ui.Get<ComboBox>(sizing, "_cboWidthRelation").SelectedItem = "≤";
            var results = Ui.Get<DataGridView>(Ui.Get<TorrelioGrid>(sizing, "_torrelioGrid"), "_grid");
            // The "≤" relation on the length lists every length and slot count up to 2000 by 2, in
            // ascending order.
            Assert.Equal(new[] { "STAR.TR/1000x2V", "STAR.TR/1500x2V", "STAR.TR/2000x1V", "STAR.TR/2000x2V" },
                         results.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ProductCode"].Value));
            results.Rows[1].Selected = true;
            Assert.Equal("STAR.TR/1500x2V", Code(sizing));
            // Picking the 1500x2V row copies both its length and its slot count into the input.
            Assert.Equal(new[] { 1500, 2 }, new[] { diffuser.DataIn.Width, diffuser.DataIn.Slots });

            Assert.True(Ui.Get<CheckBox>(sizing, "_chkCeilingEffect").Checked);
            Ui.Get<ComboBox>(sizing, "_cboAirStreamOutlet").SelectedItem = Translator.GetText("100V");
            // Choosing the 100V outlet clears the ceiling-effect box. The input stores the
            // untranslated key "100V", not the text shown in the combo.
            Assert.False(Ui.Get<CheckBox>(sizing, "_chkCeilingEffect").Checked);
            Assert.Equal(new object[] { "100V", false }, new object[] { diffuser.DataIn.AirStreamOutlet, diffuser.DataIn.WithCeilingEffect });
            form.Dispose();
        }

        [Fact]
        public void SizingByCommercialSizeShowsEachResultWithItsOwnSizeAndOptions() {
            var form = StartWithProject();
            AddItem(form, "DC-YET");
            var sizing = Sizing(form);
            Ui.Get<ComboBox>(sizing, "_cboSize").SelectedItem = "3/1000";
            Assert.Equal("DC-YET-3/1000", Code(sizing));

            Ui.Get<ComboBox>(sizing, "_cboSizeRelation").SelectedItem = "≤";
            var results = Ui.Get<List<AirDiffuserDataOut>>(sizing, "_results");
            // Setting 3/1000 with "≤" lists each commercial size up to it, and the first result's
            // size becomes the one shown.
            Assert.Equal(new[] { "2/1000", "2/1200", "3/1000" }, results.Select(r => r.CommercialSize));
            Assert.Equal("DC-YET-2/1000", Code(sizing));
            // The supply sound-power row shows the first result's own sound power rounded to whole
            // dB(A), not a value from the size set earlier.
            Assert.Equal(results[0].SoundPower.ToString("0") + " dB(A)",
                         Row(sizing, Translator.GetText("SoundPower") + " (" + Translator.GetText("Supply") + ")"));

            var awt = (AirDiffuserBase)AddItem(form, "AWT-M/...-C").Data;
            sizing = Sizing(form);
            var straight = Value(sizing, "PressureDrop");
            Ui.Get<ComboBox>(sizing, "_cboAirStreamOutlet").SelectedItem = Translator.GetText("50H50V");
            var split = Value(sizing, "PressureDrop");
            Ui.Get<ComboBox>(sizing, "_cboPlenumCorrection").SelectedItem = Translator.GetText("Vertical");
            Assert.Equal(new[] { "50H50V", "Vertical" }, new[] { awt.DataIn.AirStreamOutlet, awt.DataIn.PlenumOption });
            // Three distinct pressure drops show that both the outlet and the plenum correction
            // enter the calculation, and that their keys are stored untranslated.
            Assert.Equal(3, new[] { straight, split, Value(sizing, "PressureDrop") }.Distinct().Count());

            AddItem(form, "HV");
            sizing = Sizing(form);
            Assert.True(Ui.Get<Button>(sizing, "_btnBladesAngleHelp").Visible);
            // The blade-angle help button opens a dialog; the test answers it with OK.
            Ui.Answering(() => Ui.Click(sizing, "_btnBladesAngleHelp"), Ui.Answer(DialogResult.OK));
            form.Dispose();
        }

        private static void Choose(AirDiffuserConfigControl sizing, string combo, string textKey) {
            // Accessory combos sit in a nested options control, and each is set by the translated
            // text of its key.
            Ui.Get<ComboBox>(Ui.Get<AirDiffuserOptionsControl>(sizing, "_optionsControl"), combo).SelectedItem = Translator.GetText(textKey);
        }

        [Fact]
        public void EveryAccessoryChangesTheProductCodeAndTheResults() {
            var form = StartWithProject();
            AddItem(form, "H1");
            var sizing = Sizing(form);
            Choose(sizing, "_cboDamperType", "DamperType.Manual");
            Choose(sizing, "_cboMountingType", "MountingType.Frame");
            Choose(sizing, "_cboFixingType", "FixingType.Concealed");
            // The three accessory choices together give "SF-R-MM", and the performance table
            // repeats the code in the label.
            Assert.Equal("H1 600 X 200 SF-R-MM", Code(sizing));
            Assert.Equal("H1 600 X 200 SF-R-MM", Value(sizing, "ProductCode"));

            AddItem(form, "CRA");
            sizing = Sizing(form);
            Choose(sizing, "_cboDamperControlType", "DamperControlType.Motorized");
            Assert.Equal("CRA 600 X 400-MCM", Code(sizing));

            var awt = (AirDiffuserBase)AddItem(form, "AWT-M/...-C").Data;
            sizing = Sizing(form);
            var plain = Code(sizing);
            Choose(sizing, "_cboPlenumType", "PlenumType.VerticalRegulation");
            // The vertical-regulation plenum replaces "-H-RAL9010" in the code with
            // "-V-RAL9010-WR".
            Assert.Equal(plain.Replace("-H-RAL9010", "-V-RAL9010-WR"), Code(sizing));
            Ui.Get<CheckBox>(Ui.Get<AirDiffuserOptionsControl>(sizing, "_optionsControl"), "_chkThermoacusticInsulation").Checked = true;
            Assert.True(awt.DataIn.OtherOptions.ThermoacusticInsulation);
            // The insulation check box is stored on the input's OtherOptions and also changes the
            // code.
            Assert.NotEqual(plain.Replace("-H-RAL9010", "-V-RAL9010-WR"), Code(sizing));

            AddItem(form, "VOC");
            sizing = Sizing(form);
            var galvanized = Code(sizing);
            Choose(sizing, "_cboFinishType", "FinishType.LacquedRal7001");
            // The finish choice changes the VOC code.
            Assert.NotEqual(galvanized, Code(sizing));
            form.Dispose();
        }

        [Fact]
        public void SaveWritesTheProjectAndOpenReadsItBackWhileAnotherFileGivesTheOpenError() {
            var form = StartWithProject();
            AddItem(form, "H1");
            // Options are set on each item before saving, so the reload can show whether per-item
            // choices survive.
            Ui.Get<ComboBox>(Sizing(form), "_cboDamperOption").SelectedItem = "50%";
            AddItem(form, "DC-YET");
            Ui.Get<ComboBox>(Sizing(form), "_cboSize").SelectedItem = "3/1000";
            var saved = Ui.Get<Project>(form, "_project");
            var codes = saved.Items.Select(i => ((AirDiffuserBase)i.Data).GetCalculation().ProductCode).ToList();
            // A fresh random folder keeps the files of parallel or earlier runs apart; the finally
            // block removes it and disposes the form even when an assertion fails.
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);

            try {
                var file = Path.Combine(folder, "Office.ehv");
                Ui.Answering(() => Ui.Click(form, "_btnSave"), Ui.FileName(file));
                Ui.Answering(() => Ui.Click(form, "_btnOpen"), Ui.Answer(DialogResult.No), Ui.FileName(file));

                var opened = Ui.Get<Project>(form, "_project");
                // Opening replaces the project object. Names, the chosen damper or size, and the
                // product codes must still match what was saved.
                Assert.NotSame(saved, opened);
                Assert.Equal(new[] { "Item 1", "Item 2" }, opened.Items.Select(i => i.Name));
                Assert.Equal(new[] { "50%", "3/1000" }, opened.Items.Select(i => ((AirDiffuserBase)i.Data).DataIn)
                                                               .Select(d => d.ProductId == "H1" ? d.DamperOption : d.CommercialSize));
                Assert.Equal(codes, opened.Items.Select(i => ((AirDiffuserBase)i.Data).GetCalculation().ProductCode));

                File.WriteAllText(Path.Combine(folder, "Notes.ehv"), "not a project");
                // A project whose item holds a type that is not the program's is refused too.
                var foreign = (Project)ObjectServices.Clone(opened);
                // The foreign file has a valid serialized shape, but one item holds a
                // StringBuilder instead of a diffuser.
                foreign.Items[0].Data = new System.Text.StringBuilder();
                ObjectServices.BinarySerializeObjectToFile(foreign, Path.Combine(folder, "Foreign.ehv"));
                foreach (var other in new[] { "Notes.ehv", "Foreign.ehv" }) {
                    string message = null;
                    Ui.Answering(() => Ui.Click(form, "_btnOpen"), Ui.Answer(DialogResult.No), Ui.FileName(Path.Combine(folder, other)),
                                 box => { message = Ui.Message(box); box.DialogResult = DialogResult.OK; });
                    // Both a plain text file and the foreign file give the same open-error
                    // message. The project already open stays in place, as the same object.
                    Assert.Equal(Translator.GetText("MsgErrorOnOpenProject"), message);
                    Assert.Same(opened, Ui.Get<Project>(form, "_project"));
                }
            }
            finally {
                Directory.Delete(folder, true);
                form.Dispose();
            }
        }

        private static string MaxVelocity(AirDiffuserConfigControl sizing) {
            // The max-velocity label is the translated text with its "xxx" placeholder replaced by
            // "6.0 m".
            return Row(sizing, Translator.GetText("MaxVelocityAt").Replace("xxx", "6.0 m"));
        }

    }
}

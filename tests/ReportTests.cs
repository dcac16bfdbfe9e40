/*
 * Checks the technical report end to end, either through AirDiffuserReport directly or through the
 * main form's print dialog. Each test gets its own temporary folder, a fake opener first on PATH
 * and a saved copy of the settings file, and Dispose undoes all three. Projects are filled by
 * MakeProject with catalogue products at their default input. The output is read back with
 * pdftotext, pdfimages and LibreOffice, and AssertReport checks the layout that every report
 * shares. Run starts each external tool and fails the test when the tool exits with a non-zero
 * code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TORRELIO.EasyAirDiffusers;
using TORRELIO.WinEasyHVAC;
using TORRELIO.WinEasyHVAC.ProjectModel;
using TORRELIO.WinEasyHVAC.Reporting;
using TORRELIO.WinEasyHVAC.Services;
using Xunit;
using Settings = TORRELIO.WinEasyHVAC.AppSettings;

namespace TORRELIO.Tests {
    /// <summary>
    /// The report through the program's own classes and through its print button; what it writes is
    /// read back with pdftotext (poppler-utils) and LibreOffice.
    /// </summary>
    public class ReportTests : IDisposable {
        // One catalogue product for each detail-table writer of AirDiffuserReport (chosen by id prefix).
        private static readonly string[] OnePerWriter = {
            "HO", "H1", "AWT-M/...-C", "MIN-AWT", "VHC", "STAR.TR/...", "DC-YET", "DR50", "DRZ",
            "DL75 1", "LO/A", "SO/A", "TLA", "TAE", "BOX/A", "RA", "PSA-I", "CRA"
        };

        /// <summary>
        /// A new GUID per test instance keeps the folders of separate tests, and of separate runs,
        /// apart.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "report-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string _path = Environment.GetEnvironmentVariable("PATH");
        private readonly string _settingsFile = Program.GetAppSettingsFilePath();
        private readonly byte[] _settings;

        public ReportTests() {
            _settings = File.Exists(_settingsFile) ? File.ReadAllBytes(_settingsFile) : null;
            Directory.CreateDirectory(_dir);
            // An opener that only notes the file, first on PATH, so that no viewer is started.
            var opener = Path.Combine(_dir, "xdg-open");
            // The script appends its first argument to a file named "opened" in the folder; Print
            // reads that file to learn which document the program tried to open.
            File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" >> \"" + Path.Combine(_dir, "opened") + "\"\n");
            Run("chmod", $"+x \"{opener}\"");
            // Prepending the folder means any lookup of xdg-open through PATH finds this script
            // before a real one.
            Environment.SetEnvironmentVariable("PATH", _dir + Path.PathSeparator + _path);
        }

        /// <summary>
        /// PATH goes back first, then the settings are restored or deleted as they were found, and
        /// the folder is removed with everything written into it.
        /// </summary>
        public void Dispose() {
            Environment.SetEnvironmentVariable("PATH", _path);
            if (_settings == null) File.Delete(_settingsFile);
            else File.WriteAllBytes(_settingsFile, _settings);
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void PdfWithAProductOfEachTableWriterHasPresentationTableItemPagesHeaderAndFooter() {
            // The form is started and closed at once so that program start-up has run before the
            // report classes are used on their own.
            Ui.StartMainForm().Dispose();
            Program.AppSettings.ReportLanguageCode = "EN";
            var project = MakeProject(new Project("Hotel Plaza"), OnePerWriter);
            string doc = Path.Combine(_dir, "report.doc"), pdf = Path.Combine(_dir, "report.pdf");

            var report = new AirDiffuserReport(new ReportOptions());
            report.CreateTechnicalReport(doc, project, "EN");
            Assert.True(report.ConvertWordToPdf(doc, pdf));

            var pages = AssertReport(pdf, project, "EN");
            // The logo on every page, a photo and a drawing per item, each scaled into its box
            // (160 x 54, 125 x 125, 499 x 225).
            var widths = Images(pdf).Select(image => image.Width);
            // With 18 products there are 18 photos and 18 drawings, plus one logo per page, so the
            // logo count must equal the page count AssertReport returned.
            Assert.Equal(new[] { (125, 18), (160, pages), (300, 18) }, widths.GroupBy(w => w).OrderBy(g => g.Key).Select(g => (g.Key, g.Count())));
        }

        /// <summary>The PDF's images: the page each is on, from 1, and its placed width = pixels * 72 / ppi.</summary>
        private static (int Page, int Width)[] Images(string pdf) {
            // Skip(2) drops the two heading lines of pdfimages -list; columns 0, 2, 3 and 12 are
            // the page, the type, the pixel width and the horizontal ppi, and only rows of type
            // image count. The width is rounded to the nearest 5 points: 1250 pixels at 600 ppi is
            // 150 points exactly, and 667 pixels at 300 ppi is 160.08 points, which becomes 160.
            return Run("pdfimages", $"-list \"{pdf}\"").Split('\n').Skip(2).Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                .Where(c => c.Length > 12 && c[2] == "image").Select(c => (int.Parse(c[0]), (int)Math.Round(int.Parse(c[3]) * 72.0 / int.Parse(c[12]) / 5) * 5)).ToArray();
        }

        [Fact]
        public void WordIsOfferedWithTheLooseDatabaseAndItsDocOpensInLibreOfficeWithTheSameContent() {
            var form = Ui.StartMainForm();
            Program.AppSettings.UserInterfaceLanguageCode = "EN";
            var project = NewProject(form, "TLQ", "CRC");
            var database = Program.GetAppPath() + "EasyAirDiffusersDataBase.mdb";
            // Holds what the print dialog showed while the database was missing: whether the
            // format box was enabled and its text.
            var withoutDatabase = (true, "");
            try {
                // The database is moved away only while the dialog is open and is always moved
                // back, even if the handler throws.
                File.Move(database, database + ".away");
                Ui.Answering(() => Ui.Click(form, "_btnPrint"), dialog => {
                    var format = Ui.Get<ComboBox>(dialog, "_cboReportFileFormat");
                    withoutDatabase = (format.Enabled, format.Text);
                    Ui.Click(dialog, "_btnCancel");
                });
            }
            finally {
                File.Move(database + ".away", database);
            }
            // Without the database the dialog offers only PDF and locks the format box.
            Assert.Equal((false, "PDF"), withoutDatabase);

            var doc = Path.Combine(_dir, "report.doc");
            Assert.Equal(doc, Print(form, Choose("Español", "Microsoft(R) Word"), Ui.FileName(doc)));

            // A separate LibreOffice profile in the test folder keeps the conversion from using or
            // changing the profile of the user running the tests.
            Run("soffice", $"\"-env:UserInstallation={new Uri(Path.Combine(_dir, "profile")).AbsoluteUri}\" --headless --convert-to pdf --outdir \"{_dir}/lo\" \"{doc}\"");
            AssertReport(Path.Combine(_dir, "lo", "report.pdf"), project, "ES");
            form.Dispose();
        }

        [Fact]
        public void ReportLanguageIsTheOneChosenWhateverTheInterfaceOneAndBecomesTheDefault() {
            var form = Ui.StartMainForm();
            // This test relies on the interface starting in Spanish, so a report in English shows
            // that the report language is chosen on its own.
            Assert.Equal("ES", Program.AppSettings.UserInterfaceLanguageCode);
            var project = NewProject(form, "HO", "TAE");
            var pdf = Path.Combine(_dir, "report.pdf");

            Assert.Equal(pdf, Print(form, Choose("English", "PDF"), Ui.FileName(pdf)));

            AssertReport(pdf, project, "EN");
            // Reading the settings file back shows the chosen report language was saved and not
            // only used once.
            Assert.Equal("EN", Settings.AppSettings.LoadFromFile().ReportLanguageCode);
            var offered = "";
            // Opening the print dialog a second time shows that the saved language is offered
            // first.
            Ui.Answering(() => Ui.Click(form, "_btnPrint"), dialog => {
                offered = Ui.Get<ComboBox>(dialog, "_cboLanguage").Text;
                Ui.Click(dialog, "_btnCancel");
            });
            Assert.Equal("English", offered);
            form.Dispose();
        }

        [Fact]
        public void CancelledOrFailedPrintOpensNothingAndLeavesAnOlderFile() {
            var form = Ui.StartMainForm();
            NewProject(form, "HO");
            var pdf = Path.Combine(_dir, "report.pdf");
            File.WriteAllText(pdf, "older report");

            // Cancelling the save dialog must end the print before the opener is called.
            Assert.Null(Print(form, Choose("English", "PDF"), Ui.Answer(DialogResult.Cancel)));

            // Without LibreOffice on PATH the conversion fails.
            Environment.SetEnvironmentVariable("PATH", _dir);
            // Only the test folder is left on PATH, so the fake opener can still be found but
            // LibreOffice cannot; the report must not be opened and the older file at the chosen
            // path must stay unchanged.
            Assert.Null(Print(form, Choose("English", "PDF"), Ui.FileName(pdf), Ui.Answer(DialogResult.Yes)));
            Assert.Equal("older report", File.ReadAllText(pdf));
            form.Dispose();
        }

        [Fact]
        public void DetailTablesHaveNoEmptyRowForAnyProductInSupplyWarmAirOrExhaust() {
            Ui.StartMainForm().Dispose();
            // Every supported product goes into each of the three reports, not just one per table
            // writer.
            var ids = AirDiffuserBase.GetSupportedAirDiffuserModels().Select(m => m.ProductId).ToArray();
            var modes = new Action<AirDiffuserDataIn, AirDiffuserBase>[] {
                (dataIn, ad) => { },
                (dataIn, ad) => {
                    // The second mode sets a supply temperature difference of 5, turns the ceiling
                    // effect off and picks the last supported outlet; when a product supports
                    // none, its current outlet is kept.
                    dataIn.RoomSupplyAirDt = 5;
                    dataIn.WithCeilingEffect = false;
                    dataIn.AirStreamOutlet = ad.GetSupportedAirStreamOutlets(dataIn).LastOrDefault() ?? dataIn.AirStreamOutlet;
                },
                (dataIn, ad) => {
                    // The third mode sets exhaust only on products that list it among their
                    // functions; the rest keep their defaults.
                    if (ad.GetSupportedDiffuserFunctions().Contains("Exhaust")) dataIn.SetDiffuserFunction("Exhaust");
                }
            };
            var docs = modes.Select((mode, i) => {
                var project = MakeProject(new Project("Modes"), ids);
                // Each mode changes the input of every item after MakeProject has filled the
                // project, so all three reports hold the same items.
                foreach (var ad in project.Items.Select(item => (AirDiffuserBase)item.Data)) mode(ad.DataIn, ad);
                var doc = Path.Combine(_dir, $"mode{i}.doc");
                new AirDiffuserReport(new ReportOptions()).CreateTechnicalReport(doc, project, "EN");
                return doc;
            }).ToArray();

            // One LibreOffice call converts all three documents to HTML, each named after its .doc
            // file.
            Run("soffice", $"\"-env:UserInstallation={new Uri(Path.Combine(_dir, "profile")).AbsoluteUri}\" --headless --convert-to html --outdir \"{_dir}/lo\" " + string.Join(" ", docs.Select(d => $"\"{d}\"")));
            foreach (var doc in docs) {
                var html = File.ReadAllText(Path.Combine(_dir, "lo", Path.GetFileNameWithoutExtension(doc) + ".html"));
                var rows = Regex.Matches(html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>().Select(m => m.Groups[1].Value).ToList();
                // More than five rows per product on average shows that the detail tables were
                // written at all.
                Assert.True(rows.Count > ids.Length * 5);
                // A row fails when it has no image and nothing remains after removing its tags,
                // non-breaking spaces and whitespace.
                Assert.DoesNotContain(rows, row => !row.Contains("<img") && Regex.Replace(row, "<[^>]*>|&nbsp;|\\s", "") == "");
            }
        }

        private static Project MakeProject(Project project, params string[] ids) {
            // A fixed date keeps the report header the same on every run.
            project.Date = new DateTime(2026, 3, 1);
            project.Customer.Name = "Acme Ltd";
            for (var i = 0; i < ids.Length; i++) {
                // As the sizing screen makes an item: the product with its default input.
                var ad = AirDiffuserBase.CreateAirDiffuser(ids[i]);
                ad.DataIn = ad.CreateDefaultDataIn(ids[i]);
                // Items are named Ref-A, Ref-B and onward with quantities from 2 up: the third id
                // becomes Ref-C with a quantity of 4.
                project.AddItem(new ProjectItem { Name = "Ref-" + (char)('A' + i), Qty = i + 2, Data = ad });
            }
            return project;
        }

        private static Project NewProject(MainForm form, params string[] ids) {
            Ui.Click(form, "_btnNew");
            return MakeProject(Ui.Get<Project>(form, "_project"), ids);
        }

        private static Action<Form> Choose(string language, string format) {
            return dialog => {
                Ui.Get<ComboBox>(dialog, "_cboLanguage").SelectedItem = language;
                Ui.Get<ComboBox>(dialog, "_cboReportFileFormat").SelectedItem = format;
            };
        }

        /// <summary>
        /// Prints through the print button and tells which file the program then opened, if any (the
        /// opener runs on its own, so it is given a few seconds).
        /// </summary>
        private string Print(MainForm form, Action<Form> choose, params Action<Form>[] dialogs) {
            // The first dialog is always the print dialog, where the language and format are
            // chosen and OK is pressed; the dialogs passed in answer whatever comes after it.
            Ui.Answering(() => Ui.Click(form, "_btnPrint"), new Action<Form>[] { dialog => {
                choose(dialog);
                Ui.Click(dialog, "_btnOk");
            } }.Concat(dialogs).ToArray());
            var opened = Path.Combine(_dir, "opened");
            // The opener runs on its own, so the file is polled up to 30 times, 100 ms apart, for
            // about 3 seconds.
            for (var i = 0; i < 30 && !File.Exists(opened); i++) System.Threading.Thread.Sleep(100);
            return File.Exists(opened) ? File.ReadAllText(opened).Trim() : null;
        }

        /// <summary>
        /// Checks the report's text page by page and returns the page count: the presentation
        /// table, then each item from a new page with its code, description, accessories and
        /// detail table; the header and footer on every page, and no page without content.
        /// </summary>
        private static int AssertReport(string pdf, Project project, string lang) {
            // Whitespace in translations is collapsed to single spaces so that they match the page
            // text, which is collapsed the same way.
            string T(string key) => Regex.Replace(Translator.GetText(key, lang), "\\s+", " ");
            // pdftotext ends every page with a form feed, so splitting on it leaves an empty last
            // element; that is why the page count is one less than the array length.
            var pages = Run("pdftotext", $"-layout \"{pdf}\" -").Split('\f').Select(p => Regex.Replace(p, "\\s+", " ")).ToArray();
            var n = pages.Length - 1;
            // The footer pattern is filled in with the current year and the company's name, mail
            // address and website.
            var footer = T("ReportFooterTextPattern").Replace("#Year#", DateTime.Today.Year.ToString()).Replace("#CompanyName#", Program.Company.Name)
                .Replace("#InfoEmail#", Program.Company.InfoMail).Replace("#Web#", Program.Company.Web);
            var images = Images(pdf);
            for (var i = 0; i < n; i++) {
                var header = $"{T("_lblProjectTreeControlTitle")}: {project.Name} {T("_lblCustomerName")}: {project.Customer.Name} {T("_lblDate")}: {project.Date.ToShortDateString()}";
                var pageFooter = $"{footer} P. {i + 1}/{n} {Program.Company.SoftwareName} Version v{Program.GetAppVersion()}";
                Assert.Contains(header, pages[i]);
                Assert.Contains(pageFooter, pages[i]);
                // No page holds only the header and footer: an item page without text has its drawing.
                Assert.True(pages[i].Replace(header, "").Replace(pageFooter, "").Trim() != "" || images.Any(image => image.Page == i + 1 && image.Width != 160), $"page {i + 1} is empty");
            }
            Assert.Contains($"{T("PresentationMsg")} {T("YourReference")} {T("ProductSelection")} {T("_lblQuantity")}", pages[0]);
            // Each item's first page is the first page from the second on that contains its name
            // followed by a space; n is appended as the end of the last item. A name not found
            // gives -1, which fails the assert below.
            var starts = project.Items.Select(item => Array.FindIndex(pages, 1, p => p.Contains(item.Name + " "))).Concat(new[] { n }).ToArray();
            for (var i = 0; i < project.Items.Count; i++) {
                var item = project.Items[i];
                var ad = (AirDiffuserBase)item.Data;
                var data = ad.GetCalculation();
                Assert.Contains($"{item.Name} {data.ProductCode} {item.Qty} ", pages[0]);
                // Each item must begin on a later page than the item before it, and the first item
                // after the presentation page.
                Assert.True(starts[i] > (i == 0 ? 0 : starts[i - 1]), item.Name + " does not start a page of its own");
                Assert.Contains($"{item.Name} {data.ProductCode} {T(ad.GetProductId() + "_SmallDescription")} {T("Accessories")}", pages[starts[i]]);
                // The dimensions may fall on any page of the item, so the pages from its start up
                // to the next item's start are searched together.
                Assert.Contains($"{T("Dimensions")} {data.DimensionsLegend} ", string.Concat(pages.Skip(starts[i]).Take(starts[i + 1] - starts[i])));
            }
            return n;
        }

        private static string Run(string file, string arguments) {
            var start = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var process = Process.Start(start)) {
                // Standard output is read asynchronously while standard error is read to the end,
                // so neither pipe can fill up and block the tool before it exits.
                var output = process.StandardOutput.ReadToEndAsync();
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, $"{file} {arguments} failed");
                return output.Result;
            }
        }
    }
}

/*
 * Builds Word technical reports with DocIO. CreateTechnicalReport registers named paragraph
 * styles, writes a presentation page, then one block of content per project item separated by page
 * breaks, and finally the page header and footer, before saving in .doc format. Subclasses supply
 * the presentation page and per-item content through the two abstract methods and can override the
 * styles, header and footer. Project and LanguageCode are set by CreateTechnicalReport and read by
 * the helpers, so GetText gives the report language only once that call has begun.
 * ConvertWordToPdf turns a saved document into a PDF as a separate step.
 */
using System;
using System.Drawing;
using System.Globalization;
using TORRELIO.WinEasyHVAC.ProjectModel;
using TORRELIO.WinEasyHVAC.Services;
using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;
using Syncfusion.DocToPDFConverter;
using Syncfusion.Pdf;

namespace TORRELIO.WinEasyHVAC.Reporting
{
  internal abstract class ReportBase
  {
    /// <summary>
    /// Width in points shared by the header and footer tables; their cell widths are chosen to add
    /// up to it.
    /// </summary>
    protected const int TableWidth = 500;
    protected ReportOptions Options;
    protected Project Project;
    protected string LanguageCode;

    protected ReportBase(ReportOptions options)
    {
      Options = options;
    }

    /// <summary>
    /// Each call replaces Project and LanguageCode, which the style, writer and text helpers read
    /// for the rest of the call.
    /// </summary>
    internal void CreateTechnicalReport(string reportFullPath, Project p, string languageCode)
    {
      Project = p;
      LanguageCode = languageCode;
      var doc = new WordDocument();
      var section = doc.AddSection() as WSection;
      if (section != null)
      {
        // A page of 612 by 792 points is US Letter (8.5 by 11 inches), with one-inch (72 point)
        // margins on all sides.
        section.PageSetup.Margins.All = 72;
        section.PageSetup.PageSize = new SizeF(612, 792);
      }
      // Styles must exist before any content is written, because the writers apply them by name,
      // such as "Header" and "HeaderBold".
      CreatePageStyles(doc);
      WritePresentationPage(section, p);
      AddPageBreak(section);
      for (var i = 0; i < Project.Items.Count; i++)
      {
        var pItem = Project.Items[i];
        // Items that are null or have no Data are skipped entirely; a page break follows each
        // written item except the one at the last index.
        if (pItem != null && pItem.Data != null)
        {
          WriteProductItemReport(section, pItem);
          if (i < p.Items.Count - 1) AddPageBreak(section);
        }
      }
      // The header and footer belong to the section, so writing them after the body still puts
      // them on every page.
      WriteHeader(section, p);
      WriteFooter(section);
      // The document is saved in binary Word format whatever extension reportFullPath has.
      doc.Save(reportFullPath, FormatType.Doc);      
      doc.Close();
    }

    /// <summary>
    /// Returns false on any exception instead of throwing; the documents and converter are closed
    /// either way.
    /// </summary>
    internal bool ConvertWordToPdf(string wordDocFullPath, string pdfDocFullPath)
    {
      WordDocument doc = null;
      PdfDocument pdfDoc = null;
      var docToPdfConverter = new DocToPDFConverter();
      try
      {
        // FormatType.Automatic lets DocIO detect the format from the file, so the .doc written by
        // CreateTechnicalReport loads here.
        doc = new WordDocument(wordDocFullPath, FormatType.Automatic);

        pdfDoc = docToPdfConverter.ConvertToPDF(doc);
        pdfDoc.Save(pdfDocFullPath);
        
        return true;
      }
      catch (Exception)
      {
        return false;
      }
      finally
      {
        doc?.Close();
        pdfDoc?.Close();
        docToPdfConverter.Dispose();
      }
    }

    /// <summary>
    /// Every style except Normal first inherits Normal (Calibri 10 pt, no spacing before or after)
    /// and then overrides only what differs. An override of this method must keep the names that
    /// the writers apply.
    /// </summary>
    protected virtual void CreatePageStyles(WordDocument doc)
    {
      var normalStyle = doc.AddParagraphStyle("Normal") as WParagraphStyle;
      if (normalStyle != null)
      {
        normalStyle.CharacterFormat.FontName = "Calibri";
        normalStyle.CharacterFormat.FontSize = 10f;
        normalStyle.ParagraphFormat.BeforeSpacing = 0;
        normalStyle.ParagraphFormat.AfterSpacing = 0;
        normalStyle.ParagraphFormat.LineSpacing = 10f;
      }

      var tableContentStyle = doc.AddParagraphStyle("TableContent") as WParagraphStyle;
      if (tableContentStyle != null)
      {
        tableContentStyle.ApplyBaseStyle("Normal");
        tableContentStyle.ParagraphFormat.LineSpacing = 12f;
      }

      var headerStyle = doc.AddParagraphStyle("Header") as WParagraphStyle;
      if (headerStyle != null)
      {
        headerStyle.ApplyBaseStyle("Normal");
        headerStyle.CharacterFormat.FontSize = 8f;
        headerStyle.ParagraphFormat.AfterSpacing = 0;
      }

      var headerBoldStyle = doc.AddParagraphStyle("HeaderBold") as WParagraphStyle;
      if (headerBoldStyle != null)
      {
        headerBoldStyle.ApplyBaseStyle("Normal");
        headerBoldStyle.CharacterFormat.FontSize = 8f;
        headerBoldStyle.CharacterFormat.Bold = true;
        headerBoldStyle.ParagraphFormat.AfterSpacing = 0;
      }

      var specificationTextStyle = doc.AddParagraphStyle("SpecificationText") as WParagraphStyle;
      if (specificationTextStyle != null)
      {
        specificationTextStyle.ApplyBaseStyle("Normal");
        specificationTextStyle.ParagraphFormat.AfterSpacing = 0;
      }      

      var bodyStyle = doc.AddParagraphStyle("Body") as WParagraphStyle;
      if (bodyStyle != null)
      {
        bodyStyle.ApplyBaseStyle("Normal");
        bodyStyle.CharacterFormat.FontSize = 10f;
      }

      var bodyBoldStyle = doc.AddParagraphStyle("BodyBold") as WParagraphStyle;
      if (bodyBoldStyle != null)
      {
        bodyBoldStyle.ApplyBaseStyle("Normal");
        bodyBoldStyle.CharacterFormat.FontSize = 10f;
        bodyBoldStyle.CharacterFormat.Bold = true;
      }

      var heading1Style = doc.AddParagraphStyle("Heading1") as WParagraphStyle;
      if (heading1Style != null)
      {
        heading1Style.ApplyBaseStyle("Normal");
        heading1Style.CharacterFormat.FontName = "Calibri Light";
        heading1Style.CharacterFormat.FontSize = 16f;
        heading1Style.CharacterFormat.TextColor = Color.FromArgb(46, 116, 181);
        heading1Style.ParagraphFormat.BeforeSpacing = 12f;
        heading1Style.ParagraphFormat.AfterSpacing = 0f;
        // Keep and KeepFollow hold the heading together and on the same page as the paragraph
        // after it; outline level 1 makes it a top-level heading for Word's navigation and table
        // of contents.
        heading1Style.ParagraphFormat.Keep = true;
        heading1Style.ParagraphFormat.KeepFollow = true;
        heading1Style.ParagraphFormat.OutlineLevel = OutlineLevel.Level1;
      }

      var tableTitle = doc.AddParagraphStyle("TableTitle") as WParagraphStyle;
      if (tableTitle != null)
      {
        tableTitle.ApplyBaseStyle("Normal");        
        tableTitle.CharacterFormat.FontSize = 14f;
        tableTitle.CharacterFormat.Bold = true;
      }

      var footerStyle = doc.AddParagraphStyle("Footer") as WParagraphStyle;
      if (footerStyle != null)
      {
        footerStyle.ApplyBaseStyle("Normal");
        footerStyle.CharacterFormat.FontName = "Calibri";
        footerStyle.CharacterFormat.FontSize = 8f;
        footerStyle.ParagraphFormat.BeforeSpacing = 0f;
        footerStyle.ParagraphFormat.AfterSpacing = 0f;
        footerStyle.ParagraphFormat.Keep = true;
        footerStyle.ParagraphFormat.KeepFollow = true;
      }
    }

    protected abstract void WritePresentationPage(IWSection section, Project p);

    /// <summary>
    /// Writes a one-row, two-cell table into the section header: project name, customer and date on
    /// the left, the company logo on the right.
    /// </summary>
    protected virtual void WriteHeader(IWSection section, Project p)
    {
      var headerTable = section.HeadersFooters.Header.AddTable();
      var rowFormat = new RowFormat();
      rowFormat.Paddings.Top = 0f;
      rowFormat.Paddings.Bottom = 0f;
      // Setting every border to single and then switching off all but the bottom leaves one rule
      // under the header.
      rowFormat.Borders.BorderType = BorderStyle.Single;
      rowFormat.Borders.Horizontal.BorderType = BorderStyle.None;
      rowFormat.Borders.Vertical.BorderType = BorderStyle.None;
      rowFormat.Borders.Top.BorderType = BorderStyle.None;
      rowFormat.Borders.Left.BorderType = BorderStyle.None;
      rowFormat.Borders.Right.BorderType = BorderStyle.None;
      headerTable.ResetCells(1, 2, rowFormat, TableWidth);
      // 300 plus 200 matches TableWidth, so the two cells span the full table.
      headerTable[0, 0].Width = 300;           
      headerTable[0, 1].Width = 200;

      var cellIndex = 0;
      var headerParagraph = headerTable[0, cellIndex].AddParagraph() as WParagraph;
      // With a null project the left cell stays empty, but the logo is still inserted.
      if (headerParagraph != null && p != null)
      {
        headerParagraph.ParagraphFormat.HorizontalAlignment = HorizontalAlignment.Left;
        headerParagraph.ApplyStyle("Header");
        var text = $"{GetText("_lblProjectTreeControlTitle")}: {p.Name}";
        AppendLine(headerParagraph, text);

        text = $"{GetText("_lblCustomerName")}: {p.Customer.Name}";
        AppendLine(headerParagraph, text);

        text = $"{GetText("_lblDate")}: {p.Date.ToShortDateString()}";
        AppendLine(headerParagraph, text);
      }

      // The logo is scaled to fit within 160 by 54 points in the right cell and is aligned right.
      cellIndex += 1;
      //Insert image
      InsertImageInTable(headerTable, 0, cellIndex, 160, 54, Program.Company.LogoReport,
        HorizontalAlignment.Right);
    }

    protected virtual void WriteFooter(IWSection section)
    {
      var footerTable = section.HeadersFooters.Footer.AddTable();
      var rowFormat = new RowFormat();
      rowFormat.Paddings.Top = 0f;
      rowFormat.Paddings.Bottom = 0f;
      // Only the top border is left on, which draws a rule above the footer.
      rowFormat.Borders.BorderType = BorderStyle.Single;
      rowFormat.Borders.Horizontal.BorderType = BorderStyle.None;
      rowFormat.Borders.Vertical.BorderType = BorderStyle.None;
      rowFormat.Borders.Bottom.BorderType = BorderStyle.None;
      rowFormat.Borders.Left.BorderType = BorderStyle.None;
      rowFormat.Borders.Right.BorderType = BorderStyle.None;
      footerTable.ResetCells(1, 2, rowFormat, TableWidth);

      footerTable[0, 0].Width = 400;
      // The right cell takes what is left of TableWidth: 500 minus 400 is 100 points.
      footerTable[0, 1].Width = TableWidth - footerTable[0, 0].Width;

      // The translated pattern has its #Year#, #CompanyName#, #InfoEmail# and #Web# placeholders
      // replaced; a placeholder absent from the pattern leaves it unchanged.
      var footerText = GetText("ReportFooterTextPattern").Replace("#Year#",
        DateTime.Today.Year.ToString(CultureInfo.InvariantCulture));
      footerText = footerText.Replace("#CompanyName#", Program.Company.Name);
      footerText = footerText.Replace("#InfoEmail#", Program.Company.InfoMail);
      footerText = footerText.Replace("#Web#", Program.Company.Web);
      var paragraph = footerTable[0, 0].AddParagraph();
      paragraph.ApplyStyle("HeaderBold");
      paragraph.ParagraphFormat.BeforeSpacing = 1;
      paragraph.AppendText(footerText);

      paragraph = footerTable[0, 1].AddParagraph();
      paragraph.ApplyStyle("HeaderBold");
      paragraph.ParagraphFormat.BeforeSpacing = 1;
      paragraph.ParagraphFormat.HorizontalAlignment = HorizontalAlignment.Right;
      // The page and page-count fields are filled in at layout, giving for example "P. 2/5" on
      // every page.
      paragraph.AppendText("P. ");
      paragraph.AppendField("Page", FieldType.FieldPage);
      paragraph.AppendText("/");
      paragraph.AppendField("Page", FieldType.FieldNumPages);
      // A blank line separates the page number from the software name and version lines.
      AppendLine(paragraph, " ");
      AppendLine(paragraph, Program.Company.SoftwareName);
      AppendLine(paragraph, "Version v"+ Program.GetAppVersion());
    }

    protected abstract void WriteProductItemReport(IWSection section, ProjectItem pItem);

    /// <summary>
    /// The newline goes into the same text range as the text, so successive lines stay inside one
    /// paragraph instead of starting new ones.
    /// </summary>
    protected IWTextRange AppendLine(IWParagraph paragraph, string text)
    {
      return paragraph.AppendText(text + "\n");
    }

    /// <summary>
    /// Scales the image to fit inside maxImageWidth by maxImageHeight, keeping its aspect ratio by
    /// using the smaller of the two ratios. For example, an 800 by 300 image in a 160 by 54 box
    /// gives xRatio 0.2 and yRatio 0.18, so it is drawn at 144 by 54. Smaller images are enlarged
    /// the same way, since the ratio can exceed 1.
    /// </summary>
    protected static void InsertImageInTable(IWTable table, int row, int col, int maxImageWidth, int maxImageHeight,
      Image image, HorizontalAlignment alignment = HorizontalAlignment.Center)
    {
      var imageParagraph = table[row, col].AddParagraph();
      var imageSize = new SizeF(image.Width, image.Height);

      if (imageParagraph != null)
      {
        imageParagraph.ParagraphFormat.HorizontalAlignment = HorizontalAlignment.Left;

        var xRatio = maxImageWidth / imageSize.Width;
        var yRatio = maxImageHeight / imageSize.Height;
        var ratio = Math.Min(xRatio, yRatio);

        imageSize.Width *= ratio;
        imageSize.Height *= ratio;        

        // The paragraph was just added to the cell, so the appended picture is its first item,
        // Items[0].
        imageParagraph.AppendPicture(image);
        ((WPicture) imageParagraph.Items[0]).Width = imageSize.Width;
        ((WPicture) imageParagraph.Items[0]).Height = imageSize.Height;
        imageParagraph.ParagraphFormat.HorizontalAlignment = alignment;
      }
    }    

    /// <summary>
    /// This overload always adds a line break after the title.
    /// </summary>
    protected void AppendLineTitleMode(IWParagraph paragraph, string titleText)
    {
      AppendLineTitleMode(paragraph, titleText, true);
    }

    protected void AppendLineTitleMode(IWParagraph paragraph, string titleText, bool insertLineBreak)
    {
      // The 12 pt bold formatting applies to this text range only, not to the paragraph or its
      // style.
      var tr = paragraph.AppendText(titleText);
      tr.CharacterFormat.FontSize = 12f;
      tr.CharacterFormat.Bold = true;

      if (!insertLineBreak) return;
      AppendLineBreak(paragraph);
    }    

    /// <summary>
    /// AppendLine adds its own newline, so this appends two newline characters in total.
    /// </summary>
    protected void AppendLineBreak(IWParagraph paragraph)
    {
      AppendLine(paragraph, "\n");
    }

    /// <summary>
    /// Each page break sits in its own new paragraph at the end of the section.
    /// </summary>
    protected void AddPageBreak(IWSection section)
    {
      var par = section.AddParagraph();
      par.AppendBreak(BreakType.PageBreak);
    }

    /// <summary>
    /// Uses the language of the report being built; LanguageCode is unset until
    /// CreateTechnicalReport runs.
    /// </summary>
    protected string GetText(string key)
    {
      return Translator.GetText(key, LanguageCode);
    }

    protected string GetTextEndedWith(string key, string endsWith)
    {
      return Translator.GetTextEndedWith(key, endsWith, LanguageCode);
    }
  }

}

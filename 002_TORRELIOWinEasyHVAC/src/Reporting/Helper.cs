/*
 * Exports a project report from the UI and builds bordered tables for report documents.
 * PrintProject asks the user for a target file and has an AirDiffuserReport write the project as a
 * Word document. For PDF output it writes that document to the app temp folder first, converts it,
 * and then opens the result with the default program. CreateTable adds a table to a DocIO section
 * with chosen outer and inner borders, equal column widths and vertically centred cells.
 */
using System;
using System.Windows.Forms;
using TORRELIO.WinEasyHVAC.Common.Ui;
using TORRELIO.WinEasyHVAC.ProjectModel;
using TORRELIO.WinEasyHVAC.Services;
using Syncfusion.DocIO.DLS;
using BorderStyle = Syncfusion.DocIO.DLS.BorderStyle;

namespace TORRELIO.WinEasyHVAC.Reporting
{
  internal class Helper
  {
    internal static void PrintProject(Project project, ReportOptions options, TorrelioBaseForm parentForm)
    {
      var filename = project.Name;
      // The project name, passed through GetSafeFilename with '_' as the replacement character,
      // becomes the suggested file name.
      filename = IoServices.GetSafeFilename(filename, '_');
      var report = new AirDiffuserReport(options);
      var saveFileDialog = new SaveFileDialog
      {
        FileName = filename,
        Filter = @"PDF (*.pdf)|*.pdf",
        InitialDirectory = Program.GetUserMyDocumentsAppFolder(),
        RestoreDirectory = true
      };

      // Word output replaces the PDF filter, so the dialog offers only one file type.
      if (options.UseWordFormat) saveFileDialog.Filter = @"MS Word document (*.doc)|*.doc";

      if (saveFileDialog.ShowDialog() == DialogResult.OK)
      {
        // The wait cursor is set and the form repainted before generation, which runs
        // synchronously below.
        parentForm.ShowWaitCursor();
        parentForm.Refresh();
        var written = true;
        if (options.UseWordFormat)
        {
            report.CreateTechnicalReport(saveFileDialog.FileName, project, Program.AppSettings.ReportLanguageCode);
        }
        else
        {
          // PDF output goes through a Word file in the temp folder, which is created if absent;
          // the converter's result decides whether the PDF is opened.
          var tempFolder = Program.GetAppTempFolderPath();
          if (!IoServices.ExistsFolder(tempFolder)) IoServices.CreateFolder(tempFolder);
          var tempFullFilename = tempFolder + "tempDoc.doc";
          report.CreateTechnicalReport(tempFullFilename, project, Program.AppSettings.ReportLanguageCode);
          written = report.ConvertWordToPdf(tempFullFilename, saveFileDialog.FileName);
        }

        parentForm.RestoreCursor();
        // A failed conversion opens nothing, not an older file of the same name.
        if (written) IoServices.OpenWithDefaultProgram(saveFileDialog.FileName);
      }

      // The temp folder is removed whether or not the dialog was confirmed, which discards the
      // intermediate document.
      IoServices.DeleteFolder(Program.GetAppTempFolderPath());
    }

    internal static IWTable CreateTable(IWSection section, int rows, int columns,            
      bool topBorder = false, bool bottomBorder = false,
      bool leftBorder = false, bool rightBorder = false, 
      bool verticalBorder = false, bool horizontalBorder = false,
      int tableWidth = 500, int rowHeight = -1)
    {
      var table = section.AddTable();

      // All borders start single at width 1; each side below is then kept or switched off by its
      // flag.
      var rowFormat = new RowFormat {Borders = {BorderType = BorderStyle.Single, LineWidth = 1f}};

      if (leftBorder) rowFormat.Borders.Left.BorderType = BorderStyle.Single;
       else rowFormat.Borders.Left.BorderType = BorderStyle.None;

      if (rightBorder) rowFormat.Borders.Right.BorderType = BorderStyle.Single;
      else rowFormat.Borders.Right.BorderType = BorderStyle.None;              
      
      if (topBorder) rowFormat.Borders.Top.BorderType = BorderStyle.Single;
      else rowFormat.Borders.Top.BorderType = BorderStyle.None;

      if (bottomBorder) rowFormat.Borders.Bottom.BorderType = BorderStyle.Single;
      else rowFormat.Borders.Bottom.BorderType = BorderStyle.None;
      
      if (verticalBorder) rowFormat.Borders.Vertical.BorderType = BorderStyle.Single;
      else rowFormat.Borders.Vertical.BorderType = BorderStyle.None;

      if (horizontalBorder) rowFormat.Borders.Horizontal.BorderType = BorderStyle.Single;
      else rowFormat.Borders.Horizontal.BorderType = BorderStyle.None;

      table.ResetCells(rows, columns, rowFormat, tableWidth);
      // Integer division: with the default width 500 and 3 columns, each cell gets 166, so the
      // columns can total slightly less than tableWidth.
      var colWidth = tableWidth / columns;
      for (var i = 0; i < table.Rows.Count; i++)
      {
        // A positive rowHeight sets a minimum that rows can still grow beyond; the default -1
        // leaves the heights set by ResetCells.
        if (rowHeight > 0)
        {
          table.Rows[i].Height = rowHeight;
          table.Rows[i].HeightType = TableRowHeightType.AtLeast;
        }

        for (var j = 0; j < columns; j++)
        {
          var cell = table[i, j];
          cell.Width = colWidth;
          cell.CellFormat.VerticalAlignment = VerticalAlignment.Middle;
        }        
      }
      return table;
    }
  }
}

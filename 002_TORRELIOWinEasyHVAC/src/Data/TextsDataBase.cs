/*
 * Reads the application texts from an XML file once, when the class is first used, and keeps them
 * in a single static instance.
 */
using System.Data;

namespace TORRELIO.WinEasyHVAC.Data
{
    sealed class TextsDataBase
    {
        static readonly TextsDataBase Instancia = new TextsDataBase();
        readonly DataTable _dtTexts;

        TextsDataBase()
        {
            _dtTexts = GetAppTextsDataTableFromXml();
        }

        internal static DataTable GetTextsDataTable()
        {
            return Instancia._dtTexts;
        }

        static DataTable GetAppTextsDataTableFromXml()
        {
            // The file name is appended directly, so GetAppPath must end with a path separator.
            var fullFileName= Program.GetAppPath() + @"AppTexts.xml";
            var data = new DataSet();
            data.ReadXml(fullFileName);
            // Returns null when the file has no table named AppTexts.
            return data.Tables["AppTexts"];
        }
    }
}

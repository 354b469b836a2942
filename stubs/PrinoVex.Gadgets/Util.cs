// Stand-in for the maker's utility library PrinoVex.Gadgets, which no registry serves. It is
// written from its callers, with only the members that they use.
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PrinoVex.Gadgets
{
    /// <summary>
    /// The buttons that an alert offers.
    /// </summary>
    public enum Choice
    {
        OK
    }

    public static class Util
    {
        /// <summary>
        /// Shows p_strMessage in a message box captioned p_strCaption.
        /// </summary>
        public static DialogResult ShowAlert(string p_strCaption, string p_strMessage, Choice p_oChoice = Choice.OK)
        {
            return MessageBox.Show(p_strMessage, p_strCaption, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Writes the table to p_strPath as UTF-8 CSV, one line a row, the column names first when
        /// p_bWriteHeader is true. A value holding a comma, a quote or a line break is quoted, its
        /// quotes doubled.
        /// </summary>
        public static void CreateCSVFile(DataTable p_oTable, string p_strPath, bool p_bWriteHeader)
        {
            StringBuilder sbCsv = new StringBuilder();
            if (p_bWriteHeader)
            {
                sbCsv.AppendLine(string.Join(",", p_oTable.Columns.Cast<DataColumn>().Select(oColumn => Quote(oColumn.ColumnName))));
            }
            foreach (DataRow oRow in p_oTable.Rows)
            {
                sbCsv.AppendLine(string.Join(",", oRow.ItemArray.Select(oValue => Quote(oValue.ToString()))));
            }
            File.WriteAllText(p_strPath, sbCsv.ToString(), Encoding.UTF8);
        }

        private static string Quote(string p_strValue)
        {
            return p_strValue.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? p_strValue : "\"" + p_strValue.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// The licence check. No licence can be had or made here, so it always refuses and the
        /// program runs as the trial.
        /// </summary>
        public static bool IsFullVersion()
        {
            return false;
        }
    }
}

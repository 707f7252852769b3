/*
 * Copies a DataGridView's header texts and cell values into the first sheet of a new Excel
 * workbook through COM interop, then leaves Excel open and visible for the user. Errors during the
 * copy are shown in a message instead of being thrown.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace ControlaBases.Classes
{
    class ExportaExcel
    {
        public static void exportaExcel(DataGridView dgv, string pasta, string nomeArquivo)
        {
            Excel.Application excel;
            Excel.Worksheet worksheet;
            Excel.Workbook workbook;

            excel = new Excel.Application();

            workbook = excel.Workbooks.Add();

            try
            {
                worksheet = (Excel.Worksheet)workbook.Sheets["Plan1"];
                worksheet = workbook.ActiveSheet;
                worksheet.Name = "Exportado de um DataGridView";

                // Row 1 holds the headers. Excel cells are 1-based, so grid column 0 goes to sheet
                // column 1.
                for (int i = 1; i < dgv.Columns.Count + 1; i++)
                {
                    worksheet.Cells[1, i] = dgv.Columns[i - 1].HeaderText;
                }

                // Count - 1 skips the last row, which is the grid's new-row placeholder when
                // adding rows is allowed; a null cell value is written as an empty cell.
                for (int i = 0; i < dgv.Rows.Count - 1; i++)
                {
                    for (int j = 0; j < dgv.Columns.Count; j++)
                    {
                        // Grid row i lands on sheet row i + 2, under the header. For example, grid
                        // row 0, column 2 goes to sheet row 2, column 3.
                        worksheet.Cells[i + 2, j + 1] = Convert.ToString(dgv.Rows[i].Cells[j].Value);
                    }
                }

                excel.Visible = true;

                Alert.Informacao("Arquivo criado com sucesso");

            }
            catch (Exception ex)
            {
                Alert.Erro("Local: " + ex.Source + "\nErro:" + ex.Message);
            }
        }

    }
}

// Stand-in for Microsoft.Office.Interop.Excel, written for this project from what
// Classes/ExportaExcel.cs calls. Excel itself cannot run here: a workbook keeps its cells in
// memory, and making the application visible writes every sheet to a CSV file and prints where.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Workbooks keep their sheets and cell values in memory, and reading Cells[row, column] gives
    /// the stored value, or null for an unset cell, unlike Excel, where it gives a Range object.
    /// </summary>
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        /// <summary>Folder the CSV files go to when the application is made visible.</summary>
        public static string Pasta = Environment.GetEnvironmentVariable("EXCEL_STANDIN_DIR") ?? Path.Combine(Path.GetTempPath(), "excel-standin");

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                if (!value) return;
                Directory.CreateDirectory(Pasta);
                foreach (var sheet in Workbooks.SelectMany(w => w.Sheets))
                {
                    var arquivo = Path.Combine(Pasta, sheet.Name + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".csv");
                    File.WriteAllText(arquivo, sheet.Cells.ToCsv(), Encoding.UTF8);
                    Console.WriteLine("Excel stand-in: sheet '" + sheet.Name + "' written to " + arquivo);
                }
            }
        }
        private bool _visible;
    }

    public class Workbooks : List<Workbook>
    {
        public Workbook Add()
        {
            var workbook = new Workbook();
            Add(workbook);
            return workbook;
        }
    }

    public class Workbook
    {
        public Sheets Sheets { get; } = new Sheets { new Worksheet { Name = "Plan1" } };
        public Worksheet ActiveSheet => Sheets[0];
    }

    public class Sheets : List<Worksheet>
    {
        public Worksheet this[string name] => this.FirstOrDefault(s => s.Name == name) ?? throw new ArgumentException("Sheet not found: " + name);
    }

    public class Worksheet
    {
        public string Name { get; set; }
        public Range Cells { get; } = new Range();
    }

    public class Range
    {
        private readonly SortedDictionary<int, SortedDictionary<int, object>> _linhas = new SortedDictionary<int, SortedDictionary<int, object>>();

        public object this[int linha, int coluna]
        {
            get { return _linhas.TryGetValue(linha, out var l) && l.TryGetValue(coluna, out var v) ? v : null; }
            set
            {
                if (!_linhas.TryGetValue(linha, out var l)) _linhas[linha] = l = new SortedDictionary<int, object>();
                l[coluna] = value;
            }
        }

        internal string ToCsv()
        {
            var colunas = _linhas.Values.SelectMany(l => l.Keys).DefaultIfEmpty(0).Max();
            var csv = new StringBuilder();
            for (int linha = 1; linha <= (_linhas.Count == 0 ? 0 : _linhas.Keys.Max()); linha++)
            {
                csv.AppendLine(string.Join(";", Enumerable.Range(1, colunas).Select(c => Campo(this[linha, c]))));
            }
            return csv.ToString();
        }

        private static string Campo(object valor)
        {
            var texto = Convert.ToString(valor) ?? "";
            return texto.IndexOfAny(new[] { ';', '"', '\n', '\r' }) >= 0 ? "\"" + texto.Replace("\"", "\"\"") + "\"" : texto;
        }
    }
}

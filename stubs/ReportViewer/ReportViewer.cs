// Stand-in for Microsoft.Reporting.WinForms, written for this project from what
// Classes/AlimentaObjetos.cs calls. The real report renderer is not to be had here: Render reads
// the .rdlc for its title (the first textbox's value, else the file name) and its dataset fields,
// and writes a plain PDF listing the parameters and the data source's rows under those fields.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer
    {
        public LocalReport LocalReport { get; } = new LocalReport();
        public int ZoomPercent { get; set; }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value) { Name = name; Values = new List<string> { value }; }
        public string Name { get; set; }
        public List<string> Values { get; }
    }

    public class Warning
    {
        public string Message { get; set; }
    }

    public class LocalReport
    {
        private readonly List<ReportParameter> _parametros = new List<ReportParameter>();

        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();
        public string ReportPath { get; set; }
        public bool EnableExternalImages { get; set; }

        /// <summary>
        /// Any parameter name is accepted and kept here, and a later parameter with the same name
        /// replaces the earlier one; the real LocalReport rejects a name that the report definition
        /// does not declare.
        /// </summary>
        public void SetParameters(IEnumerable<ReportParameter> parametros)
        {
            foreach (var p in parametros ?? Enumerable.Empty<ReportParameter>())
            {
                _parametros.RemoveAll(x => x.Name == p.Name);
                _parametros.Add(p);
            }
        }

        public void Refresh() { }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            // This stub produces only PDF and ignores deviceInfo, whereas the real LocalReport
            // also renders formats such as Excel, Word and Image and takes its page settings from
            // deviceInfo.
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("The report stand-in renders PDF only, not " + format);

            var rdlc = XDocument.Load(ReportPath);
            var titulo = rdlc.Descendants().Where(e => e.Name.LocalName == "Textbox")
                .SelectMany(t => t.Descendants().Where(e => e.Name.LocalName == "Value"))
                .Select(v => v.Value.Trim()).FirstOrDefault(v => v.Length > 0 && !v.StartsWith("="))
                ?? Path.GetFileNameWithoutExtension(ReportPath);

            var linhas = new List<string> { titulo, "" };
            linhas.AddRange(_parametros.Select(p => p.Name + ": " + string.Join(", ", p.Values)));
            foreach (var fonte in DataSources)
            {
                // Only DataTable sources are drawn; any other value, such as a list of objects
                // that the real ReportDataSource accepts, is skipped without a warning.
                var tabela = fonte.Value as DataTable;
                if (tabela == null) continue;
                var campos = rdlc.Descendants().Where(e => e.Name.LocalName == "Field")
                    .Select(f => f.Elements().FirstOrDefault(e => e.Name.LocalName == "DataField")?.Value ?? (string)f.Attribute("Name"))
                    .Where(c => tabela.Columns.Contains(c)).ToList();
                if (campos.Count == 0) campos = tabela.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
                linhas.Add("");
                linhas.Add(string.Join(" | ", campos));
                foreach (DataRow row in tabela.Rows)
                    linhas.Add(string.Join(" | ", campos.Select(c => Convert.ToString(row[c]))));
                linhas.Add("");
                linhas.Add("Total: " + tabela.Rows.Count);
            }

            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            warnings = new Warning[0];
            return Pdf(linhas);
        }

        /// <summary>A plain PDF: landscape A4 pages of Courier text, 50 lines a page.</summary>
        private static byte[] Pdf(List<string> linhas)
        {
            var paginas = new List<string>();
            for (int i = 0; i < Math.Max(1, linhas.Count); i += 50)
            {
                var conteudo = new StringBuilder("BT /F1 8 Tf 30 560 Td 10 TL\n");
                foreach (var linha in linhas.Skip(i).Take(50))
                    conteudo.Append('(').Append(Texto(linha.Length > 160 ? linha.Substring(0, 160) : linha)).Append(") Tj T*\n");
                paginas.Add(conteudo.Append("ET").ToString());
            }

            var objetos = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", paginas.Select((p, i) => (4 + 2 * i) + " 0 R")) + "] /Count " + paginas.Count + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>"
            };
            for (int i = 0; i < paginas.Count; i++)
            {
                objetos.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 842 595] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                objetos.Add("<< /Length " + Latin1.GetByteCount(paginas[i]) + " >>\nstream\n" + paginas[i] + "\nendstream");
            }

            var pdf = new StringBuilder("%PDF-1.4\n");
            var posicoes = new List<int>();
            for (int i = 0; i < objetos.Count; i++)
            {
                posicoes.Add(Latin1.GetByteCount(pdf.ToString()));
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objetos[i]).Append("\nendobj\n");
            }
            int xref = Latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objetos.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (var p in posicoes) pdf.Append(p.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objetos.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Latin1.GetBytes(pdf.ToString());
        }

        private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

        private static string Texto(string s)
        {
            var texto = new StringBuilder();
            foreach (var c in s ?? "")
            {
                if (c == '(' || c == ')' || c == '\\') texto.Append('\\').Append(c);
                else if (c < 32) texto.Append(' ');
                else texto.Append(c > 255 ? '?' : c);
            }
            return texto.ToString();
        }
    }
}

using System.Collections.Generic;
using System.Globalization;
using Microsoft.VisualBasic.FileIO;

namespace PriveRo.SyvotroPlus.PlugIns.PluginGeneral.PrjConvertors.BaseTiffConvertor;

/// <summary>
/// One EPSG table, read from a CSV file whose first line names the columns. A row is found by the
/// code in its first column; the parsing is the framework's TextFieldParser.
/// </summary>
internal class CSVReader
{
    private Dictionary<string, int> columns = new Dictionary<string, int>();
    private Dictionary<string, string[]> rows = new Dictionary<string, string[]>();

    public CSVReader(string fileName)
    {
        using (TextFieldParser parser = new TextFieldParser(fileName))
        {
            parser.SetDelimiters(",");
            parser.HasFieldsEnclosedInQuotes = true;

            string[] header = parser.ReadFields();
            for (int i = 0; i < header.Length; i++)
            {
                columns[header[i]] = i;
            }
            while (!parser.EndOfData)
            {
                string[] row = parser.ReadFields();
                rows[row[0]] = row;
            }
        }
    }

    /// <summary>
    /// The field of the named column in the row of the code; null for an unknown code or column and
    /// for an empty field.
    /// </summary>
    public string GetValue(int code, string column)
    {
        string[] row;
        int index;
        if (!rows.TryGetValue(code.ToString(CultureInfo.InvariantCulture), out row) ||
            !columns.TryGetValue(column, out index) || index >= row.Length || row[index].Length == 0)
        {
            return null;
        }
        return row[index];
    }
}

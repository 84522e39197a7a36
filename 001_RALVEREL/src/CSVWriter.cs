using System.IO;
using System.Text;

namespace RALVEREL
{
    /// <summary>
    /// The writer overwrites the file, because append is false, and writes UTF-8.
    /// </summary>
    public class CSVWriter : StreamWriter
    {
        public CSVWriter(string filename) : base(filename, false, Encoding.UTF8)
        {
        }
        
        public void WriteRow(CSVRow row)
        {
            StringBuilder builder = new StringBuilder();
            bool firstColumn = true;
            
            foreach (string value in row)
            {
                // Add separator if this isn't the first value
                if (!firstColumn)
                    builder.Append(',');
                // Implement special handling for values that contain comma or quote
                // Enclose in quotes and double up any double quotes
                if (value.IndexOfAny(new char[] { '"', ',' }) != -1)
                    builder.AppendFormat("\"{0}\"", value.Replace("\"", "\"\""));
                else
                    builder.Append(value);
                firstColumn = false;
            }

            // The built text is stored on the row, so callers can read back what was written.
            row.LineText = builder.ToString();
            
            WriteLine(row.LineText);
        }
    }
}

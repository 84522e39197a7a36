/*
 * A list of field values plus the line text that CSVWriter.WriteRow last built from them.
 */
using System.Collections.Generic;

namespace RALVEREL
{
    public class CSVRow: List<string>
    {
        public string LineText { get; set; }
        
        public CSVRow():base()
        {
        }
    }
}

/*
 * Turns a grid from CSVReader.SplitCsvGrid, indexed [field, line], into nested dictionaries keyed
 * first by each header-line cell and then by each line's first cell, with Row and Column slicing
 * the grid along either index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RALVEREL
{
    public static class CSVExtensions
    {
        /// <summary>
        /// Example: the lines "key,en,fr" and "yes,Yes,Oui" give dict["en"]["yes"] == "Yes" and
        /// dict["fr"]["yes"] == "Oui". Blank cells and blank keys are skipped, and a repeated line
        /// key keeps its first value. A repeated header cell makes dict.Add throw.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> ToDictionary(this string[,] grid)
        {
            var dict = new Dictionary<string, Dictionary<string, string>>();
            var rows = grid.Row(0);
            var header = grid.Column(0);
            for (int i = 1; i < rows.Length; i++)
            {
                if (!string.IsNullOrWhiteSpace(rows[i]))
                {
                    var row = new Dictionary<string, string>();
                    var columns = grid.Column(i);
                    for (int j = 1; j < header.Length; j++)
                    {
                        if (!string.IsNullOrWhiteSpace(columns[j]))
                        {
                            if (!string.IsNullOrWhiteSpace(header[j]))
                            {
                                if (!row.ContainsKey(header[j]))
                                {
                                    row.Add(header[j], columns[j]);
                                }
                            }
                        }
                    }
                    dict.Add(rows[i], row);
                }
            }
            return dict;
        }
        public static T[] Column<T>(this T[,] mat, int index)
        {
            return Enumerable.Range(0, mat.GetLength(1)).Select(x => mat[index, x]).ToArray();
        }
        public static T[] Row<T>(this T[,] mat, int index)
        {
            return Enumerable.Range(0, mat.GetLength(0)).Select(x => mat[x, index]).ToArray();
        }
    }
}

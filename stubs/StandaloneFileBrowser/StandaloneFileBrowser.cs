// Stand-in for UnityStandaloneFileBrowser (SFB): no dialog is shown; the user's choice is the files put in the folder
// "file-dialog" under the player's data folder (GAME_DATA_DIR), none when it is missing or empty.
using System;

namespace SFB
{
    public struct ExtensionFilter
    {
        public string Name;
        public string[] Extensions;

        public ExtensionFilter(string filterName, params string[] filterExtensions)
        {
            Name = filterName;
            Extensions = filterExtensions;
        }
    }

    public static class StandaloneFileBrowser
    {
        /// <summary>Returns the files of the "file-dialog" folder in name order (the first only without multiselect).</summary>
        public static string[] OpenFilePanel(string title, string directory, ExtensionFilter[] extensions, bool multiselect)
        {
            string folder = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "file-dialog");
            if (!System.IO.Directory.Exists(folder)) return Array.Empty<string>();
            string[] files = System.IO.Directory.GetFiles(folder);
            Array.Sort(files, StringComparer.Ordinal);
            return multiselect || files.Length == 0 ? files : new[] { files[0] };
        }
    }
}

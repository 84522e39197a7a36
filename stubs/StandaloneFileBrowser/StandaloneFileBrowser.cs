// Stand-in for UnityStandaloneFileBrowser (SFB): there is no file dialog, so no file is ever chosen.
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
        /// <summary>Returns an empty array: nothing was chosen.</summary>
        public static string[] OpenFilePanel(string title, string directory, ExtensionFilter[] extensions, bool multiselect)
        {
            return Array.Empty<string>();
        }
    }
}

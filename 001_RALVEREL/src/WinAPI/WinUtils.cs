using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace WinAPI
{
    /// <summary>
    /// File-system and registry chores of the Windows desktop edition: run-as-administrator for
    /// the game's executable, open file rights on the install folder (so the launcher can patch
    /// it without elevation), and removing a folder tree.
    /// </summary>
    public static class WinUtils
    {
        private const string LayersKey = @"Software\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers";
        private const string RunAsAdmin = "~ RUNASADMIN";

        /// <summary>The folder the executable runs in.</summary>
        public static string CurrentDirectory => Environment.CurrentDirectory;

        /// <summary>
        /// Marks &lt;CurrentDirectory&gt;\&lt;projectName&gt;.exe to start elevated from now on
        /// (the current user's compatibility layer), unless it already is.
        /// </summary>
        public static void SetAdministrator(string projectName)
        {
            if (!OperatingSystem.IsWindows() || string.IsNullOrEmpty(projectName))
                return;

            string exePath = Path.Combine(CurrentDirectory, projectName + ".exe");

            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(LayersKey))
            {
                if (key == null)
                    return;

                string current = key.GetValue(exePath) as string;
                if (current != null && current.Contains("RUNASADMIN"))
                    return;

                key.SetValue(exePath, string.IsNullOrEmpty(current) ? RunAsAdmin : current + " RUNASADMIN");
            }
        }

        /// <summary>
        /// Replaces the Users group's rules on the folder, every sub-folder and every file with a
        /// full-control rule, going down the whole tree.
        /// </summary>
        public static void AddRemoveRuleRecursive(string directory)
        {
            if (!OperatingSystem.IsWindows() || !Directory.Exists(directory))
                return;

            SecurityIdentifier users = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);

            DirectoryInfo dirInfo = new DirectoryInfo(directory);
            DirectorySecurity dirSecurity = dirInfo.GetAccessControl();
            dirSecurity.PurgeAccessRules(users);
            dirSecurity.AddAccessRule(new FileSystemAccessRule(users, FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
            dirInfo.SetAccessControl(dirSecurity);

            foreach (FileInfo file in dirInfo.GetFiles())
            {
                FileSecurity fileSecurity = file.GetAccessControl();
                fileSecurity.PurgeAccessRules(users);
                fileSecurity.AddAccessRule(new FileSystemAccessRule(users, FileSystemRights.FullControl, AccessControlType.Allow));
                file.SetAccessControl(fileSecurity);
            }

            foreach (DirectoryInfo sub in dirInfo.GetDirectories())
                AddRemoveRuleRecursive(sub.FullName);
        }

        /// <summary>Deletes the folder and everything in it, read-only files included.</summary>
        public static void DeleteDirectory(string directory)
        {
            if (!Directory.Exists(directory))
                return;

            foreach (string file in Directory.GetFiles(directory))
            {
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }

            foreach (string sub in Directory.GetDirectories(directory))
                DeleteDirectory(sub);

            File.SetAttributes(directory, FileAttributes.Normal);
            Directory.Delete(directory, false);
        }
    }
}

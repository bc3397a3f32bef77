// Stand-in for the cloud drive's server: a small replacement on this machine. Its address is the setting
// HCL_NETFFICE_URL (by default http://localhost/netffice) and its files are kept in the folder of the setting
// HCL_NETFFICE_DIR (by default Hnc/Netffice under the user's local application data): the drive path
// <address>/<project>/<file> is the file <folder>/<project>/<file>. One session serves every NetfficeUtilProxy.
using System;
using System.IO;

namespace HncOfficeModule
{
    public static class NetfficeDrive
    {
        private static string Setting(string name, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        /// <summary>The drive's address, without a closing slash.</summary>
        public static string Url { get { return Setting("HCL_NETFFICE_URL", "http://localhost/netffice").TrimEnd('/'); } }

        public static string Folder
        {
            get { return Setting("HCL_NETFFICE_DIR", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Hnc", "Netffice")); }
        }

        /// <summary>Whether the user is signed in (the sign-in page signs in, NetfficeLogout ends it).</summary>
        public static bool SignedIn { get; internal set; }

        /// <summary>
        /// The file on this machine that a path names: a drive path names its file in the drive's folder, reached only
        /// while signed in (null otherwise); any other path names itself.
        /// </summary>
        public static string LocalFile(string path)
        {
            if (path == null || !path.StartsWith(Url + "/", StringComparison.OrdinalIgnoreCase)) return path;
            if (!SignedIn) return null;
            string relative = Uri.UnescapeDataString(path.Substring(Url.Length + 1)).Replace('/', Path.DirectorySeparatorChar);
            return Path.Combine(Folder, relative);
        }
    }
}

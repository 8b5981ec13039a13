// Stand-in for the file upload/download web service and its client proxy (the service is not available here):
// the URL is never contacted; the service's files live on this machine under <program folder>/udfiles,
// where a server path such as D:\upload\Ped\a\b.doc becomes udfiles/upload/Ped/a/b.doc. Only the calls the program makes.
using System;
using System.IO;

namespace Zallavo.udfiles
{
    public class UpDownFile
    {
        public UpDownFile(string url)
        {
        }

        /// <summary>Stores a new file: 0 stored, 1 failure, 2 a file of that name already exists.</summary>
        public int UploadFiles(string serverPath, byte[] content)
        {
            try
            {
                if (File.Exists(Local(serverPath))) return 2;
                return UploadFilesDir(serverPath, content);
            }
            catch (Exception) { return 1; }
        }

        /// <summary>Stores a file, replacing one of the same name: 0 success, 1 failure.</summary>
        public int UploadFilesDir(string serverPath, byte[] content)
        {
            try
            {
                string path = Local(serverPath);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, content);
                return 0;
            }
            catch (Exception) { return 1; }
        }

        /// <summary>n 1 renames the file to newName in the same folder, n 2 deletes it: 0 success, 1 failure.</summary>
        public int File_Handle(string serverPath, string Sdir, string newName, int n)
        {
            try
            {
                string path = Local(serverPath);
                if (n == 1)
                {
                    string target = Sibling(path, newName);
                    if (target != path) File.Move(path, target);
                }
                else if (n == 2)
                {
                    if (File.Exists(path)) File.Delete(path);
                }
                else return 1;
                return 0;
            }
            catch (Exception) { return 1; }
        }

        /// <summary>n 0 creates the folder, 1 renames it to newName beside it, 2 deletes it with its content:
        /// 0 success, 1 failure, 2 the folder already exists.</summary>
        public int Folder_Handle(string serverPath, string Sdir, string newName, int n)
        {
            try
            {
                string path = Local(serverPath);
                switch (n)
                {
                    case 0:
                        if (Directory.Exists(path)) return 2;
                        Directory.CreateDirectory(path);
                        return 0;
                    case 1:
                        string target = Sibling(path, newName);
                        if (target == path) return 0;
                        if (Directory.Exists(target)) return 2;
                        if (Directory.Exists(path)) Directory.Move(path, target);
                        else Directory.CreateDirectory(target);
                        return 0;
                    case 2:
                        if (Directory.Exists(path)) Directory.Delete(path, true);
                        return 0;
                }
                return 1;
            }
            catch (Exception) { return 1; }
        }

        /// <summary>The stored file's content; throws when there is no such file, as the service call fails.</summary>
        public byte[] Down(string serverPath)
        {
            return File.ReadAllBytes(Local(serverPath));
        }

        private static string Root
        {
            get { return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "udfiles")); }
        }

        // Maps a server path into the local folder; a path that would leave it is refused.
        private static string Local(string serverPath)
        {
            string p = (serverPath ?? "").Replace('\\', '/');
            if (p.Length > 1 && p[1] == ':') p = p.Substring(2);
            string full = Path.GetFullPath(Path.Combine(Root, p.Trim('/')));
            if (!full.StartsWith(Root + Path.DirectorySeparatorChar)) throw new ArgumentException("path outside the service folder: " + serverPath);
            return full;
        }

        private static string Sibling(string path, string newName)
        {
            if (string.IsNullOrEmpty(newName) || newName.IndexOfAny(new[] { '/', '\\', ':' }) >= 0 || newName == "..")
                throw new ArgumentException("bad name: " + newName);
            return Path.Combine(Path.GetDirectoryName(path), newName);
        }
    }
}

using System;
using System.IO;
using System.Threading.Tasks;

namespace com.lib.compress
{
    /// <summary>
    /// Packs all files of a folder and its sub folders into one file and back. Layout: the file
    /// count (int), then for each file its path relative to the folder (string), its length (int)
    /// and its bytes. Both run on a worker task and report (total size, size done) after each file.
    /// </summary>
    public class UPKFolder
    {
        public static Task PackFolderAsync(string folder, string outPath, ProgressDelegate progress)
        {
            return Task.Run(() => PackFolder(folder, outPath, progress));
        }

        public static Task UnPackFolderAsync(string src, string outPath, ProgressDelegate progress)
        {
            return Task.Run(() => UnPackFolder(src, outPath, progress));
        }

        private static void PackFolder(string folder, string outPath, ProgressDelegate progress)
        {
            string[] files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
            long total = 0;
            foreach (string f in files)
            {
                total += new FileInfo(f).Length;
            }
            long done = 0;
            using (BinaryWriter w = new BinaryWriter(File.Create(outPath)))
            {
                w.Write(files.Length);
                foreach (string f in files)
                {
                    byte[] b = File.ReadAllBytes(f);
                    w.Write(Path.GetRelativePath(folder, f).Replace('\\', '/'));
                    w.Write(b.Length);
                    w.Write(b);
                    done += b.Length;
                    if (progress != null)
                    {
                        progress(total, done);
                    }
                }
            }
        }

        /// <summary>
        /// A stored path that would land outside outPath throws InvalidDataException.
        /// </summary>
        private static void UnPackFolder(string src, string outPath, ProgressDelegate progress)
        {
            string root = Path.GetFullPath(outPath);
            long total = new FileInfo(src).Length;
            using (BinaryReader r = new BinaryReader(File.OpenRead(src)))
            {
                int count = r.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    string name = r.ReadString();
                    byte[] b = r.ReadBytes(r.ReadInt32());
                    string path = Path.GetFullPath(Path.Combine(root, name));
                    if (!path.StartsWith(root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar))
                    {
                        throw new InvalidDataException("bad path in pack: " + name);
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllBytes(path, b);
                    if (progress != null)
                    {
                        progress(total, r.BaseStream.Position);
                    }
                }
            }
        }
    }
}

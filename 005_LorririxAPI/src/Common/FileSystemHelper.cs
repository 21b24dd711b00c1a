/*
 * Static zip and directory helpers built on System.IO and System.IO.Compression. Compress reports
 * any failure as false, while the other methods let exceptions propagate to the caller.
 */
using System.IO;
using System.IO.Compression;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 文件与文件夹操作：压缩（zip）、解压、复制、删除
    /// </summary>
    public static class FileSystemHelper
    {
        /// <summary>
        /// 压缩文件或文件夹；文件夹路径以“\”结尾时只压缩其中的内容，否则连同文件夹本身
        /// </summary>
        /// <returns>成功返回 true</returns>
        public static bool Compress(string src, string archive)
        {
            try
            {
                // The old archive is removed first because both ZipFile.Open in Create mode and
                // CreateFromDirectory fail when the target file already exists.
                if (File.Exists(archive)) File.Delete(archive);
                if (File.Exists(src))
                {
                    using (ZipArchive zip = ZipFile.Open(archive, ZipArchiveMode.Create))
                        zip.CreateEntryFromFile(src, Path.GetFileName(src));
                    return true;
                }
                // Trimming trailing separators decides whether the folder itself is included. For
                // "D:\exam\", dir becomes "D:\exam" and differs from src, so only the contents are
                // zipped. For "D:\exam", dir is unchanged and the folder is zipped as a top-level
                // entry. A src that is neither a file nor a folder throws here, so the method
                // returns false.
                string dir = src.TrimEnd('\\', '/');
                ZipFile.CreateFromDirectory(dir, archive, CompressionLevel.Optimal, dir == src);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 解压到指定文件夹，覆盖已有文件
        /// </summary>
        public static void DeCompress(string archive, string dstDir)
        {
            using (ZipArchive zip = ZipFile.OpenRead(archive))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    string file = Path.Combine(dstDir, entry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    // An entry with an empty Name is a directory entry, so only its folder is
                    // created; file entries overwrite existing files.
                    if (entry.Name != "") entry.ExtractToFile(file, true);
                }
            }
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        public static void DeleteFile(string file)
        {
            if (File.Exists(file)) File.Delete(file);
        }

        /// <summary>
        /// 复制文件夹及其下所有内容，源文件夹不存在时不复制
        /// </summary>
        public static void CopyDir(string src, string dst)
        {
            if (!Directory.Exists(src)) return;
            Directory.CreateDirectory(dst);
            // Files at this level are copied with overwrite, then each subfolder is copied by
            // recursion into a folder of the same name.
            foreach (string f in Directory.GetFiles(src))
                File.Copy(f, Path.Combine(dst, Path.GetFileName(f)), true);
            foreach (string d in Directory.GetDirectories(src))
                CopyDir(d, Path.Combine(dst, Path.GetFileName(d)));
        }

        /// <summary>
        /// 复制文件夹及其下所有内容
        /// </summary>
        public static void CopyDirectory(string src, string dst)
        {
            CopyDir(src, dst);
        }

        /// <summary>
        /// 删除文件夹及其下所有内容
        /// </summary>
        public static void DelTree(string dir)
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }
    }
}

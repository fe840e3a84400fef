/*
 * Wraps file access behind IFileSystemService: a writer opened with a chosen FileMode, a read-only
 * stream, and an existence check.
 */
using System.IO;

namespace SmartStringResources
{
    public class FileSystemService : IFileSystemService
    {
        public TextWriter GetStreamWriter(string path, FileMode fileMode)
        {
            // The writer owns the opened stream, so disposing the writer closes the file.
            return new StreamWriter(File.Open(path, fileMode));
        }

        public Stream OpenFileStream(string path)
        {
            // FileShare.Read lets other readers open the file meanwhile, but not writers.
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        public bool Exists(string path)
        {
            return File.Exists(path);
        }
    }
}

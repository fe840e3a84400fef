/*
 * Declares the file access the package relies on: opening a writer or a read stream for a path,
 * and testing whether a path exists.
 */
using System.IO;

namespace SmartStringResources
{
    public interface IFileSystemService
    {
        TextWriter GetStreamWriter(string path, FileMode fileMode);

        Stream OpenFileStream(string path);

        bool Exists(string path);
    }
}

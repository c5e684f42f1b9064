/*
 * Finds which accepted image type a file actually is by reading its leading bytes and keeping the
 * first detected type that is also in the caller's set.
 */
using Galrobex.Platform.IO;

namespace Galrobex.Platform.MediaModel.Imaging;

public class ImageFileSignatureChecker
{
    public FileType? GetMatchingType(string filePath, ISet<FileType> acceptableImageTypes)
    {
        var fileSignatureInterpreter = new FileSignatureInterpreter();
        using var readStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
        // Intersect keeps the interpreter's order, so when several detected types are accepted,
        // the first one detected wins.
        return fileSignatureInterpreter
            .GetFileTypesFromFile(readStream)
            .Intersect(acceptableImageTypes)
            .FirstOrDefault();
    }
}

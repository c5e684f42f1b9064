/*
 * Adds up the byte lengths of every file beneath a folder, walking all subfolders and reading the
 * file sizes in parallel.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Galrobex.Platform.IO;

/// <summary>
/// Implements a parallel size calculation method for directories.
/// </summary>
public class DirectorySizeCalculator
{
    /// <summary>
    /// Calculates the size of a directory by summing up the sizes of all files within it and its subdirectories.
    /// Uses parallel processing to improve performance on multi-core systems.
    /// </summary>
    /// <param name="directoryPath">The path of the directory to calculate the size for.</param>
    /// <returns>The total size of the directory and its subdirectories in bytes.</returns>
    public static long GetDirectorySize(string directoryPath)
    {
        // Inaccessible entries are skipped instead of throwing, and reparse points such as
        // symbolic links and junctions are not followed. Setting AttributesToSkip replaces the
        // default of Hidden and System, so hidden and system files are counted. An empty folder
        // sums to 0.
        var enumerationOptions = new EnumerationOptions
        {
            RecurseSubdirectories = true,
            IgnoreInaccessible = true,
            AttributesToSkip = FileAttributes.ReparsePoint
        };

        //- Use Parallel LINQ to get all files in subdirectories and calculate the total size
        return Directory.EnumerateFiles(directoryPath, "*", enumerationOptions)
                         .AsParallel()
                         .Select(filePath => new FileInfo(filePath).Length)
                         .Sum();
    }
}

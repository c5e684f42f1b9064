/*
 * Produces a text listing of compiler metadata references, one line per reference, sorted with the
 * default string comparer. File-based references report their path and the assembly version read
 * from that file; other references report their display text.
 */
using System.Text;
using Microsoft.CodeAnalysis;

namespace Galrobex.CodeExecution.Compiler;

internal class ReferenceReporter
{
    internal string GetReferenceReport(IEnumerable<MetadataReference> references)
    {
        IEnumerable<string> reports = GetReferenceReportLines(references);
        StringBuilder sb = new StringBuilder();
        foreach (var reportLine in reports.OrderBy(x => x))
        {
            sb.AppendLine(reportLine);
        }

        return sb.ToString();
    }

    private IEnumerable<string> GetReferenceReportLines(IEnumerable<MetadataReference> references)
    {
        foreach (var reference in references)
        {
            if (reference is PortableExecutableReference peReference)
            {
                string? filePath = peReference.FilePath;
                // Version sentinels: "unknown" when there is no path or no file, "null" when the
                // assembly name has no version, "unreadable" when reading throws.
                string version = "unknown";
                if (!string.IsNullOrWhiteSpace(filePath) && File.Exists(filePath))
                {
                    try
                    {
                        // Reads only the assembly's identity from the file rather than loading it.
                        System.Reflection.AssemblyName asmName = System.Reflection.AssemblyName.GetAssemblyName(filePath);
                        version = asmName.Version?.ToString() ?? "null";
                    }
                    catch
                    {
                        version = "unreadable";
                    }
                }

                // A file-based reference without a path prints nothing before the separator.
                yield return $"{filePath} | Version={version}";
            }
            else
            {
                yield return $"{reference.Display} | non-PE reference";
            }
        }
    }
}

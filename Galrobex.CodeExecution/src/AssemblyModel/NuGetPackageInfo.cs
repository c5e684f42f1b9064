/*
 * Describes one package by required name and version, with an optional API key.
 */
namespace Galrobex.CodeExecution.AssemblyModel
{
    public class NuGetPackageInfo
    {
        public required string Name { get; set; }
        public required string Version { get; set; }
        public string? ApiKey { get; set; }
    }
}

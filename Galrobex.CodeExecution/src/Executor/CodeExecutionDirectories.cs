/*
 * Plain data for the directories a run exposes: each pairs a guest virtual path with a physical
 * path and a GUID, gathered into a set, plus a separate home directory.
 */
namespace Galrobex.CodeExecution.Executor;

public class PreOpenedDirectory
{
    public required string VirtualPath { get; set; }
    public required string PhysicalPath { get; set; }
    
    // Every physical directory gets a GUID as a name so that we can always deduce whether it is physically the same directory.
    // This is useful when comparing PreOpenedDirectorySet instances for equality.
    public required Guid NameGuid { get; set; }
}

public class PreOpenedDirectorySet
{
    /// <summary>
    /// PreOpenedDirectory does not override equality, so a default set tells entries apart by
    /// reference.
    /// </summary>
    public required ISet<PreOpenedDirectory> PreOpenedDirectories { get; init; }
}

public class CodeExecutionDirectories
{
    /// The directory of the user on the server.
    public required PreOpenedDirectory HomeDirectory { get; init; }
    public required PreOpenedDirectorySet DirectorySet { get; init; }
}

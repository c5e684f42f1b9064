/*
 * Bundles what one runtime needs: the host specification that selects the shared host, and the
 * directories preopened for this run alone. An empty directory list is accepted, unlike
 * HostSpecification's loader list.
 */
using System.Collections.Generic;

namespace Galrobex.CodeExecution.RuntimeHostSpecifications;

public sealed class RuntimeCreationSpecification
{
    public RuntimeCreationSpecification(
        HostSpecification hostSpecification
        , IReadOnlyList<PreopenedDirectorySpecification> preopenedDirectories
    )
    {
        HostSpecification = AssertArg.IsNotNull(hostSpecification, nameof(hostSpecification));
        PreopenedDirectories = AssertArg.IsNotNull(preopenedDirectories, nameof(preopenedDirectories));
    }

    public HostSpecification HostSpecification { get; }

    public IReadOnlyList<PreopenedDirectorySpecification> PreopenedDirectories { get; }
}

/*
 * Carries one page of a paged result in protobuf form: its zero-based index, the page count, the
 * total item count across all pages, the page size, and that page's items.
 */
using ProtoBuf;

namespace Galrobex.Platform.EntityModel;

[ProtoContract]
public class EntityPage<T>
{
    /// <summary>
    /// Zero-based page index.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public required long PageIndexZeroBased { get; init; }

    [ProtoMember(2, IsRequired = true)]
    public required long PageCount { get; init; }

    [ProtoMember(3, IsRequired = true)]
    public required long ItemCountInTotal { get; init; }

    [ProtoMember(4, IsRequired = true)]
    public required long ItemsPerPage { get; init; }

    [ProtoMember(5, IsRequired = true)]
    public required IList<T> Items { get; init; } = new List<T>();
}

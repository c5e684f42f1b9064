/*
 * Holds an operation's environment: its public id and the plugins attached to it, with Id
 * mirroring PublicId for entity lookups.
 */
namespace Galrobex.Platform.OperationsModel.CollectionMessages;

using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.OperationsModel.CollectionMessages;
using Galrobex.Platform.PluginManagement.CollectionMessages;
using Galrobex.Shell.SourceGeneration;
using ProtoBuf;
using System;
using System.Collections.Generic;

[ProtoContract]
public class OperationEnvironmentMessage : IEntity<Guid>
{
    [ProtoMember(1, IsRequired = true)]
    public required Guid PublicId { get; set; }

    /// <summary>
    /// The empty-list initializer keeps Plugins non-null when a message carries no plugin entries.
    /// </summary>
    [ProtoMember(2, IsRequired = true)]
    public required IList<EnvironmentPluginMessage> Plugins { get; set; } = [];

    [ProtoIgnore]
    public Guid Id => PublicId;
}

/*
 * One setting on an HTTP model: its own public id, the option it sets and the value, with Id
 * mirroring PublicId.
 */
namespace Galrobex.Platform.ModelManagement.CollectionMessages;

using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.SettingsModel.RpcMessages;
using ProtoBuf;
using System;

[ProtoContract]
public class HttpModelSettingMessage : IEntity<Guid>
{
    [ProtoMember(1, IsRequired = true)]
    public required Guid PublicId { get; set; }

    /// <summary>
    /// Refers to the option by public id rather than embedding it.
    /// </summary>
    [ProtoMember(2, IsRequired = true)]
    public required Guid OptionPublicId { get; set; }

    [ProtoMember(3, IsRequired = true)]
    public required SettingValueMessage SettingValue { get; set; }

    [ProtoIgnore]
    public Guid Id => PublicId;
}

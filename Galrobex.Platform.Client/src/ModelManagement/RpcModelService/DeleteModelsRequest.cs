/*
 * Lists the public ids of models to delete; as a set, a repeated id is sent only once.
 */
namespace Galrobex.Platform.ModelManagement.RpcModelService;

using ProtoBuf;
using System;
using System.Collections.Generic;

[ProtoContract]
public class DeleteModelsRequest
{
    [ProtoMember(1, IsRequired = true)]
    public HashSet<Guid> ModelPublicIds { get; set; }
}

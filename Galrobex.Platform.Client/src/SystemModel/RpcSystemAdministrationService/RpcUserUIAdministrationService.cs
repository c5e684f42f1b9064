/*
 * Declares protobuf-net request and response contracts for user administration calls. The user
 * search contracts and the save response carry no fields, while the save request carries a
 * required map of setting values keyed by Guid.
 */
using Galrobex.Platform.SettingsModel.RpcMessages;
using ProtoBuf;

namespace Galrobex.Platform.SystemModel.RpcSystemAdministrationService;

[ProtoContract]
public class SearchForUserRequest
{
}

[ProtoContract]
public class SearchForUserResponse
{
}

[ProtoContract]
public class SaveSettingsRequest
{
    [ProtoMember(1, IsRequired = true)]
    public required Dictionary<Guid, SettingValueMessage> SettingValues { get; set; }
}

[ProtoContract]
public class SaveSettingsResponse
{
}

/*
 * Declares the protobuf messages a tool provider uses to describe itself when it registers. A
 * ToolMessage carries names, a description and its ToolMethodMessage entries, and each method
 * gives its parameter and return contracts by type name only. The contract messages describe those
 * types: complex ones list ContractPropertyMessage entries, and enums map names to integers.
 * Header pairs and empty response types complete the exchange. ToolsProviderPolicies builds the
 * URL policy for provider addresses, limited to the HTTP and HTTPS schemes.
 */
using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel.DynamicPolicies;

using ProtoBuf;

namespace Galrobex.Platform.Tooling.RpcToolsRegistrationService;

/// <summary>
///     Represents a header as a key and value pair.
/// </summary>
[ProtoContract(SkipConstructor = false)]
public class HeaderMessage
{
	/// <summary>
	///     Gets or sets the key of the header.
	/// </summary>
	/// <value>The key of the header.</value>
	[ProtoMember(1, IsRequired = true)]
	public required string Key { get; set; }

	/// <summary>
	///     Gets or sets the value of the header.
	/// </summary>
	/// <value>The value of the header.</value>
	[ProtoMember(2, IsRequired = true)]
	public required string Value { get; set; }
}


/// <summary>
///     Represents a tool.
/// </summary>
[ProtoContract(SkipConstructor = false)]
public class ToolMessage
{
	/// <summary>
	///     Gets or sets the name of the tool.
	/// </summary>
	/// <value>The name of the tool.</value>
	[ProtoMember(1, IsRequired = true)]
	public required string ToolName { get; set; }

	/// <summary>
	///     Gets or sets the fully qualified name of the tool.
	/// </summary>
	/// <value>The fully qualified type name of the tool.</value>
	[ProtoMember(2, IsRequired = true)]
	public required string TypeName { get; set; }


	[ProtoMember(3, IsRequired = false)]
	public required string Description { get; set; }


	/// <summary>
	/// Because SkipConstructor is false, protobuf-net runs the constructor and this initializer, so
	/// methods read from the wire are added to a fresh list. A tool sent with no methods therefore
	/// arrives with an empty list, not null.
	/// </summary>
	[ProtoMember(4, IsRequired = true)]
	public required IList<ToolMethodMessage> Methods { get; set; } = new List<ToolMethodMessage>();
	
}



[ProtoContract(SkipConstructor = false)]
public class ComplexContractMessage : IContractMessage
{
	[ProtoMember(1, IsRequired = true)]
	public required string TypeName { get; set; }

	/// <summary>
	/// One entry per property. Each entry names its own type through TypeName, so nested types are
	/// referred to by name rather than embedded.
	/// </summary>
	[ProtoMember(2, IsRequired = true)]
	public required IList<ContractPropertyMessage> Properties { get; set; } = new List<ContractPropertyMessage>();
}

[ProtoContract]
public class SimpleContractMessage : IContractMessage
{
	[ProtoMember(1, IsRequired = true)]
	public required string TypeName { get; set; }
}

[ProtoContract]
public class ListContractMessage : IContractMessage
{
	[ProtoMember(1, IsRequired = true)]
	public required string TypeName { get; set; }
}


[ProtoContract]
public class EnumContractMessage : IContractMessage
{
	[ProtoMember(1, IsRequired = true)]
	public required string TypeName { get; set; }

	/// <summary>
	/// Maps each member name to its integer value, so a member Low with value 0 is stored as the
	/// pair Low → 0. A Dictionary cannot hold the same name twice.
	/// </summary>
	[ProtoMember(2, IsRequired = true)]
	public required Dictionary<string, int> EnumValues { get; set; } = new Dictionary<string, int>();
}

[ProtoContract(SkipConstructor = false)]
public class ContractPropertyMessage
{
	[ProtoMember(1, IsRequired = true)]
	public required string PropertyName { get; set; }

	[ProtoMember(2, IsRequired = false)]
	public string Description { get; set; }

	/// <summary>
	/// Defaults to false when absent from the message, so a property counts as optional unless this
	/// flag is sent.
	/// </summary>
	[ProtoMember(3, IsRequired = false)]
	public bool Required { get; set; }

	[ProtoMember(4, IsRequired = false)]
	public string OpenApiFormat { get; set; }

	[ProtoMember(5, IsRequired = false)]
	public string RepresentAs { get; set; }

	[ProtoMember(6, IsRequired = true)]
	public required string TypeName { get; set; }

	[ProtoMember(7, IsRequired = false)]
	public string Pattern { get; set; }
}


/// <summary>
///     Represents a tool method.
/// </summary>
[ProtoContract(SkipConstructor = false)]
public class ToolMethodMessage
{
	/// <summary>
	///     Gets or sets the name of the method.
	/// </summary>
	/// <value>The name of the method.</value>
	[ProtoMember(1, IsRequired = true)]
	public required string MethodName { get; set; }

	[ProtoMember(2, IsRequired = false)]
	public string Description { get; set; }

	/// <summary>
	/// Both the parameter and the return type are given by name only; this message does not embed
	/// their contract descriptions.
	/// </summary>
	[ProtoMember(3, IsRequired = true)]
	public required string ParameterContractTypeName { get; set; }

	[ProtoMember(4, IsRequired = true)]
	public required string ReturnsContractTypeName { get; set; }
}



/// <summary>
/// Empty response; only the completion of the call carries meaning.
/// </summary>
[ProtoContract(SkipConstructor = false)]
public class RegisterAsProviderResponse
{
}

[ProtoContract(SkipConstructor = false)]
public class DeregisterAsProviderResponse
{
}

internal class ToolsProviderPolicies
{
	#region "Constructors"

	/// <summary>
	/// The resolver is handed straight to UrlPolicy and is not kept by this class.
	/// </summary>
	internal ToolsProviderPolicies(IResourceResolver resourceResolver)
	{


		// The collection initializer adds both schemes to the AllowedSchemes collection that
		// UrlPolicy already holds, rather than replacing it. Provider URLs are thereby limited to
		// http and https wherever the policy checks schemes.
		ProviderUrlPolicy = new UrlPolicy(resourceResolver)
		{
			AllowedSchemes = { Uri.UriSchemeHttp, Uri.UriSchemeHttps }
		};
	}

	#endregion

	#region "Public properties"

	public UrlPolicy ProviderUrlPolicy { get; }

	#endregion
}

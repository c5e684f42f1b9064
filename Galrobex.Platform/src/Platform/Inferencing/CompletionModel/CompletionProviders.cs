/*
 * Builds a read-only table that maps each EndpointProviderId to a ProviderDescriptor. For each API
 * format, a descriptor lists the ordered options needed to call that service: a URL option with
 * the endpoint template, header options for credentials, and body or path options for the model.
 * Azo also has a query option and a choice between two credential headers. Each option carries a
 * localized name and description, a presence rule, an encryption flag and a GetPolicyFunc that
 * builds its validation policy on demand from a resource resolver. The static initializer fills
 * the private dictionary, which is exposed only through the read-only wrapper at the end.
 */
using System.Collections.ObjectModel;
using Galrobex.Platform.Localizability;

namespace Galrobex.Platform.Inferencing.CompletionModel
{
	/// <summary>
	/// Holds no instance state; everything is static and is built during the type's static
	/// initialization.
	/// </summary>
	public class CompletionProviders
	{
		/// <summary>
		/// Keys must be unique, because the collection initializer calls Add, so a repeated
		/// EndpointProviderId would throw and surface as a TypeInitializationException on first use
		/// of the class. Every provider except Gem uses ApiFormatId.OaiC; Gem uses
		/// ApiFormatId.GemGC.
		/// </summary>
		private static readonly Dictionary<EndpointProviderId, ProviderDescriptor> localizedDictionary = new()
		{
			{ EndpointProviderId.Dsk, new ProviderDescriptor(EndpointProviderId.Dsk) {
				NameLocalized = SharedResources.Enum_EndpointProviderId_Dsk,
				ApiDescriptors = new()
				{
					{
						ApiFormatId.OaiC,
						new()
						{
							Options = [
								new UrlOption("https://api.deepseek.com/v1/chat/completions", Guid.Parse("761b9791-7103-4afd-a94c-37fdec581c07"), "Url")
								{
									// The PublicId Guids are distinct across the catalogue, except
									// that the path and query options of Azo and Gem repeat their
									// URL option's PublicId as their first argument.
									OptionNameLocalized = SharedResources.ProviderOption_Dsk_Url_Name,
									Description = SharedResources.ProviderOption_Dsk_Url_Description,
									Presence = OptionPresence.Required,
									Encrypted = false,
									GetPolicyFunc = r =>
									{
										// The lambda runs only when it is invoked, not when the
										// table is built. Its argument is cast to
										// IResourceResolver, so an argument of another type throws
										// InvalidCastException at that point. The two numbers are
										// the lower and upper limits handed to the factory.
										return ProviderPolicyFactory.CreateTextPolicyUrl((IResourceResolver)r, 1, 128);
									},
								},
								new HeaderOption("Authorization", "Bearer {0}", Guid.Parse("6b5355af-f4c4-4f21-89d2-d1b9c6374e38"), "ApiKey", ProviderOptionTypeId.StringValue)
								{
									OptionNameLocalized = SharedResources.ProviderOption_Dsk_ApiKey_Name,
									Description = SharedResources.ProviderOption_Dsk_ApiKey_Description,
									Presence = OptionPresence.Required,
									Encrypted = true,
									GetPolicyFunc = r =>
									{
										// Flagged Encrypted, unlike the URL and model options; the
										// header template "Bearer {0}" has a single {0} slot for
										// the entered key.
										return ProviderPolicyFactory.CreateTextPolicyHeader((IResourceResolver)r, 1, 128);
									}
								},
								new BodyOption("model", Guid.Parse("f8c91285-5fcb-438e-8c6e-91014577fae7"), "ThirdPartyModelName", ProviderOptionTypeId.StringValue)
								{
									OptionNameLocalized = SharedResources.ProviderOption_Dsk_ThirdPartyModelName_Name,
									Description = SharedResources.ProviderOption_Dsk_ThirdPartyModelName_Description,
									Presence = OptionPresence.Required,
									Encrypted = false,
									GetPolicyFunc = r =>
									{
										// Model ids use the OpenAI-compatible model id policy with
										// limits 3 to 128 here; Mis uses 3 to 64, and Oai uses the
										// dots, dashes and underscores policy instead.
										return ProviderPolicyFactory.CreateTextPolicyOpenAICompatibleModelId((IResourceResolver)r, 3, 128);
									}
								}
							],
						}
					},
				}
			} },
			{ EndpointProviderId.Mis, new ProviderDescriptor(EndpointProviderId.Mis) {
				NameLocalized = SharedResources.Enum_EndpointProviderId_Mis,
				ApiDescriptors = new()
				{
					{
						ApiFormatId.OaiC,
						new()
						{
							Options = [
								new UrlOption("https://api.mistral.ai/v1/chat/completions", Guid.Parse("380eb520-efb6-4810-b7b7-e376b787fcb0"), "Url")
								{
									// Has the same three options as Dsk, with their own PublicIds
									// and resource strings.
									OptionNameLocalized = SharedResources.ProviderOption_Mis_Url_Name,
									Description = SharedResources.ProviderOption_Mis_Url_Description,
									Presence = OptionPresence.Required,
									Encrypted = false,
									GetPolicyFunc = r =>
									{
										return ProviderPolicyFactory.CreateTextPolicyUrl((IResourceResolver)r, 1, 128);
									},
								},
								new HeaderOption("Authorization", "Bearer {0}", Guid.Parse("6544f71b-af92-4ade-a420-c9bec2f1646d"), "ApiKey", ProviderOptionTypeId.StringValue)
								{
									OptionNameLocalized = SharedResources.ProviderOption_Mis_ApiKey_Name,
									Description = SharedResources.ProviderOption_Mis_ApiKey_Description,
									Presence = OptionPresence.Required,
									Encrypted = true,
									GetPolicyFunc = r =>
									{
										return ProviderPolicyFactory.CreateTextPolicyHeader((IResourceResolver)r, 1, 128);
									}
								},
								new BodyOption("model", Guid.Parse("a069bc86-ca6c-4be1-ad03-0242f1d56f63"), "ThirdPartyModelName", ProviderOptionTypeId.StringValue)
								{
									OptionNameLocalized = SharedResources.ProviderOption_Mis_ThirdPartyModelName_Name,
									Description = SharedResources.ProviderOption_Mis_ThirdPartyModelName_Description,
									Presence = OptionPresence.Required,
									Encrypted = false,
									GetPolicyFunc = r =>
									{
										// The upper limit is 64 here, against 128 for Dsk and Msh.
										return ProviderPolicyFactory.CreateTextPolicyOpenAICompatibleModelId((IResourceResolver)r, 3, 64);
									}
								}
							],
						}
					},
				}
			} },
			{ EndpointProviderId.Msh, new ProviderDescriptor(EndpointProviderId.Msh) {
				NameLocalized = SharedResources.Enum_EndpointProviderId_Msh,
				ApiDescriptors = new()
				{
					{
						ApiFormatId.OaiC,
						new()
						{
							Options = [
								new UrlOption("https://api.moonshot.ai/v1/chat/completions", Guid.Parse("bd7e3003-8f48-4b4c-a93d-7bd0d725bf1e"), "Url")
								{
									// Matches the Dsk entry in shape and limits; only the
									// endpoint, Guids and resource names differ.
									OptionNameLocalized = SharedResources.ProviderOption_Msh_Url_Name,
									Description = SharedResources.ProviderOption_Msh_Url_Description,
									Presence = OptionPresence.Required,
									Encrypted = false,
									GetPolicyFunc = r =>
									{
										return ProviderPolicyFactory.CreateTextPolicyUrl((IResourceResolver)r, 1, 128);
									},
								},
								new HeaderOption("Authorization", "Bearer {0}", Guid.Parse("7277bdd5-8dff-4da3-8bc3-ed6268ed7ac0"), "ApiKey", ProviderOptionTypeId.StringValue)
								{
									OptionNameLocalized = SharedResources.ProviderOption_Msh_ApiKey_Name,
									Description = SharedResources.ProviderOption_Msh_ApiKey_Description,
									Presence = OptionPresence.Required,
									Encrypted = true,
									GetPolicyFunc = r =>
									{
										return ProviderPolicyFactory.CreateTextPolicyHeader((IResourceResolver)r, 1, 128);
									}
								},
								new BodyOption("model", Guid.Parse("e8524519-392c-4510-b4c6-5098e68cf44f"), "ThirdPartyModelName", ProviderOptionTypeId.StringValue)
								{
									OptionNameLocalized = SharedResources.ProviderOption_Msh_ThirdPartyModelName_Name,
									Description = SharedResources.ProviderOption_Msh_ThirdPartyModelName_Description,
									Presence = OptionPresence.Required,
									Encrypted = false,
									GetPolicyFunc = r =>
									{
										return ProviderPolicyFactory.CreateTextPolicyOpenAICompatibleModelId((IResourceResolver)r, 3, 128);
									}
								}
							],
						}
					},
				}
			} },
			{ EndpointProviderId.Oai, new ProviderDescriptor(EndpointProviderId.Oai) {
				NameLocalized = SharedResources.Enum_EndpointProviderId_Oai,
				ApiDescriptors = new()
				{
					{
						ApiFormatId.OaiC,
						new()
						{
							Options = [
								new UrlOption("https://api.openai.com/v1/chat/completions", Guid.Parse("42c9bb84-5e87-4a1c-bf27-b3a77f995e85"), "Url")
								{
									// Oai adds two optional headers between the key and the model,
									// so this list holds five options.
									OptionNameLocalized = SharedResources.ProviderOption_Oai_Url_Name,
									Description = SharedResources.ProviderOption_Oai_Url_Description,
									Presence = OptionPresence.Required,
									Encrypted = false,
									GetPolicyFunc = r => {
										return ProviderPolicyFactory.CreateTextPolicyUrl((IResourceResolver)r, 1, 128);
									},
								},
								new HeaderOption("Authorization", "Bearer {0}", Guid.Parse("a47ab4a4-4af5-4e4e-b322-be6ac7f518a6"), "ApiKey", ProviderOptionTypeId.StringValue)
								{
									OptionNameLocalized = SharedResources.ProviderOption_Oai_ApiKey_Name,
									Description = SharedResources.ProviderOption_Oai_ApiKey_Description,
									Presence = OptionPresence.Required,
									Encrypted = true,
									GetPolicyFunc = r =>
									{
										return ProviderPolicyFactory.CreateTextPolicyHeader((IResourceResolver)r, 1, 128);
									}
								},
								new HeaderOption("OpenAI-Organization", "{0}", Guid.Parse("ecdd1d00-ed10-4872-b263-8747a4276b52"), "Organization", ProviderOptionTypeId.StringValue)
								{
									OptionNameLocalized = SharedResources.ProviderOption_Oai_Organization_Name,
									Description = SharedResources.ProviderOption_Oai_Organization_Description,
									Presence = OptionPresence.Optional,
									Encrypted = false,
									GetPolicyFunc = r =>
									{
										// Optional headers take a lower limit of 0, where required
										// ones take 1 or 3; the bare "{0}" template adds nothing
										// around the value.
										return ProviderPolicyFactory.CreateTextPolicyAlphaNumericDotsDashesUnderscores((IResourceResolver)r, 0, 128);
									}
								},
								new HeaderOption("OpenAI-Project", "{0}", Guid.Parse("a759f058-c78b-4c07-92cf-fe3fc0d59fbc"), "Project", ProviderOptionTypeId.StringValue)
								{
									OptionNameLocalized = SharedResources.ProviderOption_Oai_Project_Name,
									Description = SharedResources.ProviderOption_Oai_Project_Description,
									Presence = OptionPresence.Optional,
									Encrypted = false,
									GetPolicyFunc = r =>
									{
										return ProviderPolicyFactory.CreateTextPolicyAlphaNumericDotsDashesUnderscores((IResourceResolver)r, 0, 128);
									}
								},
								new BodyOption("model", Guid.Parse("35b1b124-82b6-4a3e-9fc0-bc1c25835539"), "ThirdPartyModelName", ProviderOptionTypeId.StringValue)
								{
									OptionNameLocalized = SharedResources.ProviderOption_Oai_ThirdPartyModelName_Name,
									Description = SharedResources.ProviderOption_Oai_ThirdPartyModelName_Description,
									Presence = OptionPresence.Required,
									Encrypted = false,
									GetPolicyFunc = r =>
									{
										// Unlike the other OaiC providers, this model name is
										// checked with the letters, digits, dots, dashes and
										// underscores policy, with limits 3 to 64.
										return ProviderPolicyFactory.CreateTextPolicyAlphaNumericDotsDashesUnderscores((IResourceResolver)r, 3, 64);
									}
								}
							],
						}
					},
				}
			} },
			{ EndpointProviderId.Azo, new ProviderDescriptor(EndpointProviderId.Azo) {
				NameLocalized = SharedResources.Enum_EndpointProviderId_Azo,
				ApiDescriptors = new()
				{
					{
						ApiFormatId.OaiC,
						new()
						{
							Options = [
								new UrlOption("{Resource}/openai/deployments/{Deployment}/chat/completions", Guid.Parse("51f5b7eb-7dfe-4ac8-be4d-8aeb600a9360"), "BaseUrl")
								{
									// Presence is ReadOnly and no GetPolicyFunc is set, so this
									// option has no policy of its own. Its format is not a full
									// address but a template whose {Resource} and {Deployment}
									// placeholders match the option names of the two PathOptions
									// below.
									OptionNameLocalized = SharedResources.ProviderOption_Azo_BaseUrl_Name,
									Description = SharedResources.ProviderOption_Azo_BaseUrl_Description,
									Presence = OptionPresence.ReadOnly,
									Encrypted = false,
								},
								new PathOption(Guid.Parse("51f5b7eb-7dfe-4ac8-be4d-8aeb600a9360"), Guid.Parse("1d34564c-b6f3-4eb8-9e52-0ac9a40a7be6"), "Resource")
								{
									OptionNameLocalized = SharedResources.ProviderOption_Azo_Resource_Name,
									Description = SharedResources.ProviderOption_Azo_Resource_Description,
									Presence = OptionPresence.Required,
									Encrypted = false,
									GetPolicyFunc = r =>
									{
										// The first Guid equals the BaseUrl option's PublicId,
										// which ties this path value to that URL template; the
										// resource-name policy takes no explicit limits.
										return ProviderPolicyFactory.CreateTextPolicyAzureOpenAIResourceName((IResourceResolver)r);
									}
								},
								new PathOption(Guid.Parse("51f5b7eb-7dfe-4ac8-be4d-8aeb600a9360"), Guid.Parse("830b2418-ef08-4995-bb9b-53a6ad2b3bb0"), "Deployment")
								{
									OptionNameLocalized = SharedResources.ProviderOption_Azo_Deployment_Name,
									Description = SharedResources.ProviderOption_Azo_Deployment_Description,
									Presence = OptionPresence.Required,
									Encrypted = false,
									GetPolicyFunc = r =>
									{
										return ProviderPolicyFactory.CreateTextPolicyAzureOpenAIDeploymentName((IResourceResolver)r);
									}
								},
								new QueryOption("api-version", "{0}", Guid.Parse("51f5b7eb-7dfe-4ac8-be4d-8aeb600a9360"), Guid.Parse("5e5e49e8-8b3c-40b9-bd0b-ea24aed43b86"), "ApiVersion", ProviderOptionTypeId.StringValue)
								{
									OptionNameLocalized = SharedResources.ProviderOption_Azo_ApiVersion_Name,
									Description = SharedResources.ProviderOption_Azo_ApiVersion_Description,
									Presence = OptionPresence.Required,
									Encrypted = false,
									GetPolicyFunc = r =>
									{
										// Also tied to the BaseUrl PublicId, and named for the
										// api-version query parameter; limits are 1 to 63.
										return ProviderPolicyFactory.CreateTextPolicyAlphaNumericDotsDashesUnderscores((IResourceResolver)r, 1, 63);
									}
								},
                                new OneOfOption("Authorization", [
									new HeaderOption("Authorization", "Bearer {0}", Guid.Parse("ea0f5528-16ca-443b-8171-fd30f32ed963"), "EntraIdToken", ProviderOptionTypeId.StringValue)
									{
										// Each credential header is Optional on its own, while the
										// enclosing OneOfOption is marked Required, so the
										// requirement sits on the group rather than on either
										// header.
										OptionNameLocalized = SharedResources.ProviderOption_Azo_EntraIdToken_Name,
										Description = SharedResources.ProviderOption_Azo_EntraIdToken_Description,
										Presence = OptionPresence.Optional,
										Encrypted = true,
										GetPolicyFunc = r =>
										{
											return ProviderPolicyFactory.CreateTextPolicyHeader((IResourceResolver)r, 1, 128);
										}
									},
									new HeaderOption("api-key", "{0}", Guid.Parse("0830cea8-02f0-480a-9d06-a7cdb1befd79"), "ApiKey", ProviderOptionTypeId.StringValue)
									{
										OptionNameLocalized = SharedResources.ProviderOption_Azo_ApiKey_Name,
										Description = SharedResources.ProviderOption_Azo_ApiKey_Description,
										Presence = OptionPresence.Optional,
										Encrypted = true,
										GetPolicyFunc = r =>
										{
											return ProviderPolicyFactory.CreateTextPolicyHeader((IResourceResolver)r, 1, 128);
										}
									}
								])	{
									// The group sets only a localized name and Required; it has no
									// Description, Presence, Encrypted flag or policy of its own.
									OptionNameLocalized = SharedResources.ProviderOption_Azo_Authorization_Name,
									Required = true,
								}
							],
						}
					},
				}
			} },
			{ EndpointProviderId.Gem, new ProviderDescriptor(EndpointProviderId.Gem) {
				NameLocalized = SharedResources.Enum_EndpointProviderId_Gem,
				ApiDescriptors = new()
				{
					{
						ApiFormatId.GemGC,
						new()
						{
							Options =
							[
								new UrlOption("https://generativelanguage.googleapis.com/v1beta/models/{Model}:generateContent", Guid.Parse("c2d5ef33-12a4-4844-b0c0-352c3547b425"), "Url")
								{
									// Gem's template carries a {Model} placeholder that matches
									// the PathOption below, and Gem has no BodyOption. Its URL
									// upper limit is 256 rather than 128.
									OptionNameLocalized = SharedResources.ProviderOption_Gem_Url_Name,
									Description = SharedResources.ProviderOption_Gem_Url_Description,
									Presence = OptionPresence.Required,
									Encrypted = false,
									GetPolicyFunc = r =>
									{
										return ProviderPolicyFactory.CreateTextPolicyUrl((IResourceResolver)r, 1, 256);
									},
								},
								new PathOption(Guid.Parse("c2d5ef33-12a4-4844-b0c0-352c3547b425"), Guid.Parse("31fce980-f599-42d7-a969-43837f9e5ba5"), "Model")
								{
									OptionNameLocalized = SharedResources.ProviderOption_Gem_Model_Name,
									Description = SharedResources.ProviderOption_Gem_Model_Description,
									Presence = OptionPresence.Required,
									Encrypted = false,
									GetPolicyFunc = r =>
									{
										// Linked to the URL option by repeating that option's
										// PublicId as the first Guid.
										return ProviderPolicyFactory.CreateTextPolicyAlphaNumericDotsDashesUnderscores((IResourceResolver)r, 3, 64);
									}
								},
								new HeaderOption("x-goog-api-key", "{0}", Guid.Parse("daaa5924-0d3f-440c-8f66-b27bb7e95f05"), "ApiKey", ProviderOptionTypeId.StringValue)
								{
									OptionNameLocalized = SharedResources.ProviderOption_Gem_ApiKey_Name,
									Description = SharedResources.ProviderOption_Gem_ApiKey_Description,
									Presence = OptionPresence.Required,
									Encrypted = true,
									GetPolicyFunc = r =>
									{
										// The key goes in x-goog-api-key with a bare "{0}"
										// template, not in an Authorization Bearer header.
										return ProviderPolicyFactory.CreateTextPolicyHeader((IResourceResolver)r, 1, 128);
									},
								},
							],
						}
					},
				}
			} },
		};

		/// <summary>
		/// Static field initializers run in textual order, so localizedDictionary is filled before
		/// this line wraps it. Moving this above that field would pass null and throw
		/// ArgumentNullException during type initialization. The wrapper blocks adding or removing
		/// providers, but the descriptors and options it returns are the same instances built
		/// above.
		/// </summary>
		public static ReadOnlyDictionary<EndpointProviderId, ProviderDescriptor> ProviderDictionary { get; } = new(localizedDictionary);
	}
}

/*
 * Builds the text instructions for the code-running assistant from the NuGet packages the platform
 * allows. A package table comes first, with an extra key column if any package has an API key.
 * When there is at least one package, an optional table of REST services and two worked request
 * examples follow. Key values appear as placeholders that the system later replaces with secrets.
 * With no packages the method returns null and adds no instructions.
 */
using Calcium;
using Galrobex.CodeExecution.AssemblyModel;
using Galrobex.Inferencing.PluginModel.ApiTokenReplacement;
using Galrobex.Inferencing.PluginModel.InstructionsModel;
using Galrobex.Platform.Text;
using System.Diagnostics.CodeAnalysis;
using System.Text;


namespace Galrobex.Inferencing.PluginModel.Plugins.CodeExecution
{
	public class CodeExecutionInstructionsProvider : IPluginInstructionsProvider
	{
		/// <summary>
		/// The scenario argument is not read; the output depends only on the package list and the
		/// static REST API list.
		/// </summary>
		public async Task<PluginInstructions?> GetContextFreeInstructionsAsync(ExecutionScenario executionScenario)
		{
			var nugetPackagesProvider = Dependency.Resolve<INuGetPackagesProvider>();
			var sb = new StringBuilder();
			bool first = true;
			// Only the values of the returned collection are used, in enumeration order, so row
			// order follows the provider.
			var packages = await nugetPackagesProvider.GetPackagesAsync().NoSync();
			// Computed once before the loop so the header and every row agree on column count.
			// Example: package A with no key and package B with key K give a three-column table,
			// and A's key cell is empty because a null interpolates as nothing.
			var anyHaveApiKeys = packages.Values.Any(package => !String.IsNullOrWhiteSpace(package.ApiKey));
			bool hasTokenReplacementText = false;
			// Written at most once: in the package section when any package has a key, otherwise
			// in the REST section, tracked by hasTokenReplacementText.
			var tokenReplacementText = "The 'API Key or Authentication Token' is a piece of text that will be replaced by the system with the actual secret value.\r\nRemember that in C#, string interpolation requires a '$' at the beginning of the string.";
			bool hasApiEntities = false;

			foreach (var kvp in packages)
			{
				var package = kvp.Value;

				// The header and any token explanation are written only before the first row, so
				// an empty package list writes nothing.
				if (first)
				{
					first = false;

					sb.AppendLineUnix().AppendLineUnix("The assistant must only use types from the .NET FCL or from the following list of NuGet packages:");
					hasApiEntities = true;

					if (anyHaveApiKeys)
					{
						hasTokenReplacementText = true;
						sb.AppendLineUnix(tokenReplacementText);
						sb.AppendLineUnix().AppendLineUnix("| NuGet Package | Version | API Key or Authentication Token (if required) |");
						sb.AppendLineUnix("| --- | --- | --- |");
					}
					else
					{
						sb.AppendLineUnix().AppendLineUnix("| NuGet Package | Version |");
						sb.AppendLineUnix("| --- | --- |");
					}
				}

				sb.AppendLineUnix(anyHaveApiKeys ? $"| {package.Name} | {package.Version} | {package.ApiKey} |" : $"| {package.Name} | {package.Version} |");
			}

			// first is still true only when no package was enumerated; that path returns null, so
			// REST services and examples are dropped even if some exist.
			if (!first)
			{
				var restApis = this.GetRestApis();

				// The service table and the stock-price example are added only when at least one
				// REST service is listed.
				if (restApis.Any())
				{
					sb.AppendLineUnix();
					sb.AppendLineUnix("The assistant may also use these well-known third party services via their REST APIs using the CodeExecution plugin and the RestSharp package.");

					if (!hasTokenReplacementText)
					{
						sb.AppendLineUnix(tokenReplacementText);
					}

					sb.AppendLineUnix().AppendLineUnix("| Service | API Key or Authentication Token |");
					sb.AppendLineUnix("| --- | --- |");

					foreach (var restApi in restApis)
					{
						sb.AppendLineUnix($"| {restApi.ServiceName} | {restApi.ApiKey} |");
					}

					sb.AppendLineUnix();
					// PlaceBetween wraps the key name, so the example shows a placeholder that the
					// system replaces with the secret, never a real key.
					sb.AppendLineUnix(@"For example, to query a rest API you might use:

{
  ""message"": ""Fetching intraday stock price data for Apple (AAPL), extracting the last five closing prices, and calculating their average"",
  ""apiCalls"": [
    {
      ""plugin"": ""CodeExecution"",
      ""endpoint"": ""/executecode"",
      ""requestBody"": {
        ""csharpCode"": ""using System;\nusing System.Linq;\nusing System.Net.Http;\nusing System.Text.Json;\nusing System.Threading.Tasks;\nnamespace AssistantCode\n{\n\tpublic class EntryPoint\n\t{\n\t\tstatic readonly HttpClient httpClient = new HttpClient { BaseAddress = new Uri(\""https://www.alphavantage.co/\"") };\n\t\tpublic async Task<object?> RunAsync()\n\t\t{\n\t\t\tstring symbol = \""AAPL\"";\n\t\t\tstring apiKey = \""" + ApiTokenDelimiters.PlaceBetween("Key:AlphaVantage") + @"\"";\n\t\t\tvar requestUri = $\""query?function=TIME_SERIES_INTRADAY&symbol={symbol}&interval=15min&apikey={apiKey}\"";\n\t\t\tvar response = await httpClient.GetAsync(requestUri);\n\t\t\tresponse.EnsureSuccessStatusCode();\n\t\t\tvar content = await response.Content.ReadAsStringAsync();\n\t\t\tvar jsonResponse = JsonDocument.Parse(content).RootElement;\n\t\t\tif (!jsonResponse.TryGetProperty(\""Time Series (15min)\"", out var timeSeries))\n\t\t\t{\n\t\t\t\tthrow new InvalidOperationException(\""Time Series data not found in response.\"");\n\t\t\t}\n\t\t\tvar closingPrices = timeSeries.EnumerateObject().Select(element =>\n\t\t\t{\n\t\t\t\tif (element.Value.TryGetProperty(\""4. close\"", out var closeElement) && closeElement.ValueKind == JsonValueKind.String)\n\t\t\t\t{\n\t\t\t\t\treturn decimal.Parse(closeElement.GetString());\n\t\t\t\t}\n\t\t\t\treturn (decimal?)null;\n\t\t\t}).Where(price => price.HasValue).Select(price => price.Value).Take(5).ToArray();\n\t\t\tif (closingPrices.Length == 0)\n\t\t\t{\n\t\t\t\tthrow new InvalidOperationException(\""No valid closing prices found.\"");\n\t\t\t}\n\t\t\treturn closingPrices.Average();\n\t\t}\n\t}\n}""
      }
    }
  ]
}
").AppendLineUnix();
				}

				// Written whenever packages exist, even with no REST services, together with the
				// GitHub example that follows.
				sb.AppendLineUnix("Note: Only use the HttpClient and associated classes to perform web API calls, and not 3rd party libraries.");

				// The key name in this placeholder matches KeyNames.GithubPersonalAccessToken.
				sb.AppendLineUnix(@"Here is an example of how you might update a Github repo:

{
  ""message"": ""Updating a file in the GitHub repository using the GitHub API."",
  ""apiCalls"": [
    {
      ""plugin"": ""CodeExecution"",
      ""endpoint"": ""/executecode"",
      ""requestBody"": {
        ""csharpCode"": ""using System;\nusing System.Net.Http;\nusing System.Net.Http.Headers;\nusing System.Text;\nusing System.Text.Json;\nusing System.Threading.Tasks;\n\nnamespace AssistantCode\n{\n\tpublic class EntryPoint233rd\n\t{\n\t\tpublic async Task<object?> RunAsync()\n\t\t{\n\t\t\tHttpClient client = new HttpClient();\n\t\t\tstring repoOwner = \""ExampleOwner\"";\n\t\t\tstring repoName = \""example-repo\"";\n\t\t\tstring filePath = \""docs/index.md\"";\n\t\t\tstring branch = \""main\"";\n\t\t\tstring token = \""" + ApiTokenDelimiters.PlaceBetween("Key:GithubPersonalAccessToken") + @"\"";\n\t\t\tstring fileContent = \""Hi from Galrobex.\"";\n\t\t\tstring base64Content = Convert.ToBase64String(Encoding.UTF8.GetBytes(fileContent));\n\t\t\t// Always remember to prefix string with '$' when using string interpolation!\n\t\t\tstring getUrl = $\""https://api.github.com/repos/{repoOwner}/{repoName}/contents/{filePath}\"";\n\t\t\tclient.DefaultRequestHeaders.UserAgent.ParseAdd(\""Mozilla/5.0\"");\n\t\t\tclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(\""Bearer\"", token);\n\t\t\tHttpResponseMessage getResponse = await client.GetAsync(getUrl);\n\t\t\tgetResponse.EnsureSuccessStatusCode();\n\t\t\tstring getContent = await getResponse.Content.ReadAsStringAsync();\n\t\t\tstring? sha = JsonDocument.Parse(getContent).RootElement.GetProperty(\""sha\"").GetString();\n\t\t\tstring updateUrl = $\""https://api.github.com/repos/{repoOwner}/{repoName}/contents/{filePath}\"";\n\t\t\tvar updateContent = new { message = \""Update index.md\"", content = base64Content, sha, branch };\n\t\t\tStringContent jsonContent = new StringContent(JsonSerializer.Serialize(updateContent), Encoding.UTF8, \""application/json\"");\n\t\t\tHttpResponseMessage updateResponse = await client.PutAsync(updateUrl, jsonContent);\n\t\t\tupdateResponse.EnsureSuccessStatusCode();\n\t\t\treturn \""File updated successfully.\"";\n\t\t}\n\t}\n}""
      }
    }
  ]
}
");

				if (!hasApiEntities)
				{
					sb.AppendLineUnix().AppendLineUnix("The assistant must only use types from the .NET FCL. No custom or third-party libraries are available.");
				}

				// A final blank line ends the text after the last example.
				var text = sb.AppendLineUnix().ToString();

				return new PluginInstructions { Text = text };
			}

			return null;
		}

		/// <summary>
		/// Returns the shared static list itself, not a copy, so every provider instance sees the
		/// same services.
		/// </summary>
		private List<RestApi> GetRestApis()
		{
			return restApis;
		}

		/// <summary>
		/// Static, so one list is shared by all instances; it starts empty.
		/// </summary>
		private static readonly List<RestApi> restApis = new List<RestApi>();

		/// <summary>
		/// Holds key names used inside token placeholders, such as the one in the GitHub example.
		/// </summary>
		public static class KeyNames
		{
			public static string GithubPersonalAccessToken => "GithubPersonalAccessToken";
		}

		private class RestApi
		{
			/// <summary>
			/// SetsRequiredMembers lets callers build a RestApi through this constructor without an
			/// object initializer; AssertArg rejects a null for either argument.
			/// </summary>
			[SetsRequiredMembers]
			public RestApi(string serviceName, string apiKey)
			{
				this.ServiceName = AssertArg.IsNotNull(serviceName, nameof(serviceName));
				this.ApiKey = AssertArg.IsNotNull(apiKey, nameof(apiKey));
			}

			/// <summary>
			/// When this constructor is used, the compiler requires both required properties to be
			/// set in an object initializer.
			/// </summary>
			public RestApi()
			{
			}

			public required string ServiceName { get; set; }

			public required string ApiKey { get; set; }
		}
	}
}

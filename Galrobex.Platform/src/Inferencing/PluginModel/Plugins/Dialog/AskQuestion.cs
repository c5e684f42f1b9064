/*
 * Defines the schema-generated shapes for putting a question to a user and getting the answer
 * back. The request names the user, a subject and a body, and the response carries the user's
 * reply as plain text.
 */
using Galrobex.Inferencing.SchemaGeneration;
using System.Text.Json;
using System.Text.Json.Serialization;


namespace Galrobex.Inferencing.PluginModel.Plugins.Dialog
{
	[GenerateSchema]
	public class AskQuestionRequest
	{
		/// <summary>
		/// The ID is typed as a string, so its Guid format is only stated to the model and is not
		/// enforced by the type.
		/// </summary>
		[SchemaProperty(Required = true, Description = "The Guid of the user to ask the question to.")]
		[JsonPropertyName("userId")]
		public string UserId { get; set; }

		[SchemaProperty(Required = true, Description = "The subject or title field.")]
		[JsonPropertyName("subject")]
		public string Subject { get; set; }

		[SchemaProperty(Required = true, Description = "The main textual content of the question.")]
		[JsonPropertyName("body")]
		public string Body { get; set; }
	}

	[GenerateSchema]
	public class AskQuestionResponse
	{
		[SchemaProperty(Description = "The response given by the user.", Required = true)]
		[JsonPropertyName("userResponse")]
		public string UserResponse { get; set; }

		/// <summary>
		/// Parameterless constructor lets JSON deserialization create the object before it sets
		/// UserResponse.
		/// </summary>
		public AskQuestionResponse()
		{

		}

		/// <summary>
		/// Stores the reply as given, with no null check.
		/// </summary>
		public AskQuestionResponse(string userResponse)
		{
			this.UserResponse = userResponse;
		}
	}
}

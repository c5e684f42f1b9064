/*
 * Contract for anything that can supply a sequence of Content items on demand.
 */
namespace Galrobex.Inferencing.ConversationModel;

public interface IContentProvider
{
	/// <summary>
	/// Retrieves a collection of content items.
	/// </summary>
	/// <returns>
	/// An collection of <see cref="Content"/> objects representing the retrieved content.
	/// </returns>
	IEnumerable<Content> GetContents();
}

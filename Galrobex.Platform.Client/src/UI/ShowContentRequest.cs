/*
 * Requests display of one content item: FindType searches the container for an ancestor with a
 * TEditor descendant whose TContent Id equals ContentId.
 */
using Galrobex.ComponentModel;
using Galrobex.Shell.UI;
using System;
using Galrobex.Shell.ComponentModel.Composition;
using Galrobex.Shell.ComponentModel;

namespace Galrobex.Platform.UI
{
    public class ShowContentRequest<TContent, TEditor>(Func<IShellViewModel> createViewModel) : IShowContentRequest
        where TContent : IIdProvider<Guid>
    {
        object? IShowContentRequest.FindType(IChildrenContainer container)
        {
            return container.GetAncestorWithDescendant<TEditor, TContent>(
                content => content.Id == ContentId,
                null);
        }

        public required Guid ContentId { get; init; }
        /// <summary>
        /// Because the property is required, callers must also set CreateViewModel in the object
        /// initializer, and that value replaces the constructor argument.
        /// </summary>
        public required Func<IShellViewModel> CreateViewModel { get; init; } = createViewModel;
        public required Guid ViewModelKindId { get; init; }
    }
}

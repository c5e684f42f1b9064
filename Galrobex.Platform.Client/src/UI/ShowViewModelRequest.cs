/*
 * Carries the kind and instance ids of a view model to show, plus a factory for building it.
 */
using Galrobex.Shell.UI;
using System;

namespace Galrobex.Platform.UI
{
    public class ShowViewModelRequest
    {
        public required Guid ViewModelKindId { get; init; }
        public required Guid ViewModelId { get; init; }
        public required Func<IShellViewModel> CreateViewModel { get; init; }
    }
}

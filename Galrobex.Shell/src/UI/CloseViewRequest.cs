/*
 * Names a view model to close. A handler records completion with MarkAsClosed, and a null view
 * model is rejected.
 */
using System;

namespace Galrobex.Shell.UI;

public class CloseViewRequest
{
	public object ViewModel { get; }

	public void MarkAsClosed()
	{
		Closed = true;
	}

	public bool Closed { get; private set; }

	public CloseViewRequest(object viewModel)
	{
		ViewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
	}
}

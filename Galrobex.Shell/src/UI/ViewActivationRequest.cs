/*
 * Message published by ShellViewModelBase.RequestActivation. A handler marks it activated when
 * done, and a null view model is rejected.
 */
using System;

namespace Galrobex.Shell.UI;

public class ViewActivationRequest
{
	public object ViewModel { get; }

	public void MarkAsActivated()
	{
		Activated = true;
	}

	public bool Activated { get; private set; }

	public ViewActivationRequest(object viewModel)
	{
		ViewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
	}
}

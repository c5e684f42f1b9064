/*
 * Runs an action on the UI thread: directly when already there, otherwise through a blocking
 * Dispatcher.UIThread.Invoke, so the caller continues only after the action finishes.
 */
using System;
using Avalonia.Threading;

namespace Galrobex.Shell.UI
{
	public static class UIThreadInvoker
	{
		public static void InvokeIfRequiredSafely(Action action)
		{
			if (Dispatcher.UIThread.CheckAccess())
			{
				try
				{
					action();
				}
				catch (Exception)
				{
					// Exceptions are deliberately swallowed.
				}
			}
			else
			{
				Dispatcher.UIThread.Invoke(() =>
				{
					try
					{
						action();
					}
					catch (Exception)
					{
						// Exceptions are deliberately swallowed.
					}
				});
			}
		}
	}
}

/*
 * Task that opens a URI and reports Success, plus an error message when it fails; UriOpener is the
 * default implementation, registered as a singleton.
 */
using Calcium;
using Calcium.InversionOfControl;
using System;

namespace Galrobex.Shell.LauncherModel.Launchers;

[DefaultType(typeof(Implementation.UriOpener), Singleton = true)]
public interface IUriOpener : ITaskRunner<Uri, IUriOpener.UriOpenerResult>
{
    public class UriOpenerResult
    {
        public required bool Success { get; set; }

        public string? ErrorMessage { get; set; }
    }
}

/*
 * Holds the about panel's version line, built once at construction from a localized format string
 * and the deployment's semantic version, and takes the view's shown call.
 */
using Galrobex.Shell;
using Galrobex.Shell.Localizability.LocalizedResources;
using Galrobex.Threading;

namespace Galrobex.Platform.UI;

public class AboutVM : VMBase
{
	string versionLine;
	readonly OneTimeGate shownGate = new OneTimeGate();

	public AboutVM()
	{
		versionLine = string.Format(ShellResources.About_Version_Format1, DeploymentConfig.SemanticVersion);
	}

	public string VersionLine
	{
		get => versionLine;
		set => Set(ref versionLine, value);
	}

	internal void OnViewShown()
	{
		if (!shownGate.IsOpen()) return;
		if (UIEnvironment.DesignTime) return;

		Populate();
	}

	void Populate()
	{
	}
}

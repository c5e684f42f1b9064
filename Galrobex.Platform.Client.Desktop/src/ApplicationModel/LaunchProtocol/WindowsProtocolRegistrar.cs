/*
 * Writes and removes a per-user URL scheme handler under the current user's Software\Classes key.
 * Registration creates the scheme key with a display name and the empty URL Protocol marker, a
 * DefaultIcon entry, and a shell\open\command entry that starts the executable with the link as
 * its argument. Unregistration deletes the whole scheme tree. Values are written only when they
 * differ, so repeating a registration leaves the registry unchanged.
 */
using Calcium;
using Microsoft.Win32;

namespace Galrobex.Platform.Client.Desktop.ApplicationModel.LaunchProtocol;

internal class WindowsProtocolRegistrar : IProtocolRegistrar
{
   private const string softwareClassesRoot = @"Software\Classes";

   public void RegisterProtocol(string scheme, string exePath, string? displayName = null, string? iconPath = null)
   {
      AssertArg.IsNotNullOrWhiteSpace(scheme);
      AssertArg.IsNotNullOrWhiteSpace(exePath);

      if (!File.Exists(exePath))
      {
         throw new FileNotFoundException("Executable path does not exist.", exePath);
      }

      // Trimmed and lower-cased the same way in both methods, so " MyApp " maps to
      // Software\Classes\myapp.
      var normalizedScheme = scheme.Trim().ToLowerInvariant();
      var rootKeyPath = $@"{softwareClassesRoot}\{normalizedScheme}";
      var iconValue = string.IsNullOrWhiteSpace(iconPath)
         ? exePath
         : iconPath;
      // Windows replaces %1 with the full link; both parts are quoted so that paths and links
      // containing spaces each stay a single argument.
      var commandValue = $"\"{exePath}\" \"%1\"";
      var friendlyName = string.IsNullOrWhiteSpace(displayName)
         ? $"URL:{normalizedScheme} Protocol"
         : displayName;

      using var hkcu = Registry.CurrentUser;
      using (var rootKey = hkcu.CreateSubKey(rootKeyPath))
      {
         if (rootKey is null)
         {
            throw new InvalidOperationException("Failed to create protocol registry key.");
         }

         SetStringIfChanged(rootKey, string.Empty, friendlyName);
         SetStringIfChanged(rootKey, "URL Protocol", string.Empty);

         using var iconKey = rootKey.CreateSubKey("DefaultIcon");
         if (iconKey is null)
         {
            throw new InvalidOperationException("Failed to create DefaultIcon registry key.");
         }

         // The ",0" suffix selects the first icon resource in the file.
         SetStringIfChanged(iconKey, string.Empty, $"{iconValue},0");

         using var commandKey = rootKey.CreateSubKey(@"shell\open\command");
         if (commandKey is null)
         {
            throw new InvalidOperationException("Failed to create command registry key.");
         }

         SetStringIfChanged(commandKey, string.Empty, commandValue);
      }
   }

   public void UnregisterProtocol(string scheme)
   {
      AssertArg.IsNotNullOrWhiteSpace(scheme);

      var normalizedScheme = scheme.Trim().ToLowerInvariant();
      var rootKeyPath = $@"{softwareClassesRoot}\{normalizedScheme}";

      using var hkcu = Registry.CurrentUser;
      // A missing key is ignored, so unregistering twice does not throw.
      hkcu.DeleteSubKeyTree(rootKeyPath, throwOnMissingSubKey: false);
   }

   private static void SetStringIfChanged(RegistryKey key, string name, string value)
   {
      // Compares ordinally with the current value; a missing or non-string value counts as changed
      // and is overwritten.
      if (!string.Equals(key.GetValue(name) as string, value, StringComparison.Ordinal))
      {
         key.SetValue(name, value, RegistryValueKind.String);
      }
   }
}

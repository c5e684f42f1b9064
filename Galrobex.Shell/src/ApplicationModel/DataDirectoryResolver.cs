/*
 * Chooses and creates the folder for application data and caches the path for the instance's
 * lifetime. A .portable file beside the executable selects an AppData folder there. Otherwise the
 * folder is LocalApplicationData/CompanyName/ProductName/ChannelName/profile key. The profile key
 * comes from ForcedProfileKey, then an environment variable, then a --profile argument, then a
 * hash of the executable folder, so separate installs get separate folders by default.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace Galrobex.Shell.ApplicationModel;
public class DataDirectoryResolver : IDataDirectoryResolver{
    private const string portableMarkerFileName = ".portable";

    public required string CompanyName { get; set; } = "Galrobex";
    public required string ProductName { get; set; } = "Shell";
    public required string ChannelName { get; set; } = "";

    /// <summary>
    /// Optional override for local/dev/test.
    /// Example: "A", "B", "UI-A"
    /// </summary>
    public string? ForcedProfileKey { get; set; }

    private string? cachedPath;

    public string GetAppDataDirectory(){
        // The cache is filled on the first call, so later changes to the names or ForcedProfileKey
        // don't change the result.
        if (cachedPath is not null){
            return cachedPath;
        }

        string executableDir = GetExecutableDirectory();
        string portableMarkerPath = Path.Combine(executableDir, portableMarkerFileName);

        if (File.Exists(portableMarkerPath)){
            cachedPath = Path.Combine(executableDir, "AppData");
            Directory.CreateDirectory(cachedPath);
            return cachedPath;
        }

        string profileKey = GetProfileKey();
        string localAppDataRoot = GetOSLocalDataRoot();

        string appDataBase = Path.Combine(localAppDataRoot,
                                      CompanyName,
                                      ProductName,
                                      ChannelName,
                                      profileKey);

        // CreateDirectory does nothing when the folder already exists, so repeat runs reuse it.
        Directory.CreateDirectory(appDataBase);
        cachedPath = appDataBase;
        return cachedPath;
    }

    private string GetProfileKey(){
        if (!string.IsNullOrWhiteSpace(this.ForcedProfileKey)){
            return this.ForcedProfileKey!;
        }

        // The variable name is both names upper-cased and joined by an underscore; names Foo and
        // Bar give FOO_BAR.
        string envName = $"{CompanyName.ToUpperInvariant()}_{ProductName.ToUpperInvariant()}";

        string? envValue = Environment.GetEnvironmentVariable(envName);
        if (!string.IsNullOrWhiteSpace(envValue)){
            return Sanitize(envValue);
        }

        string? cliValue = TryGetCliArgValue("--profile");
        if (!string.IsNullOrWhiteSpace(cliValue)){
            return Sanitize(cliValue);
        }

        string exeDir = GetExecutableDirectory();
        // Gives App followed by ten lowercase hex digits, the same for every run from the same
        // folder.
        return $"App{ShortHash(exeDir)}";
    }

    private static string GetOSLocalDataRoot() =>
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

    private static string GetExecutableDirectory(){
        // Tries the entry assembly's location, then the process main module, then the base
        // directory; a blank result also falls back to the base directory.
        string path =
            Assembly.GetEntryAssembly()?.Location
            ?? Process.GetCurrentProcess().MainModule?.FileName
            ?? AppContext.BaseDirectory;

        if (string.IsNullOrWhiteSpace(path)){
            return AppContext.BaseDirectory;
        }

        return Path.GetDirectoryName(path) ?? AppContext.BaseDirectory;
    }

    private static string ShortHash(string input){
        byte[] bytes = Encoding.UTF8.GetBytes(input);
        byte[] hash = SHA256.HashData(bytes);
        // Keeps the first 5 bytes of the SHA-256 digest, which gives 10 hex characters.
        return Convert.ToHexString(hash, 0, 5).ToLowerInvariant();
    }

    private static string Sanitize(string value){
        // Each character not allowed in a file name becomes a dash, so a/b turns into a-b before
        // being used as a folder name.
        foreach (char ch in Path.GetInvalidFileNameChars()){
            value = value.Replace(ch, '-');
        }

        return value.Trim();
    }

    private static string? TryGetCliArgValue(string name){
        string[] args = Environment.GetCommandLineArgs();
        // Stops one short of the end, so a trailing --profile with no value is ignored. Matching
        // ignores case, and the first occurrence wins.
        for (int i = 0; i < args.Length - 1; i++){
            if (string.Equals(args[i], name, StringComparison.OrdinalIgnoreCase)){
                return args[i + 1];
            }
        }

        return null;
    }
}

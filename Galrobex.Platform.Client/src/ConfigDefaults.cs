/*
 * Builds the console repository address at compile time by joining the GitHub prefix with the
 * repository sub-path.
 */
using System;

namespace Galrobex.Platform
{
    internal static class ConfigDefaults
    {
        internal class ConsoleDefaults
        {
            internal const string GitHubRepoSubPath = "example-org/Console";
            internal const string GitHubRepoUrl = "https://github.com/" + GitHubRepoSubPath;
        }
    }
}

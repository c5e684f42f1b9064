/*
 * Decides once per process whether code is running under a test framework, and caches the answer.
 * It first walks the current call stack for a method, or a method's declaring type, that carries
 * one of the attribute names in UnitTestAttributes. Failing that, it checks the entry assembly's
 * name against common test-host patterns, and otherwise it answers false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace Galrobex.Shell.Utilities;

/// <summary>
/// Class that can determine if we are currently running inside Unit Tests
/// </summary>
public static class UnitTestDetector
{
    /// <summary>
    /// List of know unit test attributes that can be identified by using Reflection
    /// </summary>
    public static readonly HashSet<string> UnitTestAttributes = new ()
    {
        "Microsoft.VisualStudio.TestTools.UnitTesting.TestClassAttribute",
        "NUnit.Framework.TestFixtureAttribute",
        "Xunit.FactAttribute",
        "Xunit.TheoryAttribute"
    };

    /// <summary>
    /// Null means the answer is not yet computed; once it is set, later reads return it without
    /// walking the stack again.
    /// </summary>
    private static bool? runningInUnitTest;

    /// <summary>
    /// True if running in Unit Tests
    /// </summary>
    public static bool RunningInUnitTest
    {
        get
        {
            if (!runningInUnitTest.HasValue)
            {
                StackFrame[] trace;

                try
                {
                    // Captures the stack of whichever thread first reads the property. A read from
                    // a thread that a test method did not start may therefore find no test
                    // attributes.
                    var stackTrace = new StackTrace();

                    trace = stackTrace.GetFrames();
                }
                catch (Exception)
                {
                    // Unexpected error - we return false in that case
                    runningInUnitTest = false;

                    return false;
                }

                foreach (var frame in trace)
                {
                    var method = frame.GetMethod();

                    // Frames without method info are skipped.
                    if (method == null)
                        continue;

                    // With inherit: false, only attributes declared directly on the method count.
                    var customAttributes = method?.GetCustomAttributes(inherit: false) ?? Enumerable.Empty<object>();

                    // search attributes on current frame
                    foreach (var attribute in customAttributes)
                    {
                        var attributeName = attribute.GetType().FullName;

                        if (attributeName == null)
                            continue;

                        // Matching is by exact full type name, so the test framework assemblies
                        // need not be referenced here.
                        if (!UnitTestAttributes.Contains(attributeName)) continue;

                        runningInUnitTest = true;

                        return true;
                    }

                    var declaringType = method.DeclaringType;

                    if (declaringType == null)
                        continue;

                    // Catches class-level markers such as TestClassAttribute or
                    // TestFixtureAttribute when the test method itself carries no listed
                    // attribute.
                    customAttributes = declaringType.GetCustomAttributes(inherit: false);

                    // search attributes on current frame's depending type (declaring type)
                    foreach (var attribute in customAttributes)
                    {
                        var attributeName = attribute.GetType().FullName;

                        if (attributeName == null)
                            continue;

                        if (!UnitTestAttributes.Contains(attributeName)) continue;

                        runningInUnitTest = true;

                        return true;
                    }
                }

                if (!runningInUnitTest.HasValue)
                {
                    var entryAssemblyName = Assembly.GetEntryAssembly()?.GetName().Name;

                    if (entryAssemblyName != null)
                    {
                        // For example, an entry assembly named App.Tests passes the first check,
                        // and testhost passes the case-insensitive Contains check.
                        // EndsWith("Tests") is case-sensitive, so app.tests does not match it.
                        if (entryAssemblyName.EndsWith("Tests") ||
                            entryAssemblyName.StartsWith("xunit", StringComparison.OrdinalIgnoreCase) ||
                            entryAssemblyName.StartsWith("nunit", StringComparison.OrdinalIgnoreCase) ||
                            entryAssemblyName.Contains("testhost", StringComparison.OrdinalIgnoreCase) ||
                            entryAssemblyName.Contains("testrunner", StringComparison.OrdinalIgnoreCase))
                        {
                            runningInUnitTest = true;
                        }
                    }
                }

                if (!runningInUnitTest.HasValue)
                {
                    // Reached when neither the stack nor the assembly name matched, so the cached
                    // answer becomes false.
                    runningInUnitTest = false;
                }
            }

            return runningInUnitTest.Value;
        }
    }
}

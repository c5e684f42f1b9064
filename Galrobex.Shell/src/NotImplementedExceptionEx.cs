/*
 * Defines a NotImplementedException whose message records the calling member, source file and
 * line, which the compiler fills in through caller-info attributes.
 */
using System;

namespace Galrobex.Shell
{
    /// <summary>
    /// Throw when you want to affirm that an error should be programmatically impossible to reach.
    /// We are avoiding `Debug.Assert` in high-profile areas because 
    ///   it can cause test runners to abort all pending tests instead 
    ///   of failing just the one test that was running when the error occurred.
    /// </summary>
    public class NotImplementedExceptionEx : NotImplementedException
    {
        public NotImplementedExceptionEx(string? message = null,
            [System.Runtime.CompilerServices.CallerMemberName]
            string? memberName = null,
            [System.Runtime.CompilerServices.CallerFilePath]
            string? filePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber]
            int? lineNumber = 0) : base(
                $"Member: '{memberName}', File: '{filePath}', Line: {lineNumber}, Message: '{message}'")
        {
        }
    }
}

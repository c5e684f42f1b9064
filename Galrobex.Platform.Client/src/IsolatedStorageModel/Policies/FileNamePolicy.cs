/*
 * Checks a proposed file name and reports each failure as a data validation error with a localized
 * message, looked up through the injected resource resolver. IsValid runs its checks in order.
 * First, null or blank input returns at once. Then come a length range of 1 to 255 and a regex
 * with a 100 ms timeout. Last come a scan for the platform's invalid file name characters and a
 * Windows reserved device name test, and these two run only if every earlier check passed. The
 * rules match DirectoryNamePolicy except for how whitespace is treated.
 */
using Calcium;
using Calcium.UIModel.Validation;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Text.RegularExpressions;

namespace Galrobex.Platform.IsolatedStorageModel.Policies;

public partial class FileNamePolicy : IPolicy<string>
{
	public FileNamePolicy(
		IResourceResolver resourceResolver)
	{
		this.resourceResolver = AssertArg.IsNotNull(resourceResolver);
	}

	private readonly IResourceResolver resourceResolver;

	/// <summary>
	/// Fixed Guids that tell each failure kind apart in the returned errors; they differ from the
	/// ids in DirectoryNamePolicy.
	/// </summary>
	private static class ErrorIds
	{
		internal static readonly Guid NullOrWhiteSpace = new Guid("7670bc54-1a81-4c45-a239-274ecdad4d66");
		internal static readonly Guid TooShort = new Guid("9121babf-56dc-436e-b90a-b27b5f56998a");
		internal static readonly Guid TooLong = new Guid("f9c83bb0-3ef4-4c1a-a9d2-19e61aebd315");
		internal static readonly Guid FormatInvalid = new Guid("07aa3030-7285-493d-ac5e-e81f70def196");
		internal static readonly Guid ReservedName = new Guid("c309032e-94d7-44c8-9c64-7f75d13d1d1c");
	}

	private const int lengthMin = 1;
	private const int lengthMax = 255;

	/// <summary>
	/// Rejects names that are exactly . or .., or that contain a slash, backslash, one of &lt; &gt;
	/// : " | ? *, or a control character, or that end in a dot or whitespace. Unlike the directory
	/// rule, inner spaces are allowed: "my notes.txt" passes here but fails as a directory name,
	/// while "report " fails both.
	/// </summary>
	[GeneratedRegex(@"^(?!\.{1,2}$)(?!.*[\\/])(?!.*[<>:""/\\|?*])(?!.*\p{Cc})(?!.*[.\s]$).{1,255}$", RegexOptions.CultureInvariant, 100)]
	private static partial Regex FileNameRegex();

	public bool IsValid(
		string fileName,
		[System.Diagnostics.CodeAnalysis.NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
	{
		// Null, empty and whitespace-only names stop here with a single NullOrWhiteSpace error
		// whose message reuses the minimum-length text.
		if (string.IsNullOrWhiteSpace(fileName))
		{
			string lengthTooShortMsg = string.Format(resourceResolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_MustBeGreaterThanArg1Characters_Format1)), lengthMin);
			errors = PolicyTool.CreateImmutableHashSet(ErrorIds.NullOrWhiteSpace, lengthTooShortMsg);
			return false;
		}

		var value = fileName;
		HashSet<IDataValidationError>? errorsSet = null;
		var valid = true;
		// Length failures do not return early, so the regex still runs. A 300-character name
		// yields both TooLong and FormatInvalid, because the regex also caps length at 255.
		if (value.Length < lengthMin)
		{
			string lengthTooShortMsg = string.Format(resourceResolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_MustBeGreaterThanArg1Characters_Format1)), lengthMin);
			errorsSet = PolicyTool.CreateHashSet(ErrorIds.TooShort, lengthTooShortMsg);
			valid = false;
		}
		else if (value.Length > lengthMax)
		{
			string lengthTooLongMsg = string.Format(resourceResolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_MustBeLessThanOrEqualToArg1Characters_Format1)), lengthMax);
			errorsSet = PolicyTool.CreateHashSet(ErrorIds.TooLong, lengthTooLongMsg);
			valid = false;
		}

		bool regexMatch;
		try
		{
			regexMatch = FileNameRegex().IsMatch(value);
		}
		catch (RegexMatchTimeoutException)
		{
			// A timeout discards any length error already collected and returns only a
			// FormatInvalid error carrying the timed-out message.
			string timedOutMsg = resourceResolver.GetString(typeof(SharedResources), nameof(SharedResources.Global_OperationTimedOut));
			errors = PolicyTool.CreateImmutableHashSet(ErrorIds.FormatInvalid, timedOutMsg); // already immutable hash set, so we can just return it
			return false;
		}
		if (!regexMatch)
		{
			string invalidMsg = resourceResolver.GetString(typeof(SharedResources), nameof(SharedResources.Global_Invalid));
			// Created on demand, since a length error may already have created the set.
			errorsSet ??= new HashSet<IDataValidationError>();
			errorsSet.Add(new DataValidationError(ErrorIds.FormatInvalid, invalidMsg));
			valid = false;
		}

		if (valid)
		{
			// The invalid character list depends on the host platform: on Windows it adds
			// characters the regex does not cover, and elsewhere it is smaller. The loop stops at
			// the first hit.
			var invalidFileNameChars = Path.GetInvalidFileNameChars();
			for (int i = 0; i < value.Length; i++)
			{
				if (Array.IndexOf(invalidFileNameChars, value[i]) >= 0)
				{
					string invalidMsg = resourceResolver.GetString(typeof(SharedResources), nameof(SharedResources.Global_Invalid));
					errorsSet ??= new HashSet<IDataValidationError>();
					errorsSet.Add(new DataValidationError(ErrorIds.FormatInvalid, invalidMsg));
					valid = false;
					break;
				}
			}
		}

		// Reserved device names pass every earlier check, so this test runs last. For example,
		// con.txt fails here with a ReservedName error.
		if (valid && IsWindowsReservedDeviceName(value))
		{
			string invalidMsg = resourceResolver.GetString(typeof(SharedResources), nameof(SharedResources.Global_Invalid));
			errorsSet ??= new HashSet<IDataValidationError>();
			errorsSet.Add(new DataValidationError(ErrorIds.ReservedName, invalidMsg));
			valid = false;
		}

		if (!valid)
		{
			// On failure errors holds the collected set, and on success the shared empty set, so
			// the out value is non-null on both paths.
			errors = (IReadOnlySet<IDataValidationError>?)errorsSet ?? noErrors;
			return false;
		}
		else
		{
			errors = noErrors;
			return true;
		}
	}

	/// <summary>
	/// Compares only the upper-cased text before the first dot. So lpt1.log.old has the stem LPT1
	/// and is reserved, while LPT10 and PRINTER are not.
	/// </summary>
	private static bool IsWindowsReservedDeviceName(string name)
	{
		var upper = name.ToUpperInvariant();
		// Check exact reserved name or reserved name with extension
		int dotIndex = upper.IndexOf('.', System.StringComparison.Ordinal);
		var stem = dotIndex >= 0 ? upper.Substring(0, dotIndex) : upper;
		return stem == "CON" || stem == "PRN" || stem == "AUX" || stem == "NUL"
			|| stem == "COM1" || stem == "COM2" || stem == "COM3" || stem == "COM4" || stem == "COM5" || stem == "COM6" || stem == "COM7" || stem == "COM8" || stem == "COM9"
			|| stem == "LPT1" || stem == "LPT2" || stem == "LPT3" || stem == "LPT4" || stem == "LPT5" || stem == "LPT6" || stem == "LPT7" || stem == "LPT8" || stem == "LPT9";
	}

	/// <summary>
	/// Shared empty set returned on success, so no allocation happens per valid call.
	/// </summary>
	private static readonly ImmutableHashSet<IDataValidationError> noErrors = ImmutableHashSet.ToImmutableHashSet<IDataValidationError>([]);

	/// <summary>
	/// Non-generic entry point; passes this policy and the untyped value to
	/// PolicyExtensions.IsValidObjectViaCoercion.
	/// </summary>
	bool IPolicy.IsValidObject(object? value, [System.Diagnostics.CodeAnalysis.NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
		=> PolicyExtensions.IsValidObjectViaCoercion(this, value, out errors);
}

/*
 * Compiles one C# source string into a library assembly and a portable PDB, both held in memory.
 * It compiles against the references gathered through AddReferences, so those must be added before
 * TryCompile is called.
 */
using System.Collections.Immutable;

using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Emit;

namespace Galrobex.CodeExecution;

public class StringCompiler
{
	/// <summary>
	/// As a set, this ignores a reference object that is added twice.
	/// </summary>
	private readonly HashSet<MetadataReference> references = new HashSet<MetadataReference>();

	public void AddReferences(IEnumerable<MetadataReference> references)
	{
		foreach (MetadataReference reference in references)
		{
			this.references.Add(reference);
		}
	}

	public bool TryCompile(string code, out byte[] assemblyBytes, out byte[] pdbBytes, out ImmutableArray<Diagnostic> diagnostics)
	{
		// The source is parsed as C# 12.
		CSharpParseOptions options = new CSharpParseOptions(LanguageVersion.CSharp12);
		SyntaxTree syntaxTree = CSharpSyntaxTree.ParseText(code, options);

		// A random file name gives each compilation its own assembly name.
		CSharpCompilation compilation = CSharpCompilation.Create(
			Path.GetRandomFileName(),
			new[] { syntaxTree },
			references: this.references,
			options: new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary).WithOptimizationLevel(OptimizationLevel.Debug)
		);

		using var assemblyStream = new System.IO.MemoryStream();
		using var pdbStream = new MemoryStream();

		EmitOptions emitOptions = new EmitOptions(
			debugInformationFormat: DebugInformationFormat.PortablePdb
		);

		EmitResult result = compilation.Emit(
			peStream: assemblyStream,
			pdbStream: pdbStream,
			options: emitOptions
		);

		// Diagnostics are returned on both paths, so warnings are still available after a
		// successful compile.
		diagnostics = result.Diagnostics;

		if (!result.Success)
		{
			// On failure the byte outputs are empty arrays, never null.
			assemblyBytes = Array.Empty<byte>();
			pdbBytes = Array.Empty<byte>();
			return false;
		}

		assemblyStream.Seek(0, SeekOrigin.Begin);
		assemblyBytes = assemblyStream.ToArray();

		pdbStream.Seek(0, SeekOrigin.Begin);
		pdbBytes = pdbStream.ToArray();

		return true;
	}
}

/*
 * A type spec string paired with the CLR type it resolves to.
 */
namespace Galrobex.Platform.TypeSystem;

public class TypeStructure
{
	public required string Spec { get; init; }

	public required Type ClrType { get; init; }
}

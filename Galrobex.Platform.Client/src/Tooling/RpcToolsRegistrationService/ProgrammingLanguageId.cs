/*
 * Ids for programming languages used in tool registration, numbered from 1.
 */
namespace Galrobex.Platform.Tooling.RpcToolsRegistrationService;

public enum ProgrammingLanguageId
{
	CSharp = 1,
	Java = 2,
}

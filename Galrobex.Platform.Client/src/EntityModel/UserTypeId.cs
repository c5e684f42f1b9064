/*
 * Whether a platform user is a person or an AI agent; User and Agent are other names for them.
 */
namespace Galrobex.Platform.EntityModel;

public enum UserTypeId : byte
{
    Human = 1,
    User = Human,
    AI = 2,
    Agent = AI,
}

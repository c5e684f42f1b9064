/*
 * What the entity classes share: a row can tell whether its primary key is still unset, and a
 * result column can be included in automatic selects; text and image rows are a message's content.
 */
namespace Galrobex.Platform.Entities;

public interface IUnsetPrimaryKeyAware
{
    bool HasUnsetPrimaryKey();
}

public enum IncludeInAutoSelect
{
    No,
    Yes,
}

public interface IMessageContent
{
}

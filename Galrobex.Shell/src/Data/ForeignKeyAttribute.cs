/*
 * Marks a column as holding the key of a row in another table, so the shell database can load a
 * parent's children. A column's ForeignKeyReference reads the mark from the mapped property.
 */
using System.Reflection;
using SQLite;

namespace Galrobex.Shell.Data;

[AttributeUsage(AttributeTargets.Property)]
public sealed class ForeignKeyAttribute(Type referencedType) : Attribute
{
    public Type ReferencedType { get; } = referencedType ?? throw new ArgumentNullException(nameof(referencedType));

    /// <summary>The referenced table's name as sqlite-net maps it: its Table attribute, else its type name.</summary>
    public string TableName => ReferencedType.GetCustomAttribute<TableAttribute>()?.Name ?? ReferencedType.Name;
}

public static class ForeignKeyColumnExtensions
{
    extension(TableMapping.Column column)
    {
        public ForeignKeyAttribute? ForeignKeyReference => column.PropertyInfo?.GetCustomAttribute<ForeignKeyAttribute>();
    }
}

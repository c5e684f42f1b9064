/*
 * Declares the table-name, primary-key and result-column attributes applied to the entity classes;
 * only PrimaryKeyAttribute exposes a settable property, AutoIncrement.
 */
using System;

namespace Galrobex.Platform.Entities
{
	internal class TableNameAttribute : Attribute
	{
		public TableNameAttribute(string name)
		{
		}
	}

	internal class PrimaryKeyAttribute : Attribute
	{
		public PrimaryKeyAttribute(string columnName)
		{
		}

		public bool AutoIncrement { get; set; }
	}

	internal class ResultColumnAttribute : Attribute
	{
		public ResultColumnAttribute()
		{
		}

		public ResultColumnAttribute(IncludeInAutoSelect includeInAutoSelect)
		{
		}
	}
}

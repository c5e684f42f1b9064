namespace PetaPoco
{
	/// <summary>
	/// Use this attribute to ignore a property when reading or writing to the database
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class IgnoreAttribute : Attribute
	{
	}

	/// <summary>
	/// When querying with an auto select, any properties marked with this attribute will be
	/// added to the list of columns to be selected.  Useful for adding sub selects into the
	/// queried object
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ResultColumnAttribute : Attribute
	{
	}
}

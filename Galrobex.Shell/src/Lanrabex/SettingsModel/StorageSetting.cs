/*
 * Holds one setting as a database row that has a typed column per supported kind of value.
 * PropertyIndex records which column is live. SetProperty picks a column from the value's runtime
 * type, and GetValue switches on PropertyIndex to read the value back. Anything with no matching
 * column is binary-serialized into BlobValue by the store's serializer.
 */
using System;
using System.IO;
using System.Reflection;
using SQLite;

namespace Lanrabex.SettingsModel
{
	[Serializable]
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class StorageSetting
	{
		[PrimaryKey]
		public string Id { get; set; }
		public int? IntValue { get; set; }
		public string StringValue { get; set; }
		public double? FloatValue { get; set; }
		public byte[] BlobValue { get; set; }
		public DateTime? DateTimeValue { get; set; }
		public decimal? DecimalValue { get; set; }
		public byte? BigIntValue { get; set; }
		public Guid? GuidValue { get; set; }

		/// <summary>
		/// This value is persisted with the row, and GetValue uses it to choose the column to read.
		/// The other columns may still hold stale data from an earlier type.
		/// </summary>
		public int PropertyIndex { get; set; }

		/// <summary>
		/// These numbers are stored in existing rows, so changing one changes how those rows read
		/// back.
		/// </summary>
		internal static class PropertyIndexes
		{
			internal const int IntValue = 1;
			internal const int StringValue = 2;
			internal const int FloatValue = 3;
			internal const int BlobValue = 4;
			internal const int DateTimeValue = 5;
			internal const int BooleanValue = 7;
			internal const int DecimalValue = 8;
			internal const int CharValue = 9;
			internal const int BigIntValue = 10;
			internal const int GuidValue = 11;
			internal const int SerializedObject = 12;
		}

		internal object GetValue()
		{
			switch (PropertyIndex)
			{
				case StorageSetting.PropertyIndexes.IntValue:
					return IntValue;
				case StorageSetting.PropertyIndexes.BigIntValue:
					return BigIntValue;
				case StorageSetting.PropertyIndexes.FloatValue:
					return FloatValue;
				case StorageSetting.PropertyIndexes.StringValue:
					return StringValue;
				case StorageSetting.PropertyIndexes.BlobValue:
					return BlobValue;
				case StorageSetting.PropertyIndexes.DateTimeValue:
					return DateTimeValue;
				case StorageSetting.PropertyIndexes.BooleanValue:
					// Booleans are stored in IntValue. Any nonzero number reads as true, and a
					// null IntValue reads as null.
					return IntValue == null ? null : (object)(IntValue.Value != 0);
				case StorageSetting.PropertyIndexes.GuidValue:
					return GuidValue;
				case StorageSetting.PropertyIndexes.DecimalValue:
					return DecimalValue;
				case StorageSetting.PropertyIndexes.SerializedObject:
					// BlobValue is handed to the deserializer, which must be able to read the
					// bytes Serialize produced in SetProperty.
					using (var stream = new MemoryStream(BlobValue))
					{
						return SqliteSettingsStore.BinarySerializer.Deserialize(stream);
					}
			}

			// An unknown index, or one that has no case here, reads back as null.
			return null;
		}

		internal void SetProperty(object value)
		{
			// The value must not be null. SqliteSettingsStore meets this by deleting the key
			// instead of calling here with null.
			var type = value.GetType();
			var typeCode = Type.GetTypeCode(type);

			var handledSimpleValue = true;

			switch (typeCode)
			{
				case TypeCode.Boolean:
					var b = (bool)value;
					IntValue = b ? 1 : 0;
					PropertyIndex = StorageSetting.PropertyIndexes.BooleanValue;
					break;
				case TypeCode.String:
					StringValue = (string)value;
					PropertyIndex = StorageSetting.PropertyIndexes.StringValue;
					break;
				case TypeCode.Int32:
					IntValue = (int)value;
					PropertyIndex = StorageSetting.PropertyIndexes.IntValue;
					break;
				case TypeCode.Int16:
					// Int16 is widened into the int column with the IntValue index, so it reads
					// back as an int. For example, a short 5 comes back as the int 5.
					IntValue = (short)value;
					PropertyIndex = StorageSetting.PropertyIndexes.IntValue;
					break;
				case TypeCode.Double:
					FloatValue = (double)value;
					PropertyIndex = StorageSetting.PropertyIndexes.FloatValue;
					break;
				case TypeCode.DateTime:
					DateTimeValue = (DateTime)value;
					PropertyIndex = StorageSetting.PropertyIndexes.DateTimeValue;
					break;
				case TypeCode.Decimal:
					DecimalValue = (decimal)value;
					PropertyIndex = StorageSetting.PropertyIndexes.DecimalValue;
					break;

				// Types with no case here, such as Char, Byte, Int64 or Single, fall through to
				// the checks below and, failing those, are serialized.
				default:
					handledSimpleValue = false;
					break;
			}

			if (handledSimpleValue)
			{
				return;
			}

			if (type == typeof(bool?))
			{
				var b = (bool?)value;
				IntValue = b.HasValue ? (b.Value ? 1 : 0) : (int?)null;
				PropertyIndex = StorageSetting.PropertyIndexes.BooleanValue;
				return;
			}

			if (type == typeof(byte[]))
			{
				BlobValue = (byte[])value;
				PropertyIndex = StorageSetting.PropertyIndexes.BlobValue;
				return;
			}

			if (type == typeof(DateTime?))
			{
				DateTimeValue = (DateTime?)value;
				PropertyIndex = StorageSetting.PropertyIndexes.DateTimeValue;
				return;
			}

			// Guid reports TypeCode.Object, so it reaches this explicit check instead of the
			// switch.
			if (type == typeof(Guid))
			{
				GuidValue = (Guid)value;
				PropertyIndex = StorageSetting.PropertyIndexes.GuidValue;
				return;
			}

			if (type == typeof(Guid?))
			{
				GuidValue = (Guid?)value;
				PropertyIndex = StorageSetting.PropertyIndexes.GuidValue;
				return;
			}

			// The catch-all path: the whole object becomes bytes in BlobValue and is rebuilt by
			// GetValue.
			var serialized = SqliteSettingsStore.BinarySerializer.Serialize(value);
			BlobValue = serialized;
			PropertyIndex = StorageSetting.PropertyIndexes.SerializedObject;
		}
	}
}

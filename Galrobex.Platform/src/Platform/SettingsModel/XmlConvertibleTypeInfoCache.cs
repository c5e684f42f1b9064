/*
 * Holds the TypeInfo of IXmlConvertible in a static field, looked up once when the class
 * initializes.
 */
using Calcium;
using Calcium.IO;
using System.IO.IsolatedStorage;
using System.Reflection;

namespace Galrobex.Platform.SettingsModel;

internal static class XmlConvertibleTypeInfoCache
{
	public static readonly TypeInfo XmlConvertibleTypeInfo = typeof(IXmlConvertible).GetTypeInfo();
}

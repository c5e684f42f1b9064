/*
 * Two extension methods convert notification enums to database ids by plain casts:
 * QuestionStatusId to a byte and NotificationScopeEntityTypeId to a short.
 */
using Galrobex.Platform.RegisteredUserModel;

namespace Galrobex.Platform.NotificationModel
{
	public static partial class QuestionStatusIdExtensions
	{
		public static byte ToDatabaseId(this Galrobex.Platform.NotificationModel.QuestionStatusId id) { return (byte)id; }
	}

	public static partial class NotificationScopeEntityTypeIdExtensions
	{
		public static short ToDatabaseId(this Galrobex.Platform.NotificationModel.NotificationScopeEntityTypeId id) { return (short)id; }
	}
}

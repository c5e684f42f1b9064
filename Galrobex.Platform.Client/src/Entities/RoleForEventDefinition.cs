/*
 * Gives a user a role on an event definition through an int user id, a long event definition id
 * and a short role id. The declared primary key is UserId alone, so HasUnsetPrimaryKey reports
 * unset only when UserId is zero, whatever the other two hold.
 */
#nullable enable

using System.ComponentModel.DataAnnotations;
using System.Data.Common;

using Galrobex.Shell;

using Calcium;
using ProtoBuf;
using System.Collections.Concurrent;


namespace Galrobex.Platform.Entities
{
	[TableName(Table)]
	[PrimaryKey(nameof(UserId), AutoIncrement = false)]
	[ProtoContract]
	public class RoleForEventDefinition : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Eventing].[RoleForEventDefinition]";

		public bool HasUnsetPrimaryKey() => this.UserId == (int)0;


		#region property UserId
		[ProtoMember(406809920)]
		[Required]
		public required int UserId { get; set; }
		#endregion

		#region property EventDefinitionId
		[ProtoMember(70874674)]
		[Required]
		public required long EventDefinitionId { get; set; }
		#endregion

		#region property EventDefinitionRoleId
		[ProtoMember(292172366)]
		[Required]
		public required short EventDefinitionRoleId { get; set; }
		#endregion

		

	}
}

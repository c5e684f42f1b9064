/*
 * Defines one record class per workflow table, each a plain set of properties that a database
 * mapper reads and writes through the TableName and PrimaryKey attributes and that protobuf-net
 * serializes through the ProtoMember tags. Every class implements IUnsetPrimaryKeyAware, whose
 * HasUnsetPrimaryKey reports whether the key still holds its default of zero, so callers can tell
 * a record with no key yet from one that has a key. Text columns with a length limit keep a
 * private backing field and a setter that cuts longer input to the limit, so the property never
 * holds more characters than its column allows. The records share no state and need no call order.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

/// <summary>
/// Links an activity definition to an argument. Only WFActivityDefinitionId is declared as the key,
/// so HasUnsetPrimaryKey ignores WFArgumentId. AutoIncrement = false marks the key as not generated
/// on insert.
/// </summary>
[TableName(Table)]
[PrimaryKey(nameof(WFActivityDefinitionId), AutoIncrement = false)]
[ProtoContract]
public class WFActivityDefinitionArguments : IUnsetPrimaryKeyAware
{
	/// <summary>
	/// Bracketed, schema-qualified table name, also passed to TableName, so the attribute and any
	/// code that reads this constant always name the same table.
	/// </summary>
	public const String Table = "[Bpm.Workflow].[WFActivityDefinitionArguments]";

	/// <summary>
	/// Protobuf identifies each property on the wire by its tag, and a column keeps the same tag in
	/// every class here (218162374 for WFActivityDefinitionId). Changing a tag stops data written
	/// with the old tag from being read into this property.
	/// </summary>
	[Required]
	[ProtoMember(218162374)]
	public required Int32 WFActivityDefinitionId { get; set; }

	[Required]
	[ProtoMember(123875971)]
	public required Int32 WFArgumentId { get; set; }

	/// <summary>
	/// A WFActivityDefinitionId of 0 reports an unset key, even if every other property is filled.
	/// </summary>
	public bool HasUnsetPrimaryKey() => this.WFActivityDefinitionId == default;
}

/// <summary>
/// Same shape as WFActivityDefinitionArguments but links an activity definition to a document.
/// Again only WFActivityDefinitionId is the declared key.
/// </summary>
[TableName(Table)]
[PrimaryKey(nameof(WFActivityDefinitionId), AutoIncrement = false)]
[ProtoContract]
public class WFActivityDefinitionDocuments : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFActivityDefinitionDocuments]";

	[Required]
	[ProtoMember(218162374)]
	public required Int32 WFActivityDefinitionId { get; set; }

	[Required]
	[ProtoMember(113961747)]
	public required Int32 DocumentId { get; set; }

	public bool HasUnsetPrimaryKey() => this.WFActivityDefinitionId == default;
}

/// <summary>
/// Has no PrimaryKey attribute, and HasUnsetPrimaryKey tests Id. The layout values are nullable, so
/// a row can exist for an activity definition before its position or size is known.
/// </summary>
[TableName(Table)]
[ProtoContract]
public class WFActivityDesignState : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFActivityDesignState]";

	[ProtoMember(24467)]
	public Int32 Id { get; set; }

	[ProtoMember(45064430)]
	public Double? LocationX { get; set; }

	[ProtoMember(45064431)]
	public Double? LocationY { get; set; }

	[ProtoMember(205173745)]
	public Double? Width { get; set; }

	[ProtoMember(21811233)]
	public Double? Height { get; set; }

	/// <summary>
	/// Nullable, so null (no stored state) is kept apart from false.
	/// </summary>
	[ProtoMember(40634872)]
	public Boolean? Expanded { get; set; }

	[Required]
	[ProtoMember(218162374)]
	public required Int32 WFActivityDefinitionId { get; set; }

	public bool HasUnsetPrimaryKey() => this.Id == default;
}

/// <summary>
/// The declared key is WFActivityInstanceId alone, so HasUnsetPrimaryKey tests only the instance
/// id. Start time, status and application instance are all required by the required modifier when
/// the record is built.
/// </summary>
[TableName(Table)]
[PrimaryKey(nameof(WFActivityInstanceId), AutoIncrement = false)]
[ProtoContract]
public class WFActivityExecutionRegistry : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFActivityExecutionRegistry]";

	[Required]
	[ProtoMember(458011851)]
	public required Int32 WFActivityInstanceId { get; set; }

	[Required]
	[ProtoMember(186700800)]
	public required DateTime StartTime { get; set; }

	[Required]
	[ProtoMember(56417810)]
	public required Byte WFActivityExecutionStatusId { get; set; }

	[Required]
	[ProtoMember(236215850)]
	public required Int32 ApplicationInstanceId { get; set; }

	public bool HasUnsetPrimaryKey() => this.WFActivityInstanceId == default;
}

/// <summary>
/// The key is WFEventId, an Int64 that matches the type of WFEvent.Id, so each failure description
/// refers to an event.
/// </summary>
[TableName(Table)]
[PrimaryKey(nameof(WFEventId), AutoIncrement = false)]
[ProtoContract]
public class WFActivityFailure : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFActivityFailure]";

	/// <summary> Maximum allowed length for <see cref="Description"/>; 1,024 character(s). </summary>
	[ProtoIgnore]
	public const Int32 Description_MaxLength = 1024;
	/// <summary>
	/// Backing field for Description. The property stores through it so that the setter can trim.
	/// It is ProtoIgnore'd because the property itself carries the value on the wire.
	/// </summary>
	[ProtoIgnore]
	String? Description_Field;

	[Required]
	[ProtoMember(244972886)]
	public required Int64 WFEventId { get; set; }

	[MaxLength(Description_MaxLength)]
	[Required]
	[ProtoMember(227870571)]
	public required String Description
	{
		// The null-forgiving operator only silences the compiler. The required modifier makes
		// initializers assign Description, but an assigned null is stored and returned as null.
		get => this.Description_Field!;

		set
		{
			// The range slice keeps the first Description_MaxLength characters. A 1,500-character
			// text becomes its first 1,024, a 1,024-character text is kept whole, and null skips
			// the length check.
			if (value != null && value.Length > Description_MaxLength)
				this.Description_Field = value[..Description_MaxLength];
			else
				this.Description_Field = value!
			;
		}
	}

	public bool HasUnsetPrimaryKey() => this.WFEventId == default;
}

/// <summary>
/// Fault record for an event, with a required Int16 CategoryId. Both texts are nullable, unlike
/// WFActivityFailure.Description.
/// </summary>
[TableName(Table)]
[PrimaryKey(nameof(WFEventId), AutoIncrement = false)]
[ProtoContract]
public class WFActivityFault : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFActivityFault]";

	/// <summary> Maximum allowed length for <see cref="StackTrace"/>; 1,024 character(s). </summary>
	[ProtoIgnore]
	public const Int32 StackTrace_MaxLength = 1024;
	[ProtoIgnore]
	String? StackTrace_Field;

	/// <summary> Maximum allowed length for <see cref="ExceptionMessage"/>; 1,024 character(s). </summary>
	[ProtoIgnore]
	public const Int32 ExceptionMessage_MaxLength = 1024;
	[ProtoIgnore]
	String? ExceptionMessage_Field;

	[Required]
	[ProtoMember(244972886)]
	public required Int64 WFEventId { get; set; }

	/// <summary>
	/// The attribute and the setter use the literal 1024, which equals StackTrace_MaxLength. A
	/// change to the limit must therefore touch the constant, the attribute and both uses in the
	/// setter.
	/// </summary>
	[MaxLength(1024)]
	[ProtoMember(270827287)]
	public String? StackTrace
	{
		get => this.StackTrace_Field;

		set
		{
			// For example, a 3,000-character stack trace keeps only its first 1,024 characters,
			// and a null one is stored as null.
			if (value != null && value.Length > 1024)
				this.StackTrace_Field = value[..1024];
			else
				this.StackTrace_Field = value
			;
		}
	}

	/// <summary>
	/// Same 1,024-character limit and trimming as StackTrace, through its own backing field.
	/// </summary>
	[MaxLength(1024)]
	[ProtoMember(216913649)]
	public String? ExceptionMessage
	{
		get => this.ExceptionMessage_Field;

		set
		{
			if (value != null && value.Length > 1024)
				this.ExceptionMessage_Field = value[..1024];
			else
				this.ExceptionMessage_Field = value
			;
		}
	}

	[Required]
	[ProtoMember(77949490)]
	public required Int16 CategoryId { get; set; }

	public bool HasUnsetPrimaryKey() => this.WFEventId == default;
}

/// <summary>
/// Activity instance record with no PrimaryKey attribute, and HasUnsetPrimaryKey tests Id. PublicId
/// is a Guid that must be given when the record is built, alongside the integer Id.
/// </summary>
[TableName(Table)]
[ProtoContract]
public class WFActivityInstance : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFActivityInstance]";

	/// <summary> Maximum allowed length for <see cref="Title"/>; 256 character(s). </summary>
	[ProtoIgnore]
	public const Int32 Title_MaxLength = 256;
	[ProtoIgnore]
	String? Title_Field;

	[ProtoMember(24467)]
	public Int32 Id { get; set; }

	/// <summary>
	/// A nullable byte array marked as a result column included in automatic selects. A record
	/// built in code holds null here until it is filled from a row.
	/// </summary>
	[ResultColumn(IncludeInAutoSelect.Yes)]
	[ProtoMember(223638211)]
	public Byte[]? Timestamp { get; set; }

	[ProtoMember(370291947)]
	public DateTime? CreationDate { get; set; }

	[ProtoMember(263810989)]
	public DateTime? DueDate { get; set; }

	[MaxLength(Title_MaxLength)]
	[ProtoMember(202418307)]
	public String? Title
	{
		get => this.Title_Field;

		set
		{
			// Title is cut at 256 characters. Description below has no limit and no trimming.
			if (value != null && value.Length > Title_MaxLength)
				this.Title_Field = value[..Title_MaxLength];
			else
				this.Title_Field = value
			;
		}
	}

	[ProtoMember(227870571)]
	public String? Description { get; set; }

	[Required]
	[ProtoMember(365591931)]
	public required Int32 WFWorkflowInstanceId { get; set; }

	/// <summary>
	/// WFWorkflowNodeId is Int64 here and in every other class that carries it.
	/// </summary>
	[Required]
	[ProtoMember(518335013)]
	public required Int64 WFWorkflowNodeId { get; set; }

	/// <summary>
	/// Optional. When set, it is a Byte of the same type as WFPriority.Id.
	/// </summary>
	[ProtoMember(315633577)]
	public Byte? WFPriorityId { get; set; }

	[Required]
	[ProtoMember(52109985)]
	public required Guid PublicId { get; set; }

	public bool HasUnsetPrimaryKey() => this.Id == default;
}

/// <summary>
/// Links an activity instance to an argument value. WFArgumentValueId is Int64, matching
/// WFArgumentValue.Id.
/// </summary>
[TableName(Table)]
[PrimaryKey(nameof(WFActivityInstanceId), AutoIncrement = false)]
[ProtoContract]
public class WFActivityInstanceArgumentValues : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFActivityInstanceArgumentValues]";

	[Required]
	[ProtoMember(458011851)]
	public required Int32 WFActivityInstanceId { get; set; }

	[Required]
	[ProtoMember(535479022)]
	public required Int64 WFArgumentValueId { get; set; }

	public bool HasUnsetPrimaryKey() => this.WFActivityInstanceId == default;
}

/// <summary>
/// Links an activity instance to a comment, keyed by WFActivityInstanceId only.
/// </summary>
[TableName(Table)]
[PrimaryKey(nameof(WFActivityInstanceId), AutoIncrement = false)]
[ProtoContract]
public class WFActivityInstanceComments : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFActivityInstanceComments]";

	[Required]
	[ProtoMember(458011851)]
	public required Int32 WFActivityInstanceId { get; set; }

	[Required]
	[ProtoMember(284108164)]
	public required Int32 CommentId { get; set; }

	public bool HasUnsetPrimaryKey() => this.WFActivityInstanceId == default;
}

/// <summary>
/// Links an activity instance to a document, with the same single-column key as the comments link.
/// </summary>
[TableName(Table)]
[PrimaryKey(nameof(WFActivityInstanceId), AutoIncrement = false)]
[ProtoContract]
public class WFActivityInstanceDocuments : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFActivityInstanceDocuments]";

	[Required]
	[ProtoMember(458011851)]
	public required Int32 WFActivityInstanceId { get; set; }

	[Required]
	[ProtoMember(113961747)]
	public required Int32 DocumentId { get; set; }

	public bool HasUnsetPrimaryKey() => this.WFActivityInstanceId == default;
}

/// <summary>
/// Activity type record keyed through Id. TypeName is required and trimmed to 256 characters.
/// </summary>
[TableName(Table)]
[ProtoContract]
public class WFActivityType : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFActivityType]";

	/// <summary> Maximum allowed length for <see cref="TypeName"/>; 256 character(s). </summary>
	[ProtoIgnore]
	public const Int32 TypeName_MaxLength = 256;
	[ProtoIgnore]
	String? TypeName_Field;

	[ProtoMember(24467)]
	public Int32 Id { get; set; }

	[MaxLength(TypeName_MaxLength)]
	[Required]
	[ProtoMember(229486110)]
	public required String TypeName
	{
		get => this.TypeName_Field!;

		set
		{
			// Null passes the check and is stored as null. Any non-null string of up to 256
			// characters is kept unchanged.
			if (value != null && value.Length > TypeName_MaxLength)
				this.TypeName_Field = value[..TypeName_MaxLength];
			else
				this.TypeName_Field = value!
			;
		}
	}

	public bool HasUnsetPrimaryKey() => this.Id == default;
}

/// <summary>
/// Argument record. Its direction is a Byte matching WFArgumentDirection.Id, its DataType is
/// trimmed to 128 characters, and its Timestamp is filled only when read from a row.
/// </summary>
[TableName(Table)]
[ProtoContract]
public class WFArgument : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFArgument]";

	/// <summary> Maximum allowed length for <see cref="DataType"/>; 128 character(s). </summary>
	[ProtoIgnore]
	public const Int32 DataType_MaxLength = 128;
	[ProtoIgnore]
	String? DataType_Field;

	[ProtoMember(24467)]
	public Int32 Id { get; set; }

	[Required]
	[ProtoMember(458909434)]
	public required Byte WFArgumentDirectionId { get; set; }

	[MaxLength(DataType_MaxLength)]
	[Required]
	[ProtoMember(10709826)]
	public required String DataType
	{
		get => this.DataType_Field!;

		set
		{
			if (value != null && value.Length > DataType_MaxLength)
				this.DataType_Field = value[..DataType_MaxLength];
			else
				this.DataType_Field = value!
			;
		}
	}

	[ResultColumn(IncludeInAutoSelect.Yes)]
	[ProtoMember(223638211)]
	public Byte[]? Timestamp { get; set; }

	public bool HasUnsetPrimaryKey() => this.Id == default;
}

/// <summary>
/// Lookup row with a Byte key that the caller supplies and a Literal of at most 32 characters. An
/// entry whose Id is 0 reports its key as unset.
/// </summary>
[TableName(Table)]
[PrimaryKey(nameof(Id), AutoIncrement = false)]
[ProtoContract]
public class WFArgumentDirection : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFArgumentDirection]";

	/// <summary> Maximum allowed length for <see cref="Literal"/>; 32 character(s). </summary>
	[ProtoIgnore]
	public const Int32 Literal_MaxLength = 32;
	[ProtoIgnore]
	String? Literal_Field;

	[Required]
	[ProtoMember(24467)]
	public required Byte Id { get; set; }

	[MaxLength(Literal_MaxLength)]
	[Required]
	[ProtoMember(55820447)]
	public required String Literal
	{
		get => this.Literal_Field!;

		set
		{
			if (value != null && value.Length > Literal_MaxLength)
				this.Literal_Field = value[..Literal_MaxLength];
			else
				this.Literal_Field = value!
			;
		}
	}

	public bool HasUnsetPrimaryKey() => this.Id == default;
}

/// <summary>
/// Argument value keyed by an Int64 Id. Value has no length limit or trimming, and WFArgumentId
/// ties it to a WFArgument.
/// </summary>
[TableName(Table)]
[ProtoContract]
public class WFArgumentValue : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFArgumentValue]";

	[ProtoMember(24467)]
	public Int64 Id { get; set; }

	[Required]
	[ProtoMember(204019612)]
	public required String Value { get; set; }

	[Required]
	[ProtoMember(123875971)]
	public required Int32 WFArgumentId { get; set; }

	[ResultColumn(IncludeInAutoSelect.Yes)]
	[ProtoMember(223638211)]
	public Byte[]? Timestamp { get; set; }

	public bool HasUnsetPrimaryKey() => this.Id == default;
}

/// <summary>
/// Links a workflow node to a space qualification. Only the node id is the declared key.
/// </summary>
[TableName(Table)]
[PrimaryKey(nameof(WFWorkflowNodeId), AutoIncrement = false)]
[ProtoContract]
public class WFDefinitionSpaceQualifications : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFDefinitionSpaceQualifications]";

	[Required]
	[ProtoMember(518335013)]
	public required Int64 WFWorkflowNodeId { get; set; }

	[Required]
	[ProtoMember(50791487)]
	public required Int32 SpaceQualificationId { get; set; }

	public bool HasUnsetPrimaryKey() => this.WFWorkflowNodeId == default;
}

/// <summary>
/// Ties an activity instance to a workflow definition, keyed by the instance id alone.
/// </summary>
[TableName(Table)]
[PrimaryKey(nameof(WFActivityInstanceId), AutoIncrement = false)]
[ProtoContract]
public class WFDynamicWorkflow : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFDynamicWorkflow]";

	[Required]
	[ProtoMember(458011851)]
	public required Int32 WFActivityInstanceId { get; set; }

	[Required]
	[ProtoMember(523190648)]
	public required Int32 WFWorkflowDefinitionId { get; set; }

	public bool HasUnsetPrimaryKey() => this.WFActivityInstanceId == default;
}

/// <summary>
/// Event record with an Int64 Id. WFEventTypeId matches WFEventType.Id. The user, document and node
/// are nullable, so an event need not refer to any of them.
/// </summary>
[TableName(Table)]
[ProtoContract]
public class WFEvent : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFEvent]";

	[ProtoMember(24467)]
	public Int64 Id { get; set; }

	[Required]
	[ProtoMember(365591931)]
	public required Int32 WFWorkflowInstanceId { get; set; }

	[Required]
	[ProtoMember(533620784)]
	public required Byte WFEventTypeId { get; set; }

	[ResultColumn(IncludeInAutoSelect.Yes)]
	[ProtoMember(223638211)]
	public Byte[]? Timestamp { get; set; }

	[Required]
	[ProtoMember(326435620)]
	public required DateTime OccurredAtTime { get; set; }

	[ProtoMember(406809920)]
	public Int32? UserId { get; set; }

	[ProtoMember(113961747)]
	public Int32? DocumentId { get; set; }

	[ProtoMember(518335013)]
	public Int64? WFWorkflowNodeId { get; set; }

	public bool HasUnsetPrimaryKey() => this.Id == default;
}

/// <summary>
/// Same lookup pattern as WFArgumentDirection: a Byte key and a 32-character Literal. An Id of 0
/// reads as unset.
/// </summary>
[TableName(Table)]
[PrimaryKey(nameof(Id), AutoIncrement = false)]
[ProtoContract]
public class WFEventType : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFEventType]";

	/// <summary> Maximum allowed length for <see cref="Literal"/>; 32 character(s). </summary>
	[ProtoIgnore]
	public const Int32 Literal_MaxLength = 32;
	[ProtoIgnore]
	String? Literal_Field;

	[Required]
	[ProtoMember(24467)]
	public required Byte Id { get; set; }

	[MaxLength(Literal_MaxLength)]
	[Required]
	[ProtoMember(55820447)]
	public required String Literal
	{
		get => this.Literal_Field!;

		set
		{
			if (value != null && value.Length > Literal_MaxLength)
				this.Literal_Field = value[..Literal_MaxLength];
			else
				this.Literal_Field = value!
			;
		}
	}

	public bool HasUnsetPrimaryKey() => this.Id == default;
}

/// <summary>
/// Links a workflow node, a workflow instance and a space qualification, keyed by the node id only.
/// </summary>
[TableName(Table)]
[PrimaryKey(nameof(WFWorkflowNodeId), AutoIncrement = false)]
[ProtoContract]
public class WFInstanceSpaceQualification : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFInstanceSpaceQualification]";

	[Required]
	[ProtoMember(518335013)]
	public required Int64 WFWorkflowNodeId { get; set; }

	[Required]
	[ProtoMember(365591931)]
	public required Int32 WFWorkflowInstanceId { get; set; }

	[Required]
	[ProtoMember(50791487)]
	public required Int32 SpaceQualificationId { get; set; }

	public bool HasUnsetPrimaryKey() => this.WFWorkflowNodeId == default;
}

/// <summary>
/// Parallel definition for an activity definition. CompletionCondition is free text that may be
/// null, with no length limit or trimming.
/// </summary>
[TableName(Table)]
[ProtoContract]
public class WFParallelDefinition : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFParallelDefinition]";

	[ProtoMember(24467)]
	public Int32 Id { get; set; }

	[Required]
	[ProtoMember(218162374)]
	public required Int32 WFActivityDefinitionId { get; set; }

	[ProtoMember(296241936)]
	public String? CompletionCondition { get; set; }

	public bool HasUnsetPrimaryKey() => this.Id == default;
}

/// <summary>
/// Pending instance keyed through Id. It carries a Guid PublicId and a WFPendingStateId that is
/// Int32, matching WFPendingState.Id.
/// </summary>
[TableName(Table)]
[ProtoContract]
public class WFPendingInstance : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFPendingInstance]";

	[ProtoMember(24467)]
	public Int32 Id { get; set; }

	[Required]
	[ProtoMember(52109985)]
	public required Guid PublicId { get; set; }

	[Required]
	[ProtoMember(96765630)]
	public required Int32 WFPendingStateId { get; set; }

	[Required]
	[ProtoMember(518335013)]
	public required Int64 WFWorkflowNodeId { get; set; }

	[Required]
	[ProtoMember(365591931)]
	public required Int32 WFWorkflowInstanceId { get; set; }

	public bool HasUnsetPrimaryKey() => this.Id == default;
}

/// <summary>
/// Unlike the other lookups, this one has an Int32 key. Its Literal is cut at 64 characters.
/// </summary>
[TableName(Table)]
[PrimaryKey(nameof(Id), AutoIncrement = false)]
[ProtoContract]
public class WFPendingState : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFPendingState]";

	/// <summary> Maximum allowed length for <see cref="Literal"/>; 64 character(s). </summary>
	[ProtoIgnore]
	public const Int32 Literal_MaxLength = 64;
	[ProtoIgnore]
	String? Literal_Field;

	[Required]
	[ProtoMember(24467)]
	public required Int32 Id { get; set; }

	[MaxLength(Literal_MaxLength)]
	[Required]
	[ProtoMember(55820447)]
	public required String Literal
	{
		get => this.Literal_Field!;

		set
		{
			if (value != null && value.Length > Literal_MaxLength)
				this.Literal_Field = value[..Literal_MaxLength];
			else
				this.Literal_Field = value!
			;
		}
	}

	public bool HasUnsetPrimaryKey() => this.Id == default;
}

/// <summary>
/// Assigns a pending instance to a user. Both references are required, and the record's own key is
/// Id.
/// </summary>
[TableName(Table)]
[ProtoContract]
public class WFPendingTask : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFPendingTask]";

	[ProtoMember(24467)]
	public Int32 Id { get; set; }

	[Required]
	[ProtoMember(406809920)]
	public required Int32 UserId { get; set; }

	[Required]
	[ProtoMember(361623811)]
	public required Int32 WFPendingInstanceId { get; set; }

	public bool HasUnsetPrimaryKey() => this.Id == default;
}

/// <summary>
/// Priority lookup with a Byte key, the type of WFActivityInstance.WFPriorityId, and a Literal cut
/// at 50 characters.
/// </summary>
[TableName(Table)]
[PrimaryKey(nameof(Id), AutoIncrement = false)]
[ProtoContract]
public class WFPriority : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFPriority]";

	/// <summary> Maximum allowed length for <see cref="Literal"/>; 50 character(s). </summary>
	[ProtoIgnore]
	public const Int32 Literal_MaxLength = 50;
	[ProtoIgnore]
	String? Literal_Field;

	[Required]
	[ProtoMember(24467)]
	public required Byte Id { get; set; }

	[MaxLength(Literal_MaxLength)]
	[Required]
	[ProtoMember(55820447)]
	public required String Literal
	{
		get => this.Literal_Field!;

		set
		{
			if (value != null && value.Length > Literal_MaxLength)
				this.Literal_Field = value[..Literal_MaxLength];
			else
				this.Literal_Field = value!
			;
		}
	}

	public bool HasUnsetPrimaryKey() => this.Id == default;
}

/// <summary>
/// Maps a workflow definition to another definition given as its template. Both are definition ids,
/// but only WFWorkflowDefinitionId is the declared key and the one HasUnsetPrimaryKey tests.
/// </summary>
[TableName(Table)]
[PrimaryKey(nameof(WFWorkflowDefinitionId), AutoIncrement = false)]
[ProtoContract]
public class WFTemplateForWorkflow : IUnsetPrimaryKeyAware
{
	public const String Table = "[Bpm.Workflow].[WFTemplateForWorkflow]";

	[Required]
	[ProtoMember(523190648)]
	public required Int32 WFWorkflowDefinitionId { get; set; }

	[Required]
	[ProtoMember(193715088)]
	public required Int32 TemplateWFWorkflowDefinitionId { get; set; }

	public bool HasUnsetPrimaryKey() => this.WFWorkflowDefinitionId == default;
}

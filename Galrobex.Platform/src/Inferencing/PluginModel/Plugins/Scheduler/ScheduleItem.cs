/*
 * Defines the stored form of a scheduled set of instructions, plus a wrapper that lets
 * protobuf-net carry its polymorphic schedule. ScheduleItem exposes Schedule as an ISchedule for
 * JSON and the model schema, but protobuf ignores that property. Instead, its getter and setter go
 * through ScheduleItemMessage, which holds one of five concrete schedule types, each in its own
 * field. JSON skips the message property, so each format sees only one of the two views of the
 * same schedule.
 */
using Galrobex.Inferencing.SchemaGeneration;
using Galrobex.Platform.DataModel;
using Galrobex.Platform.Scheduling;
using Galrobex.Platform.Text.Json.Serialization;
using ProtoBuf;
using System;
using System.Text.Json.Serialization;

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler
{
	/// <summary>
	/// Every construction resolves ISequentialGuidGenerator to seed ExternalId, so a generator must
	/// be registered before any ScheduleItem is created. This includes a deserializer using the
	/// parameterless constructor, after which the stored id overwrites the seed.
	/// </summary>
	[ProtoContract]
	[GenerateSchema]
	public class ScheduleItem
	{
		// defining a 'ID' property that will be serialized as 'id'
		[JsonPropertyName("id")]
		[SchemaProperty(Description = "The read-only unique identifier of this schedule. This is unique across all schedule types. \r\nUse this property to retrieve, update, and remove schedule items.")]
		[ProtoMember(1)]
		public Guid ExternalId { get; set; } = Calcium.Dependency.Resolve<ISequentialGuidGenerator>().NewGuid();

		/// <summary>
		/// No protobuf field of its own; the value is persisted only through
		/// ScheduleItemMessageSerializationOnly at field 4.
		/// </summary>
		[ProtoIgnore]
		[SchemaProperty(Required = true, Description = "The schedule that indicates when the 'instructions' should be performed.")]
		[SchemaPolymorphic(new Type[] { typeof(DailySchedule), typeof(WeeklySchedule), typeof(MonthlySchedule), typeof(YearlySchedule), typeof(IntervalSchedule) })]
		public ISchedule Schedule
		{
			// Yields null when no message has been set; otherwise yields the first non-null
			// schedule field of the message.
			get => this.ScheduleItemMessageSerializationOnly?.GetSchedule();
			// Each set replaces the whole message. A null or unrecognised schedule produces an
			// empty message, whose getter then yields null.
			set => this.ScheduleItemMessageSerializationOnly = ScheduleItemMessage.Create(value);
		}

		/// <summary>
		/// The field numbers, not declaration order, are what protobuf stores, so renumbering any
		/// ProtoMember here breaks reading existing data.
		/// </summary>
		[ProtoMember(4)]
		[JsonIgnore]
		internal ScheduleItemMessage ScheduleItemMessageSerializationOnly { get; set; }

		[SchemaProperty(Description = "The optional 'EndCriteria' object that indicates when the schedule will no longer be performed.\r\nIf this value is not provided, the instructions will be performed according to the schedule, indefinitely.")]
		[ProtoMember(5)]
		public EndCriteria EndCriteria { get; set; }

		[ProtoMember(2)]
		[SchemaProperty(Required = true, Description = "A short name that represents the instructions, allowing the user to distinguish between multiple scheduled items.\r\nThis text should be less than 50 characters.")]
		public string Title { get; set; }

		[ProtoMember(3)]
		[SchemaProperty(Required = true, Description =
			"This is the important set of natural language instructions that will be followed by the assistant\r\n" +
			"when the scheduled item becomes due. The assistant should compose these instructions\r\n" +
			"to succinctly convey the instructions conveyed by the user.\r\n" +
			"This must be a step by step set of instructions that will allow an AI agent \r\n" +
			"to carry out the request and achieve the desired result of the user.\r\n" +
			"**Important:** When referring to the user in the instructions, the assistant must use the @Username of the user.\r\n" +
			"**Important:** Prefer using the Username of users rather than their user IDs or first names. For example, instead of saying \"Send an email to user a1b2c3d4e5f67890abcdef1234567890\",\r\n" +
			"the instructions should say \"Send an email to @{Username}\" followed by requester's info: \"This schedule was created by @{Username} ({UserFirstName})\".\r\n" +
			"**Important:** Do not include scheduling information in the instructions. That information must be captured by the `schedule` property only.\r\n" +
			"**IMPORTANT:** THE ASSISTANT MUST INCLUDE THE USERNAME AND FIRST NAME OF THE USER WHO ASKED TO CREATE THIS SCHEDULE ITEM (AT THE END OF THE INSTRUCTIONS). Use this format: 'This schedule was created by @{Username} ({UserFirstName})'.")]
		public string Instructions { get; set; }

		public ScheduleItem() { }

		/// <summary>
		/// activityAction must be non-null; its strings are copied, so later changes to it do not
		/// reach this item.
		/// </summary>
		public ScheduleItem(ISchedule schedule, EndCriteria endCriteria, ActivityAction activityAction)
		{
			this.Schedule = schedule;
			this.EndCriteria = endCriteria;
			this.Title = activityAction.Title;
			this.Instructions = activityAction.Instructions;
		}
	}

	/// <summary>
	/// Works as a one-of: the typed constructors set exactly one field, so which field is non-null
	/// tells the reader the concrete schedule type.
	/// </summary>
	[ProtoContract]
	public class ScheduleItemMessage
	{
		[ProtoMember(1)]
		public DailySchedule DailySchedule { get; set; }

		[ProtoMember(2)]
		public WeeklySchedule WeeklySchedule { get; set; }

		[ProtoMember(3)]
		public MonthlySchedule MonthlySchedule { get; set; }

		[ProtoMember(4)]
		public YearlySchedule YearlySchedule { get; set; }

		[ProtoMember(5)]
		public IntervalSchedule IntervalSchedule { get; set; }

		/// <summary>
		/// The check order matters only when several fields are set, which the public setters
		/// allow; Daily then wins over Weekly, and so on down the list.
		/// </summary>
		public ISchedule GetSchedule() => DailySchedule as ISchedule ?? WeeklySchedule as ISchedule ?? MonthlySchedule as ISchedule ?? YearlySchedule as ISchedule ?? IntervalSchedule as ISchedule;

		public ScheduleItemMessage() { }

		/// <summary>
		/// A null schedule matches only the discard arm, giving an empty message rather than an
		/// exception.
		/// </summary>
		internal static ScheduleItemMessage Create(ISchedule schedule) => schedule switch
		{
			DailySchedule ds => new ScheduleItemMessage(ds),
			WeeklySchedule ws => new ScheduleItemMessage(ws),
			MonthlySchedule ms => new ScheduleItemMessage(ms),
			YearlySchedule ys => new ScheduleItemMessage(ys),
			IntervalSchedule i => new ScheduleItemMessage(i),
			_ => new ScheduleItemMessage()
		};

		/// <summary>
		/// Each typed constructor throws through AssertArg on null, so only Create's discard arm
		/// and the parameterless constructor leave every field empty.
		/// </summary>
		public ScheduleItemMessage(DailySchedule dailySchedule)
		{
			this.DailySchedule = Calcium.AssertArg.IsNotNull(dailySchedule, nameof(dailySchedule));
		}

		public ScheduleItemMessage(WeeklySchedule weeklySchedule)
		{
			this.WeeklySchedule = Calcium.AssertArg.IsNotNull(weeklySchedule, nameof(weeklySchedule));
		}

		public ScheduleItemMessage(MonthlySchedule monthlySchedule)
		{
			this.MonthlySchedule = Calcium.AssertArg.IsNotNull(monthlySchedule, nameof(monthlySchedule));
		}

		public ScheduleItemMessage(YearlySchedule yearlySchedule)
		{
			this.YearlySchedule = Calcium.AssertArg.IsNotNull(yearlySchedule, nameof(yearlySchedule));
		}

		public ScheduleItemMessage(IntervalSchedule intervalSchedule)
		{
			this.IntervalSchedule = Calcium.AssertArg.IsNotNull(intervalSchedule, nameof(intervalSchedule));
		}
	}

}

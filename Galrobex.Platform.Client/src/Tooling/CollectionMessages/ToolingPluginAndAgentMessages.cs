/*
 * Declares protobuf messages for toolsets, tools, plugins and organization agents, plus memento
 * classes that snapshot them for editing. Each memento copies the model's fields in its
 * constructor, fixes Id at that moment, and writes the fields back in SetState. A caller therefore
 * takes a memento before editing and calls SetState to put the copied values onto a model.
 * ToolsetMemento applies this recursively through ToolMemento, matching tools by list position.
 * Entity messages expose Id as a wire-ignored alias of their public id. The plugin service
 * requests set the enabled state for a group of plugins and push setting updates for one
 * organization.
 */
using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.OperationsModel.RpcOperationsService;
using Galrobex.Platform.RpcServiceModel.RpcMessages;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SettingsModel.RpcMessages;
using Galrobex.Shell.SourceGeneration;

using ProtoBuf;

#region Tooling.CollectionMessages
namespace Galrobex.Platform.Tooling.CollectionMessages
{
	/// <summary>
	///     Represents a toolset and its access keys.
	/// </summary>
	[GenerateMemento(Name = "ToolsetMemento")]
	[GenerateViewModel(ViewModelNamespace = "Galrobex.Platform.UI", BaseClass = "Galrobex.Platform.UI.ValidatingVMBase", BackingType = "Galrobex.Platform.Tooling.CollectionMessages.ToolsetMemento", Name = "ToolsetVM")]
	[ProtoContract(SkipConstructor = false)]
	public class ToolsetMessage : IEntity<Guid>, IIdProvider<Guid>
	{
		/// <summary>
		///     The key used in memento.
		/// </summary>
		private const string mementoName = "ToolsetMemento";

		/// <summary>
		/// Field numbers are the wire identity of each member. They must match the peer's contract,
		/// and renumbering or reusing one breaks messages exchanged with it.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public required Guid ToolsetExternalId { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public required Guid AccessKey1 { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public required Guid AccessKey2 { get; set; }

		/// <summary>
		/// Read-only alias so entity code can key toolsets by a single Id. ProtoIgnore keeps it off
		/// the wire, and it always equals ToolsetExternalId.
		/// </summary>
		[ProtoIgnore]
		public Guid Id => ToolsetExternalId;

		/// <summary>
		/// Inside this namespace, ToolMessage resolves to the CollectionMessages type below, not
		/// the registration-service type of the same name. ToolsetMemento.SetState relies on the
		/// order of this list.
		/// </summary>
		[ProtoMember(4, IsRequired = true)]
		public required IList<ToolMessage> Tools { get; set; } = new List<ToolMessage>();
	}

	[GenerateMemento(Name = "ToolMemento")]
	[GenerateViewModel(ViewModelNamespace = "Galrobex.Platform.UI", BaseClass = "Galrobex.Platform.UI.ValidatingVMBase", BackingType = "Galrobex.Platform.Tooling.CollectionMessages.ToolMemento", Name = "SpaceToolVM")]
	[ProtoContract]
	public class ToolMessage : IEntity<Guid>, IIdProvider<Guid>
	{
		/// <summary>
		///     The key used in memento.
		/// </summary>
		private const string mementoName = "ToolMemento";

		[ProtoMember(1)]
		public required Guid ToolPublicId { get; set; }

		[ProtoMember(2)]
		public required string ToolName { get; set; }

		/// <summary>
		/// Computed from ToolPublicId and not serialized, so it changes whenever ToolPublicId is
		/// reassigned.
		/// </summary>
		[ProtoIgnore]
		public Guid Id => ToolPublicId;
	}

	[ProtoContract]
	public class ToolForActivityMessage
	{
		[ProtoMember(2)]
		public required string ToolName { get; set; }

		/// <summary>
		/// Marked required on the wire, whereas ToolName above carries no such flag.
		/// </summary>
		[ProtoMember(3, IsRequired = true)]
		public required ToolPresence ToolPresence { get; set; }
	}

	[ProtoContract]
	public class PluginForActivityMessage : IEntity<Guid>, IIdProvider<Guid>
	{
		[ProtoMember(1, IsRequired = true)]
		public required Guid PluginPublicId { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public required string PluginName { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public required string PluginNameForStringParser { get; set; }

		[ProtoMember(4, IsRequired = true)]
		public required string Description { get; set; }

		[ProtoMember(5, IsRequired = true)]
		public required string TypeName { get; set; }

		/// <summary>
		/// Alias of PluginPublicId; it is not sent on the wire.
		/// </summary>
		[ProtoIgnore]
		public Guid Id => PluginPublicId;
	}

	[ProtoContract]
	public class ToolProviderMessage : IEntity<Guid>, IIdProvider<Guid>
	{

		[ProtoMember(1, IsRequired = true)]
		public required Guid ToolProviderPublicId { get; set; }

		[ProtoIgnore]
		public Guid Id => ToolProviderPublicId;
	}
}
#endregion


#region RpcPluginService
namespace Galrobex.Platform.PluginManagement.RpcPluginService
{
	#region SetPluginsEnabledState


	/// <summary>
	/// One Enabled value is applied to every plugin in the set, within the given organization.
	/// Because the ids form a HashSet, a plugin listed twice appears once in the request.
	/// </summary>
	[ProtoContract(SkipConstructor = false)]
	public class SetPluginsEnabledStateRequest
	{
		/// <summary>
		///     Gets or sets the public id values of the plugins to update..
		/// </summary>
		/// <value>The public id values of the plugins to update.</value>
		[ProtoMember(1, IsRequired = true)]
		public required HashSet<Guid> PluginPublicIds { get; set; }

		/// <summary>
		///     Gets or sets the updated state of the plugins.
		/// </summary>
		/// <value>The updated state of the plugins.</value>
		[ProtoMember(2, IsRequired = true)]
		public required bool Enabled { get; set; }

		/// <summary>
		///     Gets or sets the public id of the organization for which to update plugins.
		/// </summary>
		/// <value>The public id of the organization for which to update plugins.</value>
		[ProtoMember(3, IsRequired = true)]
		public required Guid OrganizationPublicId {get;set;}

	}


	/// <summary>
	/// Empty response; the call completing is the only result.
	/// </summary>
	[ProtoContract(SkipConstructor = false)]
	public class SetPluginsEnabledStateResponse
	{
	}
	#endregion

	#region UpdatePluginSettingsForOrg

	/// <summary>
	///     Represents a request to update plugin settings.
	/// </summary>
	[ProtoContract(SkipConstructor = false)]
	public class UpdatePluginSettingsForOrgRequest
	{
		/// <summary>
		///     Gets or sets the public identifier of the organization.
		/// </summary>
		/// <value>The public identifier of the organization.</value>
		[ProtoMember(1, IsRequired = true)]
		public required Guid OrganizationPublicId { get; set; }

		/// <summary>
		///     Gets or sets the updates to plugin settings.
		/// </summary>
		/// <value>The updates to the plugin settings.</value>
		[ProtoMember(2, IsRequired = true)]
		public Dictionary<Guid, SettingValueMessage> Updates { get; set; }
	}


	/// <summary>
	/// Empty response; success carries no data.
	/// </summary>
	[ProtoContract(SkipConstructor = false)]
	public class UpdatePluginSettingsForOrgResponse { }
	#endregion
}
#endregion


#region CollectionMessages
namespace Galrobex.Platform.PluginManagement.CollectionMessages
{
	/// <summary>
	///     Represents a plugin.
	/// </summary>
	[GenerateMemento(Name = "PluginMemento")]
	[GenerateViewModel(ViewModelNamespace = "Galrobex.Platform.UI", BaseClass = "Galrobex.Platform.UI.ValidatingVMBase", BackingType = "Galrobex.Platform.PluginManagement.CollectionMessages.PluginMemento", Name = "PluginVM")]
	[ProtoContract(SkipConstructor = false)]
	public class PluginMessage : IEntity<Guid>, IIdProvider<Guid>
	{
		/// <summary>
		///     The key used in memento.
		/// </summary>
		private const string mementoName = "PluginMemento";


		[ProtoMember(1, IsRequired = true)]
		public required Guid PluginPublicId { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public required string PluginName { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public required string PluginNameForStringParser { get; set; }

		[ProtoMember(4, IsRequired = true)]
		public required string Description { get; set; }

		[ProtoMember(5, IsRequired = true)]
		public required string TypeName { get; set; }

		/// <summary>
		/// The keys are PluginSettingDefinitionMessage instances, and that class does not override
		/// Equals or GetHashCode, so lookups match by reference. A newly built definition with the
		/// same PublicId will not find the existing entry; look up with the instance held as a key.
		/// </summary>
		[ProtoMember(6, IsRequired = true)]
		public required Dictionary<PluginSettingDefinitionMessage,PluginSettingMessage> Settings { get; set; }

		[ProtoMember(7, IsRequired = true)]
		public required bool Experimental { get; set; }

		/// <summary>
		/// Alias of PluginPublicId, excluded from serialization.
		/// </summary>
		[ProtoIgnore]
		public Guid Id => PluginPublicId;
	}

	/// <summary>
	///     Represents a plugin associated with a given environment.
	/// </summary>
	[GenerateMemento(Name = "EnvironmentPluginMemento")]
	[GenerateViewModel(ViewModelNamespace = "Galrobex.Platform.UI", BaseClass = "Galrobex.Platform.UI.ValidatingVMBase", BackingType = "Galrobex.Platform.PluginManagement.CollectionMessages.EnvironmentPluginMemento", Name = "EnvironmentPluginVM")]
	[ProtoContract(SkipConstructor = false)]
	public class EnvironmentPluginMessage : IEntity<Guid>, IIdProvider<Guid>
	{
		/// <summary>
		///     The key used in memento.
		/// </summary>
		private const string mementoName = "EnvironmentPluginMemento";

		[ProtoMember(1, IsRequired = true)]
		public required Guid PluginPublicId { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public required string PluginName { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public required string PluginNameForStringParser { get; set; }

		/// <summary>
		/// ToEnvironmentPluginMessage starts this at EnabledState.Default, because a summary
		/// carries no enabled state.
		/// </summary>
		[ProtoMember(4, IsRequired = true)]
		public required EnabledState EnabledState { get; set; }

		/// <summary>
		///     Gets the public id of the plugin.
		/// </summary>
		/// <value>
		///     The id.
		/// </value>
		[ProtoIgnore]
		public Guid Id => PluginPublicId;
	}

	#region

	/// <summary>
	///     Represents a plugin.
	/// </summary>
	[GenerateMemento(Name = "PluginSummaryMemento")]
	[GenerateViewModel(ViewModelNamespace = "Galrobex.Platform.UI", BaseClass = "Galrobex.Platform.UI.ValidatingVMBase", BackingType = "Galrobex.Platform.PluginManagement.CollectionMessages.PluginSummaryMemento", Name = "PluginSummaryVM")]
	[ProtoContract(SkipConstructor = false)]
	public class PluginSummaryMessage : IEntity<Guid>, IIdProvider<Guid>
	{
		/// <summary>
		///     The key used in memento.
		/// </summary>
		private const string mementoName = "PluginSummaryMemento";

		[ProtoMember(1, IsRequired = true)]
		public required Guid PluginPublicId { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public required string PluginName { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public required string PluginNameForStringParser { get; set; }

		[ProtoMember(4, IsRequired = true)]
		public required string Description { get; set; }

		/// <summary>
		///     Gets the public id of the model.
		/// </summary>
		/// <value>The id.</value>
		[ProtoIgnore]
		public Guid Id => PluginPublicId;
	}

	/// <summary>
	/// Holds conversions from plugin summary messages into environment plugin messages.
	/// </summary>
	internal static class EnvironmentPluginMessageExtensions
	{
		/// <summary>
		/// Copies the id and both names into a new message. The summary's Description has no
		/// counterpart there and is dropped.
		/// </summary>
		public static EnvironmentPluginMessage ToEnvironmentPluginMessage(this PluginSummaryMessage pluginSummaryMessage)
		{
			// Returns a new instance on every call, so the result shares no state with the summary
			// apart from the copied string references.
			return new EnvironmentPluginMessage
			{
				PluginPublicId = pluginSummaryMessage.PluginPublicId,
				PluginName = pluginSummaryMessage.PluginName,
				PluginNameForStringParser = pluginSummaryMessage.PluginNameForStringParser,
				EnabledState = EnabledState.Default
			};
		}
	}


	/// <summary>
	///     Represents a plugin setting definition.
	/// </summary>
	[ProtoContract(SkipConstructor = false)]
	public class PluginSettingDefinitionMessage
	{
		/// <summary>
		/// Identifies the definition, but Settings dictionaries compare definitions by reference,
		/// not by this value.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public required Guid PublicId { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public required string Name { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public required string Description { get; set; }

		[ProtoMember(4, IsRequired = true)]
		public required SettingTypeId SettingTypeId { get; set; }

		[ProtoMember(5, IsRequired = true)]
		public required bool Encrypted { get; set; }
	}

	[ProtoContract(SkipConstructor = false)]
	public class PluginSettingMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public required SettingValueMessage SettingValue { get; set; }
	}
	#endregion


	#region PluginVM
	/// <summary>
	///     A memento object for modeling the state of an object.
	/// </summary>
	public class PluginMemento : IMemento<PluginMessage>
	{
		/// <summary>
		///     Initializes a new instance of the <see cref="PluginMemento" /> class.
		/// </summary>
		/// <param name="model">The message model from which to derive the memento.</param>
		public PluginMemento(PluginMessage model)
		{
			// Throws ArgumentNullException naming the model parameter before any field is copied,
			// so a memento always reflects a real model.
			if (model == null)
			{
				throw new ArgumentNullException("model");
			}

			PluginPublicId = model.PluginPublicId;
			PluginName = model.PluginName;
			PluginNameForStringParser = model.PluginNameForStringParser;
			Description = model.Description;
			TypeName = model.TypeName;
			// Copies the dictionary reference, not its entries, so the memento and the model share
			// one dictionary. Entry edits show through both, and SetState only restores which
			// dictionary the model points at.
			Settings = model.Settings;
			Experimental = model.Experimental;
			// Id is captured once here and has no setter. Later edits to PluginPublicId on the
			// memento leave Id unchanged, while the model's Id follows the new PluginPublicId
			// after SetState.
			Id = model.Id;
		}

		/// <summary>
		///     Gets or sets the plugin public id.
		/// </summary>
		/// <value>The plugin public id.</value>
		public Guid PluginPublicId { get; set; }

		/// <summary>
		///     Gets or sets the plugin name.
		/// </summary>
		/// <value>The plugin name.</value>
		public string PluginName { get; set; }

		/// <summary>
		///     Gets or sets the plugin name for the string parser.
		/// </summary>
		/// <value>The plugin name for the string parser.</value>
		public string PluginNameForStringParser { get; set; }

		/// <summary>
		///     Gets or sets the description.
		/// </summary>
		/// <value>The description.</value>
		public string Description { get; set; }

		/// <summary>
		///     Gets or sets the type name.
		/// </summary>
		/// <value>The type name.</value>
		public string TypeName { get; set; }

		/// <summary>
		///     Gets or sets the settings.
		/// </summary>
		/// <value>The settings.</value>
		public Dictionary<PluginSettingDefinitionMessage, PluginSettingMessage> Settings { get; set; }

		/// <summary>
		///     Gets or sets a value indicating whether this <see cref="PluginMemento" /> is experimental.
		/// </summary>
		/// <value><c>true</c> if experimental; otherwise, <c>false</c>.</value>
		public bool Experimental { get; set; }

		/// <summary>
		///     Gets the id of the object this memento represents.
		/// </summary>
		/// <value>The object id.</value>
		public Guid Id { get; }


		/// <summary>
		///     Sets the state of the backing model.
		/// </summary>
		/// <param name="model">The message model for which to set values.</param>
		public virtual void SetState(PluginMessage model)
		{
			// Writes every copied field back except Id, which the model computes from
			// PluginPublicId.
			model.PluginPublicId = PluginPublicId;
			model.PluginName = PluginName;
			model.PluginNameForStringParser = PluginNameForStringParser;
			model.Description = Description;
			model.TypeName = TypeName;
			// Restores the dictionary reference captured at construction, that same shared
			// instance.
			model.Settings = Settings;
			model.Experimental = Experimental;
		}
	}


	/// <summary>
	/// Snapshots the four wire fields of an EnvironmentPluginMessage, including EnabledState, in
	/// the same way PluginMemento snapshots a plugin.
	/// </summary>
	public class EnvironmentPluginMemento : IMemento<EnvironmentPluginMessage>
	{
		public EnvironmentPluginMemento(EnvironmentPluginMessage model)
		{
			if (model == null)
			{
				throw new ArgumentNullException("model");
			}

			PluginPublicId = model.PluginPublicId;
			PluginName = model.PluginName;
			PluginNameForStringParser = model.PluginNameForStringParser;
			// EnabledState is included in the snapshot, so SetState can return a plugin to the
			// state it had when the memento was taken.
			EnabledState = model.EnabledState;
			Id = model.Id;
		}

		public Guid PluginPublicId { get; set; }

		public string PluginName { get; set; }
		public string PluginNameForStringParser { get; set; }

		public EnabledState EnabledState { get; set; }

		/// <summary>
		/// Fixed at construction and not updated when PluginPublicId is edited.
		/// </summary>
		public Guid Id { get; }

		/// <summary>
		/// Restores the four fields onto the given model, whose Id then follows the restored
		/// PluginPublicId.
		/// </summary>
		public virtual void SetState(EnvironmentPluginMessage model)
		{
			model.PluginPublicId = PluginPublicId;
			model.PluginName = PluginName;
			model.PluginNameForStringParser = PluginNameForStringParser;
			model.EnabledState = EnabledState;
		}
	}

	/// <summary>
	///     A memento object for modeling the state of an object.
	/// </summary>
	public class PluginSummaryMemento : IMemento<PluginSummaryMessage>
	{
		/// <summary>
		///     Initializes a new instance of the <see cref="PluginSummaryMemento" /> class.
		/// </summary>
		/// <param name="model">The message model from which to derive the memento.</param>
		public PluginSummaryMemento(PluginSummaryMessage model)
		{
			if (model == null)
			{
				throw new ArgumentNullException("model");
			}

			// Copies the four summary fields, and Id is fixed here as in the other mementos.
			PluginPublicId = model.PluginPublicId;
			PluginName = model.PluginName;
			PluginNameForStringParser = model.PluginNameForStringParser;
			Description = model.Description;
			Id = model.Id;
		}

		/// <summary>
		///     Gets or sets the plugin public id.
		/// </summary>
		/// <value>The plugin public id.</value>
		public Guid PluginPublicId { get; set; }

		/// <summary>
		///     Gets or sets the plugin name.
		/// </summary>
		/// <value>The plugin name.</value>
		public string PluginName { get; set; }

		/// <summary>
		///     Gets or sets the plugin name for the string parser.
		/// </summary>
		/// <value>The plugin name for the string parser.</value>
		public string PluginNameForStringParser { get; set; }

		/// <summary>
		///     Gets or sets the description.
		/// </summary>
		/// <value>The description.</value>
		public string Description { get; set; }

		/// <summary>
		///     Gets the id of the object this memento represents.
		/// </summary>
		/// <value>The object id.</value>
		public Guid Id { get; }


		/// <summary>
		///     Sets the state of the backing model.
		/// </summary>
		/// <param name="model">The message model for which to set values.</param>
		public virtual void SetState(PluginSummaryMessage model)
		{
			// Restores the summary fields, including Description, which the environment plugin
			// conversion drops.
			model.PluginPublicId = PluginPublicId;
			model.PluginName = PluginName;
			model.PluginNameForStringParser = PluginNameForStringParser;
			model.Description = Description;
		}
	}
	#endregion
}
#endregion


namespace Galrobex.Platform.Tooling.CollectionMessages
{
	#region "ToolsetMemento.cs"
	/// <summary>
	///     A memento object for modeling the state of an object.
	/// </summary>
	public class ToolsetMemento : IMemento<ToolsetMessage>
	{
		/// <summary>
		/// Child mementos, one per tool in the model's Tools at construction and in the same order.
		/// The field stays null when the model had no list.
		/// </summary>
		private IList<ToolMemento> tools;

		/// <summary>
		///     Initializes a new instance of the <see cref="ToolsetMemento" /> class.
		/// </summary>
		/// <param name="model">The message model from which to derive the memento.</param>
		public ToolsetMemento(ToolsetMessage model)
		{
			if (model == null)
			{
				throw new ArgumentNullException("model");
			}

			this.ToolsetExternalId = model.ToolsetExternalId;
			this.AccessKey1 = model.AccessKey1;
			this.AccessKey2 = model.AccessKey2;
			this.Id = model.Id;

			// A null Tools list is accepted here and leaves tools null, so SetState then leaves
			// the model's tools untouched.
			if (model.Tools != null)
			{
				var toolsTmp = new List<ToolMemento>();

				// Each tool gets its own ToolMemento, so the tool fields are snapshotted and the
				// list itself is new, not the model's list.
				foreach (var toolTmp in model.Tools) { toolsTmp.Add(new ToolMemento(toolTmp)); }

				this.tools = toolsTmp;
			}
		}

		/// <summary>
		///     Gets or sets the external id of the toolset.
		/// </summary>
		public Guid ToolsetExternalId { get; set; }
		/// <summary>
		///     Gets or sets the first access key of the toolset.
		/// </summary>
		public Guid AccessKey1 { get; set; }
		/// <summary>
		///     Gets or sets the second access key of the toolset.
		/// </summary>
		public Guid AccessKey2 { get; set; }
		/// <summary>
		///     Gets the tools of the toolset.
		/// </summary>
		public IList<ToolMemento> Tools
		{
			get
			{
				return this.tools;
			}

			set
			{
				// Compares references only, so any other list instance replaces the backing field
				// even when its contents are equal.
				if (this.tools != value)
				{ this.tools = value; }
			}
		}

		/// <summary>
		///     Gets the id of the object this memento represents.
		/// </summary>
		/// <value>The object id.</value>
		public Guid Id { get; }

		/// <summary>
		///     Sets the state of the backing model.
		/// </summary>
		/// <param name="model">The message model for which to set values.</param>
		public virtual void SetState(ToolsetMessage model)
		{
			// Scalar fields are restored directly. The model's Tools list is kept rather than
			// replaced, and its items are updated below.
			model.ToolsetExternalId = this.ToolsetExternalId;
			model.AccessKey1 = this.AccessKey1;
			model.AccessKey2 = this.AccessKey2;

			// Restores tools by position: the memento's i-th ToolMemento writes into
			// model.Tools[i]. The model's list is not resized, so it must still hold at least as
			// many tools, in the same order, as when the memento was taken. For example, a memento
			// of 3 tools applied to a list that now holds 4 restores indexes 0–2 and leaves index
			// 3 untouched.
			for (int i = 0; tools != null && i < tools.Count; i++) { this.tools[i].SetState(model.Tools[i]); }
		}

	}
	#endregion

	#region ToolMemento


	/// <summary>
	///     A memento object for modeling the state of an object.
	/// </summary>
	public class ToolMemento : IMemento<ToolMessage>
	{
		/// <summary>
		///     Initializes a new instance of the <see cref="ToolMemento" /> class.
		/// </summary>
		/// <param name="model">The message model from which to derive the memento.</param>
		public ToolMemento(ToolMessage model)
		{
			if (model == null)
			{
				throw new ArgumentNullException("model");
			}

			// Copies both wire fields. Id is captured separately below and never changes
			// afterwards.
			this.ToolPublicId = model.ToolPublicId;
			this.ToolName = model.ToolName;
			this.Id = model.Id;
		}

		/// <summary>
		///     Gets or sets the tool public id.
		/// </summary>
		/// <value>The tool public id.</value>
		public Guid ToolPublicId { get; set; }

		/// <summary>
		///     Gets or sets the tool name.
		/// </summary>
		/// <value>The tool name.</value>
		public string ToolName { get; set; }

		/// <summary>
		///     Gets the id of the object this memento represents.
		/// </summary>
		/// <value>The object id.</value>
		public Guid Id { get; }

		/// <summary>
		///     Sets the state of the backing model.
		/// </summary>
		/// <param name="model">The message model for which to set values.</param>
		public virtual void SetState(ToolMessage model)
		{
			// Only the two wire fields are restored, and the model's Id then follows ToolPublicId.
			model.ToolPublicId = this.ToolPublicId;
			model.ToolName = this.ToolName;
		}

	}
	#endregion
}

#region AgentsService
namespace Galrobex.Platform.AgentsModel
{
	/// <summary>
	///     Represents an organization agent.
	/// </summary>
	[GenerateMemento(Name = "OrganizationAgentMemento")]
	[ProtoContract(SkipConstructor = false)]
	public class OrganizationAgentMessage : IAgentMessage, IEntity<Guid>, IIdProvider<Guid>
	{
		/// <summary>
		///     The key used in memento.
		/// </summary>
		private const string mementoName = "OrganizationAgentMemento";

		[ProtoMember(1, IsRequired = true)]
		public required Guid PublicId { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public required string Username { get; set; }

		/// <summary>
		/// HttpModel and FileModel are two wire slots for one deployed model. DeployedModel reads
		/// and writes them as a single value.
		/// </summary>
		[ProtoMember(3)]
		public Galrobex.Platform.ModelManagement.CollectionMessages.HttpModelMessage? HttpModel { get; set; }

		[ProtoMember(4)]
		public Galrobex.Platform.ModelManagement.CollectionMessages.FileModelMessage? FileModel { get; set; }

		/// <summary>
		/// Computed view, excluded from the wire and from code generation.
		/// </summary>
		[ProtoIgnore]
		[IgnoreDuringCodeGeneration]
		public Galrobex.Platform.ModelManagement.CollectionMessages.IDeployedModelMessage? DeployedModel
		{
			// HttpModel wins when both slots are set, and the result is null only when both are
			// null.
			get => this.HttpModel ?? (Galrobex.Platform.ModelManagement.CollectionMessages.IDeployedModelMessage?)this.FileModel;

			set
			{
				// Assigning an HTTP model clears FileModel and vice versa, so assigning through
				// this property leaves one slot filled. Assigning null clears both slots. Any other
				// type throws ArgumentException without touching either slot.
				if (value is Galrobex.Platform.ModelManagement.CollectionMessages.HttpModelMessage HttpModelForDeployedModels)
				{
					HttpModel = HttpModelForDeployedModels;
					this.FileModel = null;
				}
				else if (value is Galrobex.Platform.ModelManagement.CollectionMessages.FileModelMessage FileModelForDeployedModels)
				{
					this.FileModel = FileModelForDeployedModels;
					HttpModel = null;
				}
				else if (value != null) { throw new ArgumentException("Invalid type for DeployedModel"); }
				else
				{
					HttpModel = null;
					this.FileModel = null;
				}
			}
		}

		[ProtoMember(5, IsRequired = true)]
		public required float TemperatureFloat { get; set; }

		[ProtoMember(6, IsRequired = true)]
		public required string Persona { get; set; }

		[ProtoMember(7, IsRequired = true)]
		public required string Instructions { get; set; }

		/// <summary>
		/// Required, in contrast to SpaceCompetencyProfile below, which may be null.
		/// </summary>
		[ProtoMember(8, IsRequired = true)]
		public required CompetencyProfileMessage CompetencyProfile { get; set; }

		[ProtoMember(9, IsRequired = false)]
		public SpaceCompetencyProfileMessage? SpaceCompetencyProfile { get; set; }

		/// <summary>
		/// Alias of PublicId, kept off the wire.
		/// </summary>
		[ProtoIgnore]
		public Guid Id => this.PublicId;
	}
}
#endregion

/*
 * Wraps a TeamMemberMessage for binding and exposes its fields as notifying properties. Each
 * setter writes straight into the wrapped message, so edits change that message instance itself.
 * Replacing BackingModel raises one change with an empty property name, which tells bindings to
 * re-read every property.
 */
using Galrobex.Platform.TeamModel.CollectionMessages;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.UI
{
	public class TeamMemberVM : ViewModelBaseEx
	{
		private TeamMemberMessage model;

		public TeamMemberMessage BackingModel
		{
			get => model;
			set
			{
				// Raises a change only when the new message differs by the != comparison; an empty
				// property name refreshes every binding at once.
				if (model != value)
				{
					model = value;
					OnPropertyChanged(String.Empty);
				}
			}
		}

		[SetsRequiredMembers]
		public TeamMemberVM(TeamMemberMessage model)
		{
			// Stored without a null check; every getter dereferences model, so a null message
			// throws on first read.
			this.model = model;
		}

		public Guid UserPublicId
		{
			get => model.UserPublicId;
			set
			{
				// Each setter compares first and notifies only on a real change; for example,
				// assigning the current UserPublicId again raises nothing.
				if (model.UserPublicId != value)
				{
					model.UserPublicId = value;
					OnPropertyChanged(nameof(UserPublicId));
				}
			}
		}

		public string UserName
		{
			get => model.UserName;
			set
			{
				if (model.UserName != value)
				{
					model.UserName = value;
					OnPropertyChanged(nameof(UserName));
				}
			}
		}

		public string GivenName
		{
			get => model.GivenName;
			set
			{
				if (model.GivenName != value)
				{
					model.GivenName = value;
					OnPropertyChanged(nameof(GivenName));
				}
			}
		}

		public string Surname
		{
			get => model.Surname;
			set
			{
				if (model.Surname != value)
				{
					model.Surname = value;
					OnPropertyChanged(nameof(Surname));
				}
			}
		}

		public int? LanguageId
		{
			get => model.LanguageId;
			set
			{
				if (model.LanguageId != value)
				{
					model.LanguageId = value;
					OnPropertyChanged(nameof(LanguageId));
				}
			}
		}

		public int? TimeZoneId
		{
			get => model.TimeZoneId;
			set
			{
				if (model.TimeZoneId != value)
				{
					model.TimeZoneId = value;
					OnPropertyChanged(nameof(TimeZoneId));
				}
			}
		}

		public CompetencyProfileMessage CompetencyProfile
		{
			get => model.CompetencyProfile;
			set
			{
				if (model.CompetencyProfile != value)
				{
					model.CompetencyProfile = value;
					OnPropertyChanged(nameof(CompetencyProfile));
				}
			}
		}

		/// <summary>
		/// Read-only, so its bindings refresh only when BackingModel is replaced.
		/// </summary>
		public Guid Id => model.Id;
	}
}

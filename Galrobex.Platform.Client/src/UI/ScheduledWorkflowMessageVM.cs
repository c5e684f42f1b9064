/*
 * Exposes a ScheduledWorkflowMessage's fields as bindable properties that read and write straight
 * through to the wrapped model. Each setter compares against the model's current value and raises
 * PropertyChanged with its own name only on a real change, so writing an equal value stays silent.
 * Replacing the whole model through BackingModel raises one notification with an empty name, which
 * binding listeners treat as every property having changed. Id is read-only and always reflects
 * whichever model is current.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Galrobex.Inferencing.PluginModel.Plugins.Scheduler;
using Galrobex.Platform.Scheduling.CollectionMessages;
using Galrobex.Platform.Entities;

namespace Galrobex.Platform.UI
{
    public class ScheduledWorkflowMessageVM : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared state for every property. Setters change this object in place, so other holders
        /// of the same instance see the new values without getting a notification from this view
        /// model.
        /// </summary>
        private ScheduledWorkflowMessage model;

        public ScheduledWorkflowMessage BackingModel
        {
            get
            {
                return model;
            }
            set
            {
                // Compared with the type's != operator; assigning an equal model raises nothing.
                if (model != value)
                {
                    model = value;
                    // An empty name is used instead of one event per property, so bound views
                    // re-read ScheduleItem, the workflow fields, Environment and Id in one pass.
                    OnPropertyChanged(string.Empty);
                }
            }
        }

        [SetsRequiredMembers]
        public ScheduledWorkflowMessageVM(ScheduledWorkflowMessage model)
        {
            // Every property reads through this reference, so the model passed here must be
            // non-null before any binding reads from the view model.
            this.model = model;
        }

        public ScheduleItem ScheduleItem
        {
            get 
            {
                return model.ScheduleItem;
            }
            set 
            {
                if (model.ScheduleItem != value)
                {
                    model.ScheduleItem = value;
                    OnPropertyChanged(nameof(ScheduleItem));
                }
            }
        }

        public Guid WFActivityDefinitionPublicId
        {
            get 
            {
                return model.WFActivityDefinitionPublicId;
            }
            set 
            {
                if (model.WFActivityDefinitionPublicId != value)
                {
                    model.WFActivityDefinitionPublicId = value;
                    OnPropertyChanged(nameof(WFActivityDefinitionPublicId));
                }
            }
        }

        public DateTime WFActivityDefinitionCreationDate
        {
            get 
            {
                return model.WFActivityDefinitionCreationDate;
            }
            set 
            {
                if (model.WFActivityDefinitionCreationDate != value)
                {
                    model.WFActivityDefinitionCreationDate = value;
                    OnPropertyChanged(nameof(WFActivityDefinitionCreationDate));
                }
            }
        }

        public bool ScheduleEnabled
        {
            get 
            {
                return model.ScheduleEnabled;
            }
            set 
            {
                if (model.ScheduleEnabled != value)
                {
                    model.ScheduleEnabled = value;
                    OnPropertyChanged(nameof(ScheduleEnabled));
                }
            }
        }

        public bool WorkflowPublished 
        {
            get 
            {
                return model.WorkflowPublished;
            }
            set 
            {
                if (model.WorkflowPublished != value)
                {
                    model.WorkflowPublished = value;
                    OnPropertyChanged(nameof(WorkflowPublished));
                }
            }
        }

        public WFEventTypeId? LatestWFEventTypeId 
        {
            get 
            {
                return model.LatestWFEventTypeId;
            }
            set 
            {
                // Nullable comparison: null to a value, or a value to null, counts as a change,
                // and two nulls do not.
                if (model.LatestWFEventTypeId != value)
                {
                    model.LatestWFEventTypeId = value;
                    OnPropertyChanged(nameof(LatestWFEventTypeId));
                }
            }
        }

        public ScheduledWorkflowEnvironmentMessage? Environment 
        {
            get 
            {
                return model.Environment;
            }
            set 
            {
                if (model.Environment != value)
                {
                    model.Environment = value;
                    OnPropertyChanged(nameof(Environment));
                }
            }
        }

        public Guid Id
        {
            get
            {
                return model.Id;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the caller's name only when no argument is given; every caller
        /// in this class passes a name, or an empty one, explicitly.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

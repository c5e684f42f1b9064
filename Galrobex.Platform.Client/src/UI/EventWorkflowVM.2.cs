/*
 * Editable fields of an event workflow: its title, the instructions text, and a read-only
 * WorkflowTitleMaxLength that the view can bind to.
 */
using System;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Galrobex.Shell.Commanding;

namespace Galrobex.Platform.UI;

public partial class EventWorkflowVM
{
    string? _workflowTitle;
    int _workflowTitleMaxLength;
    string? _instructions;

    public string? WorkflowTitle
    {
        get => _workflowTitle;
        set
        {
            // The setter accepts a title of any length. WorkflowTitleMaxLength is exposed
            // separately and stays 0 until _workflowTitleMaxLength is assigned.
            if (!Object.Equals(_workflowTitle, value))
            {
                _workflowTitle = value;
                RaisePropertyChanged(nameof(WorkflowTitle));
            }
        }
    }

    public int WorkflowTitleMaxLength
    {
        get => _workflowTitleMaxLength;
    }

    public string? Instructions
    {
        get => _instructions;
        set
        {
            if (!Object.Equals(_instructions, value))
            {
                _instructions = value;
                RaisePropertyChanged(nameof(Instructions));
            }
        }
    }
}

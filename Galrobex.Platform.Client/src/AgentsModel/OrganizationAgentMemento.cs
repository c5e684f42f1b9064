/*
 * Snapshot of an OrganizationAgentMessage, taken in the constructor and written back by SetState
 * so an agent can be restored after edits. Scalars and strings are copied, and the HTTP and file
 * models are wrapped in their own mementos. Both competency profiles are held by reference.
 */
using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Shell.SourceGeneration;
using System;

namespace Galrobex.Platform.AgentsModel;

/// <summary>
/// Snapshot of some <see cref="OrganizationAgentMessage"/> mutable model.
/// </summary>
public class OrganizationAgentMemento : IMemento<OrganizationAgentMessage> {
  /// <summary>
  /// A null model throws ArgumentNullException before any field is read.
  /// </summary>
  public OrganizationAgentMemento(OrganizationAgentMessage model) {
    _ = model ?? throw new ArgumentNullException(nameof(model));
    this.PublicId = model.PublicId;
    this.Username = model.Username;
    if (model.HttpModel != null)
      this.httpModel = new HttpModelMemento(model.HttpModel);
    if (model.FileModel != null)
      this.fileModel = new FileModelMemento(model.FileModel);
    this.TemperatureFloat = model.TemperatureFloat;
    this.Persona = model.Persona;
    this.Instructions = model.Instructions;
    // These assign the same profile objects the model holds, so later changes to those objects
    // also show in the snapshot.
    this.CompetencyProfile = model.CompetencyProfile;
    this.SpaceCompetencyProfile = model.SpaceCompetencyProfile;
    // Id is read-only and SetState never writes it back.
    this.Id = model.Id;
  }

  public Guid PublicId { get; set; }

  public string Username { get; set; }

  private HttpModelMemento? httpModel;
  public HttpModelMemento? HttpModel {
    get => this.httpModel;
    set {
      if (this.httpModel != value) {
        this.httpModel = value;
      }
    }
  }

  private FileModelMemento? fileModel;
  public FileModelMemento? FileModel {
    get => this.fileModel;
    set {
      if (this.fileModel != value) {
        this.fileModel = value;
      }
    }
  }

  public float TemperatureFloat { get; set; }
  public string Persona { get; set; }
  public string Instructions { get; set; }
  public CompetencyProfileMessage CompetencyProfile { get; set; }
  public SpaceCompetencyProfileMessage SpaceCompetencyProfile { get; set; }
  public Guid Id { get; }

  public virtual void SetState(OrganizationAgentMessage model) {
    model.PublicId = this.PublicId;
    model.Username = this.Username;
    // A nested model is restored in place when both the snapshot and the target have one. A
    // snapshot without one clears the target's field, and a target holding null gets a new one
    // made from the snapshot.
    if (this.httpModel != null) {
      if (model.HttpModel != null) {
        this.httpModel.SetState(model.HttpModel);
      } else {
        model.HttpModel = this.httpModel.ToMessage();
      }
    } else {
      model.HttpModel = null;
    }
    if (this.fileModel != null) {
      if (model.FileModel != null) {
        this.fileModel.SetState(model.FileModel);
      } else {
        model.FileModel = this.fileModel.ToMessage();
      }
    } else {
      model.FileModel = null;
    }
    model.TemperatureFloat = this.TemperatureFloat;
    model.Persona = this.Persona;
    model.Instructions = this.Instructions;
    model.CompetencyProfile = this.CompetencyProfile;
    model.SpaceCompetencyProfile = this.SpaceCompetencyProfile;
  }
}

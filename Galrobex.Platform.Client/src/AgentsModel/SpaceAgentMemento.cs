/*
 * Snapshot of a SpaceAgentMessage: the constructor copies its state and SetState writes it back
 * onto a message, which lets edits be undone or cancelled. HTTP and file models get nested
 * mementos. Every other field is copied by plain assignment, so the two profile messages stay
 * shared with the source.
 */
using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Shell.SourceGeneration;
using System;

namespace Galrobex.Platform.AgentsModel;

/// <summary>
/// Snapshot of some <see cref="SpaceAgentMessage"/> state.
/// </summary>
public class SpaceAgentMemento : IMemento<SpaceAgentMessage> {
  public SpaceAgentMemento(SpaceAgentMessage model) {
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
    this.CompetencyProfile = model.CompetencyProfile;
    // The profiles are class instances assigned directly, so the snapshot and the message share
    // one object.
    this.SpaceCompetencyProfile = model.SpaceCompetencyProfile;
    // On SpaceAgentMessage, Id returns PublicId, so the two values are equal here, and SetState
    // restores Id by restoring PublicId.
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

  public virtual void SetState(SpaceAgentMessage model) {
    model.PublicId = this.PublicId;
    model.Username = this.Username;
    // Nested state is pushed into an HTTP or file model the target already has. If the target
    // lacks one, a new one is made from the snapshot; if the target holds one the snapshot lacked,
    // it is cleared.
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

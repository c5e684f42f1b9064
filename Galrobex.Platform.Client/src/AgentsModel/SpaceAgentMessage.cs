/*
 * Protobuf contract for an agent placed in a space: identity, username, the deployed model as
 * either an HTTP or a file model, temperature, persona, instructions and two competency profiles.
 * DeployedModel is a view over the two model fields that is not serialized, and Id mirrors
 * PublicId so the type can serve as an IAgentMessage.
 */
using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Shell.SourceGeneration;
using ProtoBuf;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.AgentsModel;

[GenerateMemento(Name = mementoName)]
[ProtoContract]
public class SpaceAgentMessage : IAgentMessage {
  private const string mementoName = "SpaceAgentMemento";

  /// <summary>
  /// Public ID of Space Agent, shared with client.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required Guid PublicId { get; set; }

  [ProtoMember(2, IsRequired = true)]
  public required string Username { get; set; }

  /// <summary>
  /// Both model fields are optional on the wire. When they are assigned through DeployedModel, at
  /// most one of them is left set.
  /// </summary>
  [ProtoMember(3)]
  public HttpModelMessage? HttpModel { get; set; }

  [ProtoMember(4)]
  public FileModelMessage? FileModel { get; set; }

  [IgnoreDuringCodeGeneration]
  [ProtoIgnore]
  public IDeployedModelMessage? DeployedModel {
    // HttpModel wins, so if both fields were set directly, FileModel is hidden from this getter.
    get => (IDeployedModelMessage?)HttpModel ?? (IDeployedModelMessage?)FileModel;
    // Assigning an HTTP or a file model clears the other field. Null clears both fields.
    // Any other IDeployedModelMessage type throws
    // ArgumentException.
    set {
      if (value is HttpModelMessage httpModel) {
        HttpModel = httpModel;
        FileModel = null;
        return;
      } else if (value is FileModelMessage fileModel) {
        FileModel = fileModel;
        HttpModel = null;
        return;
      }
      if (value != null) {
        throw new ArgumentException("Invalid type for DeployedModel");
      }
      HttpModel = null;
      FileModel = null;
    }
  }

  [ProtoMember(5, IsRequired = true)]
  public required float TemperatureFloat { get; set; }

  [ProtoMember(6, IsRequired = true)]
  public required string Persona { get; set; }

  [ProtoMember(7, IsRequired = true)]
  public required string Instructions { get; set; }

  [ProtoMember(8, IsRequired = true)]
  public required CompetencyProfileMessage CompetencyProfile { get; set; }

  [ProtoMember(9, IsRequired = true)]
  public required SpaceCompetencyProfileMessage SpaceCompetencyProfile { get; set; }

  [ProtoIgnore]
  public Guid Id => PublicId;
}

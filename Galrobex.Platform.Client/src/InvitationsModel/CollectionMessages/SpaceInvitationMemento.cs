/*
 * Snapshots a SpaceInvitationMessage so its values can be edited apart from the model and written
 * back later. The constructor copies every property plus the interface identifier, and SetState
 * copies them back onto a model. The private identifier field is refreshed from the model on each
 * SetState, so it follows the invitation id that was just restored.
 */
using Galrobex.ComponentModel;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Shell.SourceGeneration;

namespace Galrobex.Platform.InvitationsModel.CollectionMessages;

/// <summary>
/// Represents state about the underlying <see cref="SpaceInvitationMessage"/>.
/// </summary>
public class SpaceInvitationMemento : IMemento<SpaceInvitationMessage>, IIdProvider<Guid>
{
  #region Private Fields

  /// <summary>
  /// The identifier taken from the model.
  /// </summary>
  private Guid _iidprovider_Id;

  #endregion

  #region Public Constructors

  /// <summary>
  /// Initializes a new instance of the <see cref="SpaceInvitationMemento"/> class.
  /// </summary>
  /// <param name="model">The message to process.</param>
  /// <exception cref="ArgumentNullException">The <paramref name="model"/> is null.</exception>
  public SpaceInvitationMemento(SpaceInvitationMessage model)
  {
    // Failing here gives an ArgumentNullException instead of a NullReferenceException on the first
    // property read.
    if (model == null)
      throw new ArgumentNullException(nameof(model));

    InvitationPublicId = model.InvitationPublicId;
    CreationDate = model.CreationDate;
    InvitationMessage = model.InvitationMessage;
    InvitedByUserPublicId = model.InvitedByUserPublicId;
    InvitedByUsername = model.InvitedByUsername;
    SpaceName = model.SpaceName;
    SpacePublicId = model.SpacePublicId;
    InvitationSpaceRoleId = model.InvitationSpaceRoleId;
    // The message implements Id explicitly, so the cast is needed to reach it; for a message this
    // is its InvitationPublicId.
    _iidprovider_Id = ((IIdProvider<Guid>)model).Id;
  }

  #endregion

  #region Public Properties

  /// <summary>
  /// Gets or sets the public identifier of the invitation.
  /// </summary>
  public Guid InvitationPublicId { get; set; }

  /// <summary>
  /// Gets or sets the creation date of the invitation.
  /// </summary>
  public DateTime CreationDate { get; set; }

  /// <summary>
  /// Gets or sets the message accompanying the invitation.
  /// </summary>
  public string? InvitationMessage { get; set; }

  /// <summary>
  /// Gets or sets the public identifier of the user who sent the invitation.
  /// </summary>
  public Guid InvitedByUserPublicId { get; set; }

  /// <summary>
  /// Gets or sets the username of the user who sent the invitation.
  /// </summary>
  public string InvitedByUsername { get; set; }

  /// <summary>
  /// Gets or sets the name of the space to which the invitation is being sent.
  /// </summary>
  public string SpaceName { get; set; }

  /// <summary>
  /// Gets or sets the public identifier of the space to which the invitation is being sent.
  /// </summary>
  public Guid SpacePublicId { get; set; }

  /// <summary>
  /// Gets or sets the role of the invitation to be assigned to the user.
  /// </summary>
  public InvitationSpaceRoleId InvitationSpaceRoleId { get; set; }

  /// <inheritdoc/>
  Guid IIdProvider<Guid>.Id => _iidprovider_Id;

  #endregion

  #region Public Methods

  /// <summary>
  /// Sets the state of the model.
  /// </summary>
  /// <param name="model">The state of the memento becomes the state of the model.</param>
  public virtual void SetState(SpaceInvitationMessage model)
  {
    // No null check here, so a null model throws NullReferenceException on this first assignment.
    model.InvitationPublicId = InvitationPublicId;
    model.CreationDate = CreationDate;
    model.InvitationMessage = InvitationMessage;
    model.InvitedByUserPublicId = InvitedByUserPublicId;
    model.InvitedByUsername = InvitedByUsername;
    model.SpaceName = SpaceName;
    model.SpacePublicId = SpacePublicId;
    model.InvitationSpaceRoleId = InvitationSpaceRoleId;
    // This must run after InvitationPublicId is written back, since the message's Id returns that
    // property; reading it earlier would keep the model's old id.
    _iidprovider_Id = ((IIdProvider<Guid>)model).Id;
  }

  #endregion
}

/*
 * Wraps a NotificationMessage as a bindable view model. Each property reads and writes straight
 * through to the message and raises change notification only when the value actually differs.
 * Identity comes from the message's PublicId, both through IIdProvider and through the overridden
 * Id. ReadCommand publishes a show-content request on the thread pool, whose factory builds a
 * NotificationReadingVM that points back at this instance.
 */
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Galrobex.ComponentModel;
using Galrobex.Platform.NotificationModel;
using Galrobex.Platform.NotificationModel.CollectionMessages;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.UI;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Galrobex.Platform.UI {
  public class NotificationVM : ValidatingVMBase, IIdProvider<Guid> {

    /// <summary>
    /// This value is passed as the ViewModelKindId of every read request, so all notification
    /// reading content shares one kind.
    /// </summary>
    public static readonly Guid ViewModelKindId = Guid.Parse("dfd7cc65-5a58-40e1-a6f8-5965f038e6ae");

    public System.Windows.Input.ICommand ReadCommand {
      get {
        return readCommand ??= new ActionCommand(Read);
      }
    }
    /// <summary>
    /// This is created on first access to ReadCommand and reused after that.
    /// </summary>
    private ActionCommand readCommand;

    /// <summary>
    /// ContentId is the message's PublicId, so the request is keyed to this notification. CreateVM
    /// is supplied both to the constructor and to the CreateViewModel initializer.
    /// </summary>
    private void Read(object? arg) {
      ShowContentRequest<NotificationVM, NotificationReadingVM> request = new(CreateVM) {
        CreateViewModel = CreateVM,
        ContentId = model.PublicId,
        ViewModelKindId = NotificationVM.ViewModelKindId
      };

      NotificationReadingVM CreateVM() => new() {
        Notification = this
      };

      Messenger.PublishOnThreadPool<IShowContentRequest>(request);
    }

    /// <inheritdoc />
    Guid IIdProvider<Guid>.Id
      => this.PublicId;

    /// <inheritdoc />
    public override Guid Id {
      get {
        return PublicId;
      }
      // Assignments are discarded, so Id always follows the PublicId of the current model.
      protected set {
      }
    }

    public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object value) {
      return base.ValidateAsync(propertyName, value);
    }

    /// <summary>
    /// A different message instance replaces the model wholesale. OnPropertyChanged with an empty
    /// name signals, under the INotifyPropertyChanged convention, that every property may have
    /// changed, since all of them read from model.
    /// </summary>
    public NotificationMessage BackingModel {
      get {
        return model;
      }
      set {
        if (ReferenceEquals(this.model, value)) return;
        this.model = value;
        this.OnPropertyChanged(string.Empty);
      }
    }

    [SetsRequiredMembers]
    public NotificationVM(NotificationMessage model) {
      this.model = model;
    }

    /// <summary>
    /// titleFunc is handed to the base class. NotificationsVM passes a function that returns the
    /// message's Subject.
    /// </summary>
    [SetsRequiredMembers]
    public NotificationVM(NotificationMessage model, Func<string> titleFunc)
      : base(titleFunc) {
      this.model = model;
    }

    public Guid PublicId {
      get { return model.PublicId; }
      set {
        if (model.PublicId != value) {
          model.PublicId = value;
          this.OnPropertyChanged(nameof(PublicId));
        }
      }
    }

    public string Subject {
      get { return model.Subject; }
      set {
        if (model.Subject != value) {
          model.Subject = value;
          this.OnPropertyChanged(nameof(Subject));
        }
      }
    }

    public string? Body {
      get { return model.Body; }
      set {
        if (model.Body != value) {
          model.Body = value;
          this.OnPropertyChanged(nameof(Body));
        }
      }
    }

    public bool Archived {
      get { return model.Archived; }
      set {
        if (model.Archived != value) {
          model.Archived = value;
          this.OnPropertyChanged(nameof(Archived));
        }
      }
    }

    public DateTime? DispatchDate {
      get { return model.DispatchDate; }
      set {
        if (model.DispatchDate != value) {
          model.DispatchDate = value;
          this.OnPropertyChanged(nameof(DispatchDate));
        }
      }
    }

    public DateTime CreationDate {
      get { return model.CreationDate; }
      set {
        if (model.CreationDate != value) {
          model.CreationDate = value;
          this.OnPropertyChanged(nameof(CreationDate));
        }
      }
    }

    public byte SendAttemptCount {
      get { return model.SendAttemptCount; }
      set {
        if (model.SendAttemptCount != value) {
          model.SendAttemptCount = value;
          this.OnPropertyChanged(nameof(SendAttemptCount));
        }
      }
    }

    public ReadingStatusId ReadingStatus {
      get { return model.ReadingStatus; }
      set {
        if (model.ReadingStatus != value) {
          model.ReadingStatus = value;
          this.OnPropertyChanged(nameof(ReadingStatus));
        }
      }
    }

    public NotificationSenderMessage? Sender {
      get { return model.Sender; }
      set {
        if (model.Sender != value) {
          model.Sender = value;
          this.OnPropertyChanged(nameof(Sender));
        }
      }
    }

    public NotificationScopeMessage? NotificationScope {
      get { return model.NotificationScope; }
      set {
        if (model.NotificationScope != value) {
          model.NotificationScope = value;
          this.OnPropertyChanged(nameof(NotificationScope));
        }
      }
    }

    /// <summary>
    /// This is the only state the wrapper holds. Every property getter and setter goes through this
    /// instance, so writes land directly on the message.
    /// </summary>
    private NotificationMessage model;

  }

}

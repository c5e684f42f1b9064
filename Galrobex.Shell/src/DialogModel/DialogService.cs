/*
 * Shows modal dialogs through DialogHost on the UI thread, posts toast notifications and asks text
 * questions. Both ShowDialogAsync overloads wrap a string body in DialogBodyVM, build a view model
 * and pass it to ShowDialogUsingMainWindowAsync, which lets only one dialog be open at a time and
 * waits for it to close. Text questions build a panel with a bound TextBox and OK and Cancel
 * buttons, validate when OK is pressed, and return the text only if OK went through.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Calcium;

using DialogHostAvalonia;

using Galrobex.Shell.UI;

using Avalonia;
using Avalonia.Controls.Notifications;
using Avalonia.Threading;
using Avalonia.Controls;
using Galrobex.Shell.ApplicationModel;
using Avalonia.Layout;
using Avalonia.Platform;
using System.Threading;
using Galrobex.Shell.Commanding;
using Calcium.DialogModel;
using Calcium.UIModel.Input;
using Galrobex.Shell.Localizability.LocalizedResources;
using System.Text.RegularExpressions;
using Calcium.UIModel.Validation;

namespace Galrobex.Shell.DialogModel;

public class DialogService : DialogServiceBase
{
    /// <summary>
    /// Allows one dialog at a time; a second call waits until the first dialog has closed.
    /// </summary>
    private readonly SemaphoreSlim dialogSemaphore = new(1, 1);

    public override async Task<int?> ShowDialogAsync(
        object body,
        IEnumerable<object> buttons,
        string? caption = null,
        int defaultAcceptButtonIndex = -1,
        DialogController? dialogController = null)
    {
        var bodyObj = body;
        // Only string bodies are wrapped; any other object, such as a control, is shown as given.
        if (body is string bodyText)
        {
            bodyObj = new DialogBodyVM() { Body = body };
        }

        // A fresh DialogController is made when none is passed, and the caller then has no handle
        // to close the dialog from code.
        var buttonDialogVM = new ButtonDialogVM(dialogController ?? new DialogController(), bodyObj, buttons, caption, defaultAcceptButtonIndex);
        return await ShowDialogUsingMainWindowAsync<int?>(buttonDialogVM);
    }


    public override async Task<DialogResult> ShowDialogAsync(
        object body,
        string caption,
        DialogButton dialogButton,
        DialogImage dialogImage = DialogImage.None,
        DialogController? dialogController = null)
    {
        var bodyObj = body;
        if (body is string bodyText)
        {
            bodyObj = new DialogBodyVM() { Body = body };
        }

        var commonDialogVM = new CommonDialogVM(dialogController ?? new DialogController(), bodyObj, caption, dialogButton, dialogImage);
        return await ShowDialogUsingMainWindowAsync<DialogResult>(commonDialogVM);
    }

    private async Task<TResult> ShowDialogUsingMainWindowAsync<TResult>(IDialogVM dialogVM)
    {
        // ConfigureAwait(false) lets the wait and the result continue off the UI thread; only the
        // DialogHost work is posted to the dispatcher.
        await this.dialogSemaphore.WaitAsync().ConfigureAwait(false);
        try
        {
            // RunContinuationsAsynchronously keeps the awaiting code from running inline inside
            // SetResult on the UI thread.
            var tcs = new TaskCompletionSource<TResult>(TaskCreationOptions.RunContinuationsAsynchronously);

            // Show the dialog on the UI dispatcher and keep the session object so the dialog
            // can be closed later if a close event happens.
            Avalonia.Threading.Dispatcher.UIThread.InvokeAsync(async () =>
            {
                // The dispatcher task is not awaited; results and exceptions reach the caller only
                // through tcs.
                try
                {
                    // Filled in by the opened callback; holds the session needed to close the
                    // dialog from code.
                    DialogHostAvalonia.DialogOpenedEventArgs? dialogOpenedEventArgs = null;

                    void onDialogOpened(object sender, DialogOpenedEventArgs args)
                    {
                        dialogOpenedEventArgs = args;
                    }

                    void onCloseRequested(object? o, CloseRequestedEventArgs args)
                    {
                        // Closes only a session that is open; a close request before the dialog
                        // opens, or after it ended, is ignored.
                        if (dialogOpenedEventArgs?.Session is { IsEnded: false })
                        {
                            dialogOpenedEventArgs?.Session.Close(args.Result);
                        }
                    }

                    try
                    {
                        // Attach and detach the event handler in this function that resolves the task.
                        dialogVM.CloseRequested += onCloseRequested;

                        // The task finishes when the dialog closes, with the value the session was
                        // closed with.
                        var task = (Task<object?>)DialogHostAvalonia.DialogHost.Show(dialogVM, onDialogOpened); // Wait for dialog to close.

                        // A close value that is not a TResult makes the cast throw, and the
                        // exception is passed on through tcs.
                        var dialogResult = (TResult)(await task)!;
                        tcs.SetResult(dialogResult);
                    }
                    finally
                    {
                        // Detaching in finally stops a later CloseRequested from touching this
                        // finished session.
                        dialogVM.CloseRequested -= onCloseRequested;
                    }
                }
                catch(Exception ex)
                {
                    tcs.SetException(ex);
                }
            });

            return await tcs.Task.ConfigureAwait(false);
        }
        finally
        {
            // Released even when showing the dialog fails, so the next dialog is not blocked.
            this.dialogSemaphore.Release();
        }
    }

    /// <summary>
    /// Created on the first toast and reused after that, bound to the main control's top level.
    /// </summary>
    private WindowNotificationManager? notificationManager;
    private readonly object notificationManagerLock = new object();

    public override Task<object?> ShowToastAsync(ToastParameters toastParameters)
    {
        Avalonia.Threading.Dispatcher.UIThread.InvokeAsync(() =>
        {
            lock (this.notificationManagerLock)
            {
                if (this.notificationManager == null)
                {
                    var mainControl = new AvaloniaMainControlResolver().GetMainControl();
                    this.notificationManager = new WindowNotificationManager(TopLevel.GetTopLevel(mainControl));
                }
            }

            // Every toast is shown as Information; caption and body are turned into text with
            // ToString.
            var notification = new Notification(toastParameters.Caption?.ToString(), toastParameters.Body?.ToString(), NotificationType.Information);

            var ms = toastParameters.MillisecondsUntilHidden;
            // Zero, negative or null leaves the notification's default expiration.
            if (ms > 0)
            {
                notification.Expiration = TimeSpan.FromMilliseconds(ms!.Value);
            }

            this.notificationManager.Show(notification);
        });

        // Returns at once with null; the toast is posted to the UI thread without waiting for it.
        return Task.FromResult((object?)null);
    }

    public override async Task<QuestionResponse<TResponse>> AskQuestionAsync<TResponse>(IQuestion<TResponse> question)
    {
        AssertArg.IsNotNull(question, nameof(question));

        // Text.
        if (question is TextQuestion textQuestion)
        {
            // Only TextQuestion is handled; any other question type reaches the
            // NotSupportedException below.
            var result = await this.ShowTextDialogAsync(textQuestion);
            if (result.Item1)
            {
                var returnVal = new TextResponse(OkCancelQuestionResult.Okay, result.Item2);
                // The cast through object means TResponse must be TextResponse or a base type or
                // interface of it, else it throws.
                return new QuestionResponse<TResponse>((TResponse)(object)returnVal, question);
            }
            else
            {
                var returnVal = new TextResponse(OkCancelQuestionResult.Cancel, null);
                return new QuestionResponse<TResponse>((TResponse)(object)returnVal, question);
            }
        }

        throw new NotSupportedException();
    }

    private async Task<Tuple<bool, string?>> ShowTextDialogAsync(ITextDialogParameters parameters)
    {
        // A ValidateFunc on TextQuestionEx wins, then a non-blank ValidationExpression checked
        // with Regex.IsMatch, else every text is valid. For example, with ^[0-9]+$ the text "12a"
        // fails with ValidationFailedMessage, or the shared invalid-format message when that is
        // null.
        var validateFunc = parameters is TextQuestionEx ex && ex.ValidateFunc != null
            ? ex.ValidateFunc
            : !string.IsNullOrWhiteSpace(parameters.ValidationExpression)
                ? (string? text) =>
                {
                    try
                    {
                        // Null text is tested as an empty string; a bad pattern's exception
                        // becomes a faulted task instead of being thrown.
                        if (Regex.IsMatch(text ?? string.Empty, parameters.ValidationExpression))
                        {
                            return Task.FromResult(new PropertyValidationResult(true, null));
                        }
                        else
                        {
                            var propertyErrorId = Guid.Parse("60bf8a1e-8f4b-4204-a3f9-ac3035f98d16");
                            var propertyErrorMessage = parameters.ValidationFailedMessage ?? ShellResources.Global_InvalidFormat;
                            var propertyError = new DataValidationError(propertyErrorId, propertyErrorMessage);
                            return Task.FromResult(new PropertyValidationResult(false, [propertyError]));
                        }
                    }
                    catch (Exception ex)
                    {
                        return Task.FromException<PropertyValidationResult>(ex);
                    }
                }
                : new Func<string?, Task<PropertyValidationResult>>(s =>
                {
                    return Task.FromResult(new PropertyValidationResult(true, null));
                });


        var vm = new TextDialogVM(validateFunc);
        // Errors stay hidden while the user types and appear only after the first OK press.
        vm.ValidationEnabled = false; // Default.

        var panel = new StackPanel()
        {
            DataContext = vm,
            MaxWidth = 350
        };

        var body = parameters.Body;
        if (!string.IsNullOrWhiteSpace(body))
        {
            panel.Children.Add(new TextBlock()
            {
                Text = body,
                Margin = new Thickness(0, 12, 0, 12),
                TextWrapping = Avalonia.Media.TextWrapping.Wrap,
                TextAlignment = Avalonia.Media.TextAlignment.Left
            });
        }
        
        // Text is two-way bound to vm.Text through the panel's DataContext, so validation sees
        // what the user typed.
        var textBox = new TextBox()
        {
            AcceptsReturn = false,
            VerticalAlignment = VerticalAlignment.Center,
            MinWidth = 200,
            Margin = new Thickness(0, 6, 0, 12),
            TextWrapping = Avalonia.Media.TextWrapping.Wrap,
            [!TextBox.TextProperty] = new Avalonia.Data.Binding(nameof(vm.Text)) { Mode = Avalonia.Data.BindingMode.TwoWay }
        };

        panel.Children.Add(textBox);

        var dialogController = new DialogController();

        // Set only when OK passes validation; Cancel or any other close leaves it false, which
        // means cancel.
        var okExecuted = false;

        var okCommand = new AsyncUICommand(
            async _ =>
            {
                // Switching validation on and awaiting it means a first OK with invalid text shows
                // the errors and keeps the dialog open.
                vm.ValidationEnabled = true;
                await vm.ValidateAll();
                if (vm.HasErrors)
                {
                    return;
                }

                okExecuted = true;
                dialogController.Close();
            },
                    _ =>
                    {
                        // OK is disabled while errors exist; the ErrorsChanged handler below
                        // refreshes this check.
                        return Task.FromResult(!vm.HasErrors);
                    })
        { Text = Strings.Okay };

        var okButton = new ButtonVM(okCommand)
        {
            Ranking = ButtonRanking.Primary
        };

        var cancelButton = new ButtonVM(new UICommand(_ =>
        {
            dialogController.Close();
        })
        { Text = Strings.Cancel });

        var buttons = new List<ButtonVM>()
        {
            okButton, cancelButton
        };

        vm.ErrorsChanged += (_, _) =>
        {
            okCommand.Refresh();
        };

        // Enter in the box runs the same OK path, including validation.
        textBox.KeyDown += (_, args) =>
        {
            if (args.Key == Avalonia.Input.Key.Enter)
            {
                okCommand.Execute(null);
            }
        };


        // OK's index is passed as the default accept button.
        var okIndex = buttons.IndexOf(okButton);
        await this.ShowDialogAsync(panel, buttons, parameters.Caption, okIndex, dialogController);

        if (okExecuted)
        {
            // The text is read from the TextBox after the dialog has closed.
            return new Tuple<bool, string?>(true, textBox.Text);
        }
        else
        {
            return new Tuple<bool, string?>(false, null);
        }
    }
}

public static class DialogServiceQuestionExtensions
{
    /// <summary>
    /// Joins the item names with commas, so "a.txt" and "b.txt" give "a.txt, b.txt", puts them in
    /// the delete prompt and asks an OK or Cancel question; any exception is returned as a faulted
    /// task instead of thrown.
    /// </summary>
    public static Task<bool> AskOkToDeleteAsync(this Calcium.Services.IDialogService dialogService, IEnumerable<string> deletionItems)
    {
        try
        {
            var itemNames = string.Join(", ", deletionItems);
            var msg = string.Format(ShellResources.Question_DeleteItems_Format1, itemNames);
            var question = ShellResources.Global_Phrase_Delete;
            return dialogService.AskOkCancelQuestionAsync(msg, question);
        }
        catch (Exception ex)
        {
            return Task.FromException<bool>(ex);
        }
    }
}

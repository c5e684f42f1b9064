/*
 * The client's scheduled workflows job against the server stand-in and its language model
 * stand-in: the agent schedules instructions from chat, the schedule shows in the Schedules panel,
 * runs, and its history and a run's transcript open; changed instructions reach the next run, the
 * agent reads the runs in the schedule's history, and the schedules are deleted, a ticked one
 * staying ticked while another runs. The history's pager moves on after a page size change, takes
 * a page size chosen during a fetch, and shows the last page when a narrower window leaves fewer
 * pages.
 */
using Galrobex.Platform.UI;

namespace Galrobex.Tests;

public partial class ClientJobTests
{
    /// <summary>The schedule's finished run whose transcript holds the text, as the history shows it.</summary>
    static async Task<ScheduleRunVM> RunSayingAsync(MainContentVM main, ScheduleHistoryVM history, string text)
    {
        ScheduleRunVM? run = null;
        await Client.Until(async () =>
        {
            await history.GetHistoryCommand.ExecuteAsync(null);
            foreach (var item in history.HistoryItems.Where(i => i.Summary?.Contains(text) == true && i.StatusText != "Waiting"))
            {
                await item.ShowDetailsCommand.ExecuteAsync(null);
                run = await EditorAsync<ScheduleRunVM>(main, r => r.WorkflowInstancePublicId == item.WFWorkflowInstancePublicId);
                return true;
            }
            return false;
        });
        await Client.Until(() => run!.TranscriptEntries.Any(e => e.AssistantMessage?.Contains(text) == true));
        return run!;
    }

    [Fact]
    public Task AnAgentSchedulesInstructionsThatRunAndAreChangedAndDeleted() => Client.OnUIThread(async () =>
    {
        var main = await OpenSpaceAsync();
        var chat = await ChatAsync(main, server.Url + "/v1/chat/completions");
        // The twelve runs start late in a minute, so that a history window, set in whole minutes,
        // can end at the next minute's start with a few runs before it.
        int second = DateTime.Now.Second;
        await Task.Delay(TimeSpan.FromSeconds(second < 40 ? 40 - second : second > 52 ? 100 - second : 0));
        var now = DateTime.Now;
        var nextMinute = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0).AddMinutes(1);
        string added = await SendAsync(chat, """
            Every two seconds, please: {"plugin":"Scheduler","endpoint":"/addscheduleitem","requestBody":{"title":"Greeting",
            "instructions":"Say hello","schedule":{"objectType":"IntervalSchedule","interval":"00000:00:00:02"},"endCriteria":{"repetitionsMax":12}}}
            """);
        Assert.Contains("The call succeeded", added);

        var schedules = Panel<ScheduleItemsVM>(main);
        schedules.OnViewShown();
        await Client.Until(() => schedules.ScheduledWorkflowMessages is { Count: 1 });
        var schedule = schedules.ScheduledWorkflowMessages![0];
        Assert.Equal("Greeting", schedule.ScheduleItem.Title);
        schedules.ShowItemDetail(schedule);
        var editor = await EditorAsync<ScheduledWorkflowEditorVM>(main);
        await editor.ShowHistoryCommand.ExecuteAsync(null);
        var history = await EditorAsync<ScheduleHistoryVM>(main);
        history.UseRanBeforeFilter = false;

        var run = await RunSayingAsync(main, history, "Say hello");
        Assert.Equal("Succeeded", run.StatusText);
        Assert.Contains(run.TranscriptEntries, e => e.IsHuman && e.ContentItems.OfType<TranscriptTextContentItemVM>().Any(c => c.Text == "Say hello"));

        editor.ScheduledWorkflowMessageVM.ScheduleItem.Instructions = "Say goodbye";
        editor.SaveCommand.Execute(null);
        await RunSayingAsync(main, history, "Say goodbye");
        Assert.Contains("\"EventType\":\"WorkflowCompleted\"", await SendAsync(chat, $$$"""{"plugin":"Scheduler","endpoint":"/getscheduleitemhistory","requestBody":{"id":"{{{schedule.Id}}}"}}"""));

        // A second schedule, due in an hour, is ticked in the panel's list; a run of the first
        // comes in, the tick stands, and Delete takes the ticked schedule away.
        Assert.Contains("The call succeeded", await SendAsync(chat, """
            {"plugin":"Scheduler","endpoint":"/addscheduleitem","requestBody":{"title":"Report","instructions":"Sum up",
            "schedule":{"objectType":"IntervalSchedule","interval":"00000:01:00:00"}}}
            """));
        await Client.Until(() => schedules.ScheduledWorkflowMessages.Count == 2);
        var list = new Avalonia.Controls.Window { Content = new ScheduleItemsView { DataContext = schedules } };
        list.Show();
        var greeting = schedules.ScheduledWorkflowMessages[0];
        schedules.SelectedItems.Add(schedules.ScheduledWorkflowMessages[1]);
        await Client.Until(() => schedules.ScheduledWorkflowMessages[0] != greeting);
        Assert.Equal("Report", Assert.Single(schedules.SelectedItems).ScheduleItem.Title);
        await schedules.DeleteCommand.ExecuteAsync(null);
        await Client.Until(() => schedules.ScheduledWorkflowMessages.Count == 1);

        // The pager: the twelve runs fill one page of 25; at 10 a page its ">" reaches the second
        // page, and a window with fewer runs than that page shows its last page's runs.
        await Client.Until(async () => { await history.GetHistoryCommand.ExecuteAsync(null); return history.TotalItemCount == 12; });
        // A page size chosen while a fetch is under way applies once that fetch is back.
        var fetching = history.GetHistoryCommand.ExecuteAsync(null);
        history.SelectedPageSize = 10;
        await fetching;
        await Client.Until(() => !history.Loading);
        Assert.Equal(10, history.HistoryItems.Count);
        history.SelectedPageSize = 25;
        await Client.Until(() => !history.Loading);
        var next = new Avalonia.Controls.Button { DataContext = history, [!Avalonia.Controls.Button.IsEnabledProperty] = new Avalonia.Data.Binding(nameof(history.CanGoNext)) };
        history.SelectedPageSize = 10;
        await Client.Until(() => !history.Loading);
        Assert.True(next.IsEnabled);
        history.NextPageCommand.Execute(null);
        await Client.Until(() => !history.Loading);
        (history.UseRanBeforeFilter, history.RanBeforeDate, history.RanBeforeTime) = (true, nextMinute, nextMinute.TimeOfDay);
        await history.GetHistoryCommand.ExecuteAsync(null);
        Assert.Equal((1, history.TotalItemCount), (history.PageNumber, history.HistoryItems.Count));
        Assert.InRange(history.TotalItemCount, 1, 10);

        schedules.SelectedItems.Add(schedules.ScheduledWorkflowMessages[0]);
        await schedules.DeleteCommand.ExecuteAsync(null);
        await Client.Until(() => schedules.ScheduledWorkflowMessages.Count == 0);
        list.Close();
        Assert.Contains("\"ScheduledItems\":[]", await SendAsync(chat, """{"plugin":"Scheduler","endpoint":"/getscheduleitems","requestBody":{}}"""));
    });
}

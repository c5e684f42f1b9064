/*
 * The due-time rules of the platform's scheduling classes, by which the server stand-in runs the
 * schedules that agents make: each schedule's next time comes strictly after the moment it is
 * asked from, and never before the schedule's start; end criteria end a schedule at its last
 * repetition or at its cut-off time.
 */
using Galrobex.Platform.Scheduling;

namespace Galrobex.Tests;

public class ScheduleRulesTests
{
    /// <summary>A Monday, at 10:00.</summary>
    static readonly DateTime monday = new(2026, 3, 2, 10, 0, 0);

    [Fact]
    public void AnIntervalFollowsTheMomentOrALaterStart()
    {
        var schedule = new IntervalSchedule { Interval = TimeSpan.FromMinutes(1) };
        Assert.Equal(monday.AddMinutes(1), schedule.GetNextOccurrence(monday));

        schedule.BeginAfter = monday.AddHours(2);
        Assert.Equal(monday.AddHours(2).AddMinutes(1), schedule.GetNextOccurrence(monday));
        Assert.Throws<ArgumentOutOfRangeException>(() => schedule.Interval = TimeSpan.Zero);
    }

    [Fact]
    public void ADailyTimeThatHasPassedOrIsNowFallsTomorrow()
    {
        var schedule = new DailySchedule { TimeOfDay = new TimeSpan(9, 0, 0) };
        Assert.Equal(new DateTime(2026, 3, 2, 9, 0, 0), schedule.GetNextOccurrence(monday.AddHours(-2)));
        Assert.Equal(new DateTime(2026, 3, 3, 9, 0, 0), schedule.GetNextOccurrence(monday));
        Assert.Equal(new DateTime(2026, 3, 3, 9, 0, 0), schedule.GetNextOccurrence(monday.AddHours(-1)));
    }

    [Fact]
    public void AWeeklyScheduleTakesTheNextChosenDay()
    {
        var schedule = new WeeklySchedule { DaysOfWeek = [DayOfWeek.Monday, DayOfWeek.Thursday], TimeOfDay = new TimeSpan(9, 0, 0) };
        Assert.Equal(new DateTime(2026, 3, 5, 9, 0, 0), schedule.GetNextOccurrence(monday));
        Assert.Equal(new DateTime(2026, 3, 9, 9, 0, 0), schedule.GetNextOccurrence(new DateTime(2026, 3, 6)));
        Assert.Throws<InvalidOperationException>(() => new WeeklySchedule().GetNextOccurrence(monday));
    }

    [Fact]
    public void AMonthlyDaySkipsTheMonthsTooShortForIt()
    {
        var schedule = new MonthlySchedule { DayOfMonth = 31 };
        Assert.Equal(new DateTime(2026, 3, 31), schedule.GetNextOccurrence(monday));
        Assert.Equal(new DateTime(2026, 5, 31), schedule.GetNextOccurrence(new DateTime(2026, 4, 1)));
    }

    [Fact]
    public void AYearlyLeapDayFallsOnTheLastDayOfFebruaryInOtherYears()
    {
        var schedule = new YearlySchedule { MonthOfYear = 2, DayOfMonth = 29 };
        Assert.Equal(new DateTime(2027, 2, 28), schedule.GetNextOccurrence(monday));
        Assert.Equal(new DateTime(2028, 2, 29), schedule.GetNextOccurrence(new DateTime(2027, 3, 1)));
    }

    [Fact]
    public void EndCriteriaEndAtTheLastRepetitionOrAtTheCutOff()
    {
        Assert.False(new EndCriteria().HasEnded(DateTime.MaxValue));
        Assert.False(new EndCriteria { RepetitionsMax = 2, Repetitions = 1 }.HasEnded(monday));
        Assert.True(new EndCriteria { RepetitionsMax = 1, Repetitions = 1 }.HasEnded(monday));
        Assert.False(new EndCriteria { RepeatUntil = monday }.HasEnded(monday.AddSeconds(-1)));
        Assert.True(new EndCriteria { RepeatUntil = monday }.HasEnded(monday));
    }
}

/*
 * Draws a progress ring: a full track circle in the background brush plus a foreground arc that
 * shows Value as a fraction of Maximum or, when Indeterminate is set, animates endlessly. A
 * dispatcher timer is started on attach or when Indeterminate turns on, and stopped on detach or
 * when it turns off. Each tick advances a three-phase state machine by real elapsed time and
 * requests a redraw, and Render reads the resulting head and tail angles. All angles are radians
 * measured clockwise on screen from the right, so three o'clock is 0 and twelve o'clock is 3π/2.
 */
using System;
using Avalonia;
using Avalonia.Controls.Primitives;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Threading;

namespace Galrobex.Shell.UI;

public class ProgressCircle : TemplatedControl
{
	public static readonly StyledProperty<double> ValueProperty = AvaloniaProperty.Register<ProgressCircle, double>(
		nameof(Value),
		defaultValue: 0.0);

	public static readonly StyledProperty<double> MaximumProperty = AvaloniaProperty.Register<ProgressCircle, double>(
		nameof(Maximum),
		defaultValue: 100.0);

	public static readonly StyledProperty<bool> IndeterminateProperty = AvaloniaProperty.Register<ProgressCircle, bool>(
		nameof(Indeterminate),
		defaultValue: false);

	public static readonly StyledProperty<double> StrokeThicknessProperty =
		AvaloniaProperty.Register<ProgressCircle, double>(
			nameof(StrokeThickness),
			defaultValue: 4.0);

	/// <summary>
	/// End points of the indeterminate arc, which is drawn clockwise from tail to head;
	/// NormaliseAngle keeps both in [0, 2π) after every update.
	/// </summary>
	private double indeterminateHeadAngle;
	private double indeterminateTailAngle;
	private IndeterminatePhase indeterminatePhase;
	/// <summary>
	/// Seconds spent in the current phase. It resets to zero on each phase change, so any overshoot
	/// from a long tick is dropped rather than carried into the next phase.
	/// </summary>
	private double phaseSeconds;
	/// <summary>
	/// Time of the previous tick, so animation speed follows real elapsed time instead of the
	/// number of ticks.
	/// </summary>
	private DateTime lastTickUtc;
	/// <summary>
	/// Set exactly while the timer runs; disposing it stops the timer.
	/// </summary>
	private IDisposable? timerSubscription;

	private const double TwoPi = Math.PI * 2.0;
	private const double HalfCircle = Math.PI;
	/// <summary>
	/// One full cycle lasts 0.45 + 0.50 + 0.35 = 1.3 s.
	/// </summary>
	private const double GrowSeconds = 0.45;
	private const double CarrySeconds = 0.50;
	private const double ShrinkSeconds = 0.35;

	public double Value
	{
		get => GetValue(ValueProperty);
		set => SetValue(ValueProperty, value);
	}

	public double Maximum
	{
		get => GetValue(MaximumProperty);
		set => SetValue(MaximumProperty, value);
	}

	public bool Indeterminate
	{
		get => GetValue(IndeterminateProperty);
		set => SetValue(IndeterminateProperty, value);
	}

	public double StrokeThickness
	{
		get => GetValue(StrokeThicknessProperty);
		set => SetValue(StrokeThicknessProperty, value);
	}

	static ProgressCircle()
	{
		AffectsRender<ProgressCircle>(
			ValueProperty,
			MaximumProperty,
			IndeterminateProperty,
			StrokeThicknessProperty,
			ForegroundProperty,
			BackgroundProperty);

		AffectsMeasure<ProgressCircle>(StrokeThicknessProperty);
	}

	/// <summary>
	/// Ignores the available size and asks for a square six times the stroke thickness, but never
	/// below 16: thickness 4 gives 24 × 24, and thickness 2 gives 16 × 16.
	/// </summary>
	protected override Size MeasureOverride(Size availableSize)
	{
		// Ensure the ring can be scaled by the stroke thickness.
		double thickness = Math.Max(1.0, StrokeThickness);
		double diameter = Math.Max(16.0, thickness * 6.0);

		return new Size(diameter, diameter);
	}

	protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
	{
		base.OnAttachedToVisualTree(e);
		UpdateTimer();
	}

	protected override void OnDetachedFromVisualTree(VisualTreeAttachmentEventArgs e)
	{
		base.OnDetachedFromVisualTree(e);
		StopTimer();
	}

	protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
	{
		base.OnPropertyChanged(change);

		// Other properties only need a redraw, which AffectsRender already requests.
		if (change.Property == IndeterminateProperty)
		{
			UpdateTimer();
		}
	}

	private void UpdateTimer()
	{
		if (Indeterminate)
		{
			StartTimer();
			return;
		}

		StopTimer();
	}

	private void StartTimer()
	{
		// Both attach and a property change can call this, and the early return keeps a second
		// timer from being created.
		if (timerSubscription is not null)
		{
			return;
		}

		ResetIndeterminateState();
		lastTickUtc = DateTime.UtcNow;

		// The callback runs on the UI thread about every 16 ms; returning true keeps the timer
		// alive until the subscription is disposed.
		timerSubscription = DispatcherTimer.Run(() =>
			{
				DateTime now = DateTime.UtcNow;
				double deltaSeconds = (now - lastTickUtc).TotalSeconds;
				lastTickUtc = now;

				// A zero or negative gap, as when the system clock moves back, skips the update
				// without stopping the timer.
				if (deltaSeconds <= 0)
				{
					return true;
				}

				UpdateIndeterminate(deltaSeconds);
				InvalidateVisual();
				return true;
			},
			TimeSpan.FromMilliseconds(16));
	}

	private void StopTimer()
	{
		timerSubscription?.Dispose();
		timerSubscription = null;
	}

	private void ResetIndeterminateState()
	{
		indeterminatePhase = IndeterminatePhase.Grow;
		phaseSeconds = 0;
		indeterminateHeadAngle = 0;
		indeterminateTailAngle = 0;
	}

	/// <summary>
	/// Grow keeps the tail at 0 while the head sweeps to π. Carry rotates a half-circle arc: the
	/// head moves from π to 2π and the tail from 0 to π. Shrink fixes the head at 2π while the tail
	/// closes in, then the cycle restarts at Grow. After one 16 ms tick in Grow, t is 0.016 / 0.45
	/// ≈ 0.036, giving a head angle of about 0.11 rad.
	/// </summary>
	private void UpdateIndeterminate(double deltaSeconds)
	{
		phaseSeconds += deltaSeconds;

		switch (indeterminatePhase)
		{
			case IndeterminatePhase.Grow:
			{
				double t = Clamp01(phaseSeconds / GrowSeconds);
				indeterminateTailAngle = 0;
				indeterminateHeadAngle = HalfCircle * t;

				if (t >= 1)
				{
					indeterminatePhase = IndeterminatePhase.Carry;
					phaseSeconds = 0;
				}

				break;
			}

			case IndeterminatePhase.Carry:
			{
				double t = Clamp01(phaseSeconds / CarrySeconds);
				indeterminateHeadAngle = HalfCircle + (Math.PI * t);
				indeterminateTailAngle = indeterminateHeadAngle - HalfCircle;

				if (t >= 1)
				{
					indeterminatePhase = IndeterminatePhase.Shrink;
					phaseSeconds = 0;
				}

				break;
			}

			case IndeterminatePhase.Shrink:
			{
				double t = Clamp01(phaseSeconds / ShrinkSeconds);
				double eased = t * t; // Quadratic easing.

				indeterminateHeadAngle = TwoPi;
				// The arc shrinks slowly at first and quickly at the end: at t = 0.5, eased is
				// 0.25, so the arc still spans 0.75π.
				double arcSize = HalfCircle * (1.0 - eased);
				indeterminateTailAngle = indeterminateHeadAngle - arcSize;

				if (t >= 1)
				{
					ResetIndeterminateState();
				}

				break;
			}

			default:
				ResetIndeterminateState();
				break;
		}

		// With both angles normalised, head 0 and tail 1.5π reach DrawArcClockwise as a
		// quarter-circle arc.
		indeterminateHeadAngle = NormaliseAngle(indeterminateHeadAngle);
		indeterminateTailAngle = NormaliseAngle(indeterminateTailAngle);
	}

	public override void Render(DrawingContext context)
	{
		base.Render(context);

		Rect bounds = Bounds;
		if (bounds.Width <= 0 || bounds.Height <= 0)
		{
			return;
		}

		double thickness = Math.Max(1.0, StrokeThickness);

		using var clip = context.PushClip(new Rect(0, 0, bounds.Width, bounds.Height));

		// The pen is centred on the path, so deflating by half the thickness keeps the whole
		// stroke inside the control. Using the smaller side centres a circle in a box that is not
		// square.
		Rect ringBounds = new Rect(0, 0, bounds.Width, bounds.Height).Deflate(thickness / 2.0);
		double diameter = Math.Min(ringBounds.Width, ringBounds.Height);

		if (diameter <= 0)
		{
			return;
		}

		Point centre = ringBounds.Center;
		double radius = diameter / 2.0;

		var backgroundBrush = Background ?? Brushes.Gray;
		var foregroundBrush = Foreground ?? Brushes.DodgerBlue;

		// Track
		context.DrawEllipse(
			null,
			new Pen(backgroundBrush, thickness)
			{
			},
			centre,
			radius,
			radius);

		if (Indeterminate)
		{
			DrawArcClockwise(context, centre, radius, thickness, foregroundBrush, indeterminateTailAngle, indeterminateHeadAngle);
			return;
		}

		// A non-positive Maximum shows an empty ring. Otherwise the fraction is clamped, so Value
		// 150 of 100 draws a full ring.
		double fraction = Maximum <= 0 ? 0 : Value / Maximum;
		if (fraction < 0) fraction = 0;
		if (fraction > 1) fraction = 1;

		// A full ring needs its own ellipse because its start and end points coincide, which
		// DrawArcClockwise treats as zero travel and skips.
		if (fraction >= 1)
		{
			context.DrawEllipse(null, new Pen(foregroundBrush, thickness), centre, radius, radius);
			return;
		}

		// Value 25 of 100 ends at 3π/2 + π/2 = 2π, which normalises to 0, giving a quarter arc
		// from twelve to three o'clock.
		double start = (Math.PI * 3.0) / 2.0; // Up.
		double end = NormaliseAngle(start + (fraction * TwoPi));

		DrawArcClockwise(context, centre, radius, thickness, foregroundBrush, start, end);
	}

	/// <summary>
	/// Draws an arc by walking clockwise from tail to head.
	/// Angles are measured clockwise starting at Right (1,0).
	/// </summary>
	private static void DrawArcClockwise(
		DrawingContext context,
		Point centre,
		double radius,
		double thickness,
		IBrush brush,
		double tailAngleClockwise,
		double headAngleClockwise)
	{
		if (radius <= 0)
		{
			return;
		}

		// Clockwise travel modulo 2π: tail 3π/2 and head π give −π/2, which is corrected to 3π/2.
		double travel = (headAngleClockwise - tailAngleClockwise) % TwoPi;
		if (travel < 0) travel += TwoPi;

		// Near-zero travel, as with Value 0 or the first Grow tick, draws nothing.
		if (travel <= 0.0001)
		{
			return;
		}

		Point start = PointOnCircleClockwise(centre, radius, tailAngleClockwise);
		Point end = PointOnCircleClockwise(centre, radius, headAngleClockwise);

		// ArcTo can draw a small or a large clockwise arc between the two points; travel above
		// half a circle selects the large one.
		bool isLargeArc = travel > HalfCircle;

		var geometry = new StreamGeometry();
		using (var gc = geometry.Open())
		{
			gc.BeginFigure(start, false);
			gc.ArcTo(end, new Size(radius, radius), 0, isLargeArc, SweepDirection.Clockwise);
		}

		context.DrawGeometry(
			null,
			new Pen(brush, thickness)
			{
				LineCap = PenLineCap.Round
			},
			geometry);
	}

	/// <summary>
	/// Screen y grows downward, so increasing the angle moves clockwise: 0 is right, π/2 is down
	/// and 3π/2 is up.
	/// </summary>
	private static Point PointOnCircleClockwise(Point centre, double radius, double angleClockwiseRadians)
	{
		// Clockwise in screen coordinates from Right(1,0) => direction vector: (cos, sin)
		double x = centre.X + (Math.Cos(angleClockwiseRadians) * radius);
		double y = centre.Y + (Math.Sin(angleClockwiseRadians) * radius);
		return new Point(x, y);
	}

	private static double Clamp01(double value)
	{
		if (value < 0) return 0;
		if (value > 1) return 1;
		return value;
	}

	/// <summary>
	/// C# % keeps the sign of the dividend, so −π/2 stays −π/2 and the correction turns it into
	/// 3π/2.
	/// </summary>
	private static double NormaliseAngle(double angleRadians)
	{
		angleRadians %= TwoPi;
		if (angleRadians < 0) angleRadians += TwoPi;
		return angleRadians;
	}

	private enum IndeterminatePhase
	{
		Grow,
		Carry,
		Shrink
	}
}

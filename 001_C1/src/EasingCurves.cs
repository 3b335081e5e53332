using System;

/// <summary>
/// Provides a set of static methods for calculating easing functions.
/// </summary>
internal static class EasingCurves
{
    /// <summary>
    /// Breakpoints of the piecewise bounce curve on the 0..2.75 scale: each arc ends where the next
    /// starts, so BounceOut(1) is 1.
    /// </summary>
    private static double bounceStep1 = 1.0 / 2.75;
    private static double bounceOffset2 = 1.5 / 2.75;
    private static double bounceStep2 = 2.0 / 2.75;
    private static double bounceBase2 = 0.75;
    private static double bounceOffset3 = 2.25 / 2.75;
    private static double bounceStep3 = 2.5 / 2.75;
    private static double bounceBase3 = 0.9375;
    private static double bounceOffset4 = 2.625 / 2.75;
    private static double bounceBase4 = 0.984375;
    /// <summary>
    /// Equals 7.5625, so the first arc reaches exactly 1 at t = 1/2.75 and every later arc shares
    /// the same curvature.
    /// </summary>
    private static double bounceScale = 1.0 / bounceStep1 / bounceStep1;

    public static double ApplyEasing(double t, C1.Chart.Easing easing)
    {
        // Values outside the listed cases fall back to linear, so a new Easing member animates
        // linearly until it gets its own case here.
        switch (easing)
        {
            case C1.Chart.Easing.Linear: return Linear(t);

            case C1.Chart.Easing.Swing: return Swing(t);

            case C1.Chart.Easing.ExpIn: return ExpIn(t);

            case C1.Chart.Easing.ExpOut: return ExpOut(t);

            case C1.Chart.Easing.ExpInOut: return ExpInOut(t);

            case C1.Chart.Easing.BackIn: return BackIn(t);

            case C1.Chart.Easing.BackOut: return BackOut(t);

            case C1.Chart.Easing.BackInOut: return BackInOut(t);

            case C1.Chart.Easing.BounceIn: return BounceIn(t);

            case C1.Chart.Easing.BounceOut: return BounceOut(t);

            case C1.Chart.Easing.BounceInOut: return BounceInOut(t);

            case C1.Chart.Easing.CircleIn: return CircleIn(t);

            case C1.Chart.Easing.CircleOut: return CircleOut(t);

            case C1.Chart.Easing.CircleInOut: return CircleInOut(t);

            case C1.Chart.Easing.CubicIn: return CubicIn(t);

            case C1.Chart.Easing.CubicOut: return CubicOut(t);

            case C1.Chart.Easing.CubicInOut: return CubicInOut(t);

            case C1.Chart.Easing.ElasticIn: return ElasticIn(t);

            case C1.Chart.Easing.ElasticOut: return ElasticOut(t);

            case C1.Chart.Easing.ElasticInOut: return ElasticInOut(t);

            default: return t;
        }
    }

    /// <summary>
    /// Easing equation function for a simple linear tweening, with no easing.
    /// </summary>
    /// <param name="t">The time of the tween</param>
    /// <returns>Value.</returns>
    private static double Linear(double t)
    {
        return t;
    }

    /// <summary>
    /// Easing equation function for a exponential (2^t) easing in: accelerating from zero velocity.
    /// </summary>
    /// <param name="t">The time of the tween, normalized to a value between 0 and 1.</param>
    /// <returns>Value.</returns>
    private static double ExpIn(double t)
    {
        // Returns 2^-10 (about 0.001) at t = 0 rather than exactly 0, so a slice scaled by this is
        // not fully collapsed on the first frame.
        return Math.Pow(2, 10 * t - 10);
    }

    /// <summary>
    /// Easing equation function for an exponential (2^t) easing out: decelerating from zero velocity.
    /// </summary>
    /// <param name="t">The time of the tween, normalized to a value between 0 and 1.</param>
    /// <returns>Value.</returns>
    private static double ExpOut(double t)
    {
        // At t = 1 this gives 1 - 2^-10, not exactly 1.
        return 1 - Math.Pow(2, -10 * t);
    }

    // exponential easing in/out - accelerating until halfway, then decelerating
    private static double ExpInOut(double t)
    {
        // Doubling t splits the range at 0.5: the first half uses the ExpIn shape and the second
        // the mirrored ExpOut shape, each halved.
        double num = t * 2;
        t = num;
        return ((num <= 1) ? Math.Pow(2, 10 * t - 10) : 2 - Math.Pow(2, 10 - 10 * t)) / 2;
    }

    /// <summary>
    /// Easing equation function for a cubic (t^3) easing in: accelerating from zero velocity.
    /// </summary>
    /// <param name="t">The time of the tween, normalized to a value between 0 and 1.</param>
    /// <returns>Value.</returns>
    private static double CubicIn(double t)
    {
        return t * t * t;
    }

    /// <summary>
    /// Easing equation function for a cubic (t^3) easing out: decelerating from zero velocity.
    /// </summary>
    /// <param name="t">The time of the tween, normalized to a value between 0 and 1.</param>
    /// <returns>Value.</returns>
    private static double CubicOut(double t)
    {
        // Shifting to t - 1 turns the curve into a mirrored CubicIn, so t = 1 gives exactly 1.
        double num = t - 1;
        t = num;
        return num * t * t + 1;
    }

    // cubic easing in/out - accelerating until halfway, then decelerating
    private static double CubicInOut(double t)
    {
        double num = t * 2;
        t = num;
        // In the second half t is shifted by -2, so t = 2 gives (0 + 2) / 2 = 1.
        return (t <= 1 ? t * t * t : (t -= 2) * t * t + 2) / 2;
    }

    // overshooting cubic easing; -> stronger/weaker overshoot with overshoot > 0/overshoot < 0
    private static double BackIn(double t, double overshoot = 1.70158)
    {
        // With the default overshoot of 1.70158 the value dips below 0 early on, to about -0.1,
        // before rising to 1 at t = 1.
        return t * t * ((overshoot + 1) * t - overshoot);
    }

    // overshooting cubic easing; -> stronger/weaker overshoot with overshoot > 0/overshoot < 0
    private static double BackOut(double t, double overshoot = 1.70158)
    {
        double num = t - 1;
        t = num;
        // Mirrors BackIn, overshooting above 1 near the end and settling at exactly 1 at t = 1.
        return num * t * ((overshoot + 1) * t + overshoot) + 1;
    }

    // overshooting cubic easing; -> stronger/weaker overshoot with overshoot > 0/overshoot < 0
    private static double BackInOut(double t, double overshoot = 1.70158)
    {
        double num = t * 2;
        t = num;
        return ((num < 1) ? (t * t * ((overshoot + 1) * t - overshoot)) : ((t -= 2) * t * ((overshoot + 1) * t + overshoot) + 2)) / 2;
    }

    // exponentially growing sine easing in
    // "elastic" easing, optional initial value/amplitude > 1, period < 1 increases swings
    private static double ElasticIn(double t, double amplitude = 1, double period = 0.3, double s = 2 * Math.PI)
    {
        // Amplitude is clamped to at least 1 so the Asin argument stays in range. Period is
        // divided by s (2π) and the phase offset a scales with it; at amplitude 1, a = π/2 ·
        // period / 2π.
        double a = Math.Asin((1 / (amplitude = Math.Max(1, amplitude)))) * (period /= s);
        double p = period;
        double num = t - 1;
        t = num;
        // t is shifted to t - 1, so 2^(10·num) grows from 2^-10 to 1 and the swings get larger
        // toward the end.
        return amplitude * Math.Pow(2, 10 * num) * Math.Sin((a - t) / p);
    }

    // speed is an exponentially decaying parabolic (sine) function, that approaches 1 eventually
    // "elastic" easing, optional initial value/amplitude > 1, period < 1 increases swings
    private static double ElasticOut(double t, double amplitude = 1, double period = 0.3, double s = 2 * Math.PI)
    {
        double a = Math.Asin((1 / (amplitude = Math.Max(1, amplitude)))) * (period /= s);
        double p = period;
        // The 2^(-10t) factor damps the sine, so the result swings around 1 and settles close to
        // it.
        return 1 - amplitude * Math.Pow(2, -10 * t) * Math.Sin((t + a) / p);
    }

    // exponentially decaying parabolic, sine( f(t) ) function
    // "elastic" easing, optional initial value/amplitude > 1, period < 1 increases swings
    private static double ElasticInOut(double t, double amplitude = 1, double period = 0.3, double s = 2 * Math.PI)
    {
        double a = Math.Asin((1 / (amplitude = Math.Max(1, amplitude)))) * (period /= s);
        double p = period;
        // Maps t into -1..1: the negative half uses the growing ElasticIn form and the rest the
        // decaying ElasticOut form, each halved.
        double num = t * 2 - 1;
        t = num;
        return ((num < 0) ? (amplitude * Math.Pow(2, 10 * t) * Math.Sin((a - t) / p)) : (2 - amplitude * Math.Pow(2, -10 * t) * Math.Sin((a + t) / p))) / 2;
    }

    // overshooting cubic easing in/out with an amplified overshoot
    private static double Swing(double t)
    {
        // 1.525 scales up the usual back overshoot, so Swing overshoots more than BackInOut does.
        double overshoot = 1.70158 * 1.525;
        // t is rescaled to 0..2 here; the test and the division by 0.5 must stay in one expression
        // because the later branch relies on the rescaled t.
        if ((t /= .5) < 1)
        {
            return .5 * (t * t * ((overshoot + 1) * t - overshoot));
        }
        t -= 2;
        return .5 * (t * t * ((overshoot + 1) * t + overshoot) + 2);
    }

    // bouncing easing in
    private static double BounceIn(double t)
    {
        // Mirroring BounceOut in both time and value puts the bounces at the start.
        return 1 - BounceOut(1 - t);
    }

    // bouncing easing out
    private static double BounceOut(double t)
    {
        // Each branch is one parabolic arc; the bounceBase values (0.75, 0.9375, 0.984375) are the
        // low points of the shrinking bounces.
        if (t < bounceStep1)
        {
            return bounceScale * t * t;
        }
        if (t < bounceStep2)
        {
            var b = t - bounceOffset2;
            t = b;
            return bounceScale * b * t + bounceBase2;
        }
        if (t < bounceStep3)
        {
            var b = t - bounceOffset3;
            t = b;
            return bounceScale * b * t + bounceBase3;
        }
        else
        {
            var b = t - bounceOffset4;
            t = b;
            return bounceScale * b * t + bounceBase4;
        }
    }

    // bouncing easing in/out - accelerating until halfway, then decelerating
    private static double BounceInOut(double t)
    {
        double num = t * 2;
        t = num;
        // The first half is BounceIn on the doubled t and the second is BounceOut shifted up by 1,
        // then the whole is halved.
        return ((num <= 1) ? 1 - BounceOut(1 - t) : (BounceOut(t - 1) + 1)) / 2;
    }

    /// <summary>
    /// Easing function for a circlular (sqrt(1-t^2)) easing in: accelerating from zero velocity.
    /// </summary>
    /// <param name="t">The time of the tween, normalized to a value between 0 and 1.</param>
    /// <returns>Value.</returns>
    private static double CircleIn(double t)
    {
        // For t outside -1..1, Sqrt returns NaN.
        return 1 - Math.Sqrt(1 - t * t);
    }

    /// <summary>
    /// Easing function for a circlular (sqrt(1-t^2)) easing out: decelerating to zero velocity.
    /// </summary>
    /// <param name="t">The time of the tween, normalized to a value between 0 and 1.</param>
    /// <returns>Value.</returns>
    private static double CircleOut(double t)
    {
        double num = t - 1;
        t = num;
        return Math.Sqrt(1 - num * t);
    }

    // circular easing in/out. aka quarter circle along x/y starting at zero, changing direction at t=0.5 and ending at 1
    private static double CircleInOut(double t)
    {
        double num = t * 2;
        t = num;
        // Both halves meet at 0.5 when t = 0.5 (num = 1).
        return ((num <= 1) ? 1 - Math.Sqrt(1 - t * t) : (Math.Sqrt(1 - (t -= 2) * t) + 1)) / 2;
    }
}

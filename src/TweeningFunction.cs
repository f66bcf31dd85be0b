/*
 * Evaluates easing curves for animations: EaseFloat picks a curve by TweenName, and callers reach
 * the curves only through it, since the rest are private. Each curve maps t in 0..d onto b..b+c.
 * Several Out forms shift t into -1..0, and the InOut forms divide t by d/2, so their two halves
 * meet at b + c/2 when t equals d/2. No state is kept, so calls may come in any order.
 */
using UnityEngine;

// Robert Penner's easing equations: t time, b start value, c change, d duration.

[System.Serializable]
public class TweeningFunction {
	
	/// <summary>
	/// The value of the named curve at time t; it runs from b at t = 0 to b + c at t = d.
	/// </summary>
	public static float EaseFloat (TweenName TheTweenName, float t, float b, float c, float d){
		switch (TheTweenName){
			case TweenName.LinearTween:		return LinearTween(t, b, c, d);
			case TweenName.EaseInQuad:		return EaseInQuad(t, b, c, d);
			case TweenName.EaseOutQuad:		return EaseOutQuad(t, b, c, d);
			case TweenName.EaseInOutQuad:	return EaseInOutQuad(t, b, c, d);
			case TweenName.EaseInCubic:		return EaseInCubic(t, b, c, d);
			case TweenName.EaseOutCubic:	return EaseOutCubic(t, b, c, d);
			case TweenName.EaseInOutCubic:	return EaseInOutCubic(t, b, c, d);
			case TweenName.EaseInQuart:		return EaseInQuart(t, b, c, d);
			case TweenName.EaseOutQuart:	return EaseOutQuart(t, b, c, d);
			case TweenName.EaseInOutQuart:	return EaseInOutQuart(t, b, c, d);
			case TweenName.EaseInQuint:		return EaseInQuint(t, b, c, d);
			case TweenName.EaseOutQuint:	return EaseOutQuint(t, b, c, d);
			case TweenName.EaseInOutQuint:	return EaseInOutQuint(t, b, c, d);
			case TweenName.EaseInSine:		return EaseInSine(t, b, c, d);
			case TweenName.EaseOutSine:		return EaseOutSine(t, b, c, d);
			case TweenName.EaseInOutSine:	return EaseInOutSine(t, b, c, d);
			case TweenName.EaseInExpo:		return EaseInExpo(t, b, c, d);
			case TweenName.EaseOutExpo:		return EaseOutExpo(t, b, c, d);
			case TweenName.EaseInOutExpo:	return EaseInOutExpo(t, b, c, d);
			case TweenName.EaseInCirc:		return EaseInCirc(t, b, c, d);
			case TweenName.EaseOutCirc:		return EaseOutCirc(t, b, c, d);
			case TweenName.EaseInOutCirc:	return EaseInOutCirc(t, b, c, d);
			case TweenName.EaseInElastic:	return EaseInElastic(t, b, c, d);
			case TweenName.EaseOutElastic:	return EaseOutElastic(t, b, c, d);
			case TweenName.EaseInOutElastic:	return EaseInOutElastic(t, b, c, d);
			case TweenName.EaseInBack:		return EaseInBack(t, b, c, d);
			case TweenName.EaseOutBack:		return EaseOutBack(t, b, c, d);
			case TweenName.EaseInOutBack:	return EaseInOutBack(t, b, c, d);
			case TweenName.EaseInBounce:	return EaseInBounce(t, b, c, d);
			case TweenName.EaseOutBounce:	return EaseOutBounce(t, b, c, d);
			case TweenName.EaseInOutBounce:	return EaseInOutBounce(t, b, c, d);
		}
		// Any TweenName without a case above arrives here and animates linearly.
		return LinearTween(t, b, c, d);
	}
	
	static float LinearTween (float t, float b, float c, float d){
		// t 5, b 0, c 10, d 10 gives 5; a d of 0 throws nothing but yields an infinite or NaN
		// value.
		return c * t / d + b;
	}
	
	// Quadratic
	
	static float EaseInQuad (float t, float b, float c, float d){
		t /= d;
		return c * t * t + b;
	}
	
	static float EaseOutQuad (float t, float b, float c, float d){
		t /= d;
		// -c·t·(t-2) equals c·(2t - t²): at half time with c 10 it gives 7.5, ahead of the 5 a
		// line would give.
		return -c * t * (t - 2) + b;
	}
	
	static float EaseInOutQuad (float t, float b, float c, float d){
		t /= d / 2;
		if (t < 1) return c / 2 * t * t + b;
		// Shifting t from 1..2 down to 0..1 makes the bracket run from -1 to -2, so the value
		// rises from b + c/2 to b + c.
		t--;
		return -c / 2 * (t * (t - 2) - 1) + b;
	}
	
	// Cubic
	
	static float EaseInCubic (float t, float b, float c, float d){
		t /= d;
		return c * t * t * t + b;
	}
	
	static float EaseOutCubic (float t, float b, float c, float d){
		t = t / d - 1;
		return c * (t * t * t + 1) + b;
	}
	
	static float EaseInOutCubic (float t, float b, float c, float d){
		t /= d / 2;
		if (t < 1) return c / 2 * t * t * t + b;
		// t -= 2 maps the second half, 1..2, onto -1..0, so it mirrors the first half about b +
		// c/2.
		t -= 2;
		return c / 2 * (t * t * t + 2) + b;
	}
	
	// Quartic
	
	static float EaseInQuart (float t, float b, float c, float d){
		t /= d;
		return c * t * t * t * t + b;
	}
	
	static float EaseOutQuart (float t, float b, float c, float d){
		t = t / d - 1;
		return -c * (t * t * t * t - 1) + b;
	}
	
	static float EaseInOutQuart (float t, float b, float c, float d){
		t /= d / 2;
		if (t < 1) return c / 2 * t * t * t * t + b;
		t -= 2;
		return -c / 2 * (t * t * t * t - 2) + b;
	}
	
	// Quintic
	
	static float EaseInQuint (float t, float b, float c, float d){
		t /= d;
		return c * t * t * t * t * t + b;
	}
	
	static float EaseOutQuint (float t, float b, float c, float d){
		t = t / d - 1;
		return c * (t * t * t * t * t + 1) + b;
	}
	
	static float EaseInOutQuint (float t, float b, float c, float d){
		t /= d / 2;
		if (t < 1) return c / 2 * t * t * t * t * t + b;
		t -= 2;
		return c / 2 * (t * t * t * t * t + 2) + b;
	}
	
	// Sinusoidal
	
	static float EaseInSine (float t, float b, float c, float d){
		// cos falls from 1 to 0 over the duration, so -c·cos + c runs from 0 to c.
		return -c * Mathf.Cos(t / d * (Mathf.PI / 2)) + c + b;
	}
	
	static float EaseOutSine (float t, float b, float c, float d){
		return c * Mathf.Sin(t / d * (Mathf.PI / 2)) + b;
	}
	
	static float EaseInOutSine (float t, float b, float c, float d){
		return -c / 2 * (Mathf.Cos(Mathf.PI * t / d) - 1) + b;
	}
	
	// Exponential
	
	static float EaseInExpo (float t, float b, float c, float d){
		// The formula alone would give b + c/1024 at t 0, so the start is returned exactly.
		if (t == 0) return b;
		return c * Mathf.Pow(2, 10 * (t / d - 1)) + b;
	}
	
	static float EaseOutExpo (float t, float b, float c, float d){
		// Likewise the end would fall short by c/1024, so t equal to d returns b + c exactly.
		if (t == d) return b + c;
		return c * (-Mathf.Pow(2, -10 * t / d) + 1) + b;
	}
	
	static float EaseInOutExpo (float t, float b, float c, float d){
		if (t == 0) return b;
		if (t == d) return b + c;
		t /= d / 2;
		if (t < 1) return c / 2 * Mathf.Pow(2, 10 * (t - 1)) + b;
		t--;
		return c / 2 * (-Mathf.Pow(2, -10 * t) + 2) + b;
	}
	
	// Circular
	
	static float EaseInCirc (float t, float b, float c, float d){
		t /= d;
		// t past d pushes 1 - t² below 0, and the root of a negative number is NaN.
		return -c * (Mathf.Sqrt(1 - t * t) - 1) + b;
	}
	
	static float EaseOutCirc (float t, float b, float c, float d){
		t = t / d - 1;
		return c * Mathf.Sqrt(1 - t * t) + b;
	}
	
	static float EaseInOutCirc (float t, float b, float c, float d){
		t /= d / 2;
		if (t < 1) return -c / 2 * (Mathf.Sqrt(1 - t * t) - 1) + b;
		t -= 2;
		return c / 2 * (Mathf.Sqrt(1 - t * t) + 1) + b;
	}
	
	// Elastic, with the amplitude equal to the change and the period 0.3 of the duration
	
	static float EaseInElastic (float t, float b, float c, float d){
		if (t == 0) return b;
		t /= d;
		if (t == 1) return b + c;
		// p is the period, 0.3 of d, and s a quarter of it; at t 1 the sine's phase is -π/2, so
		// the sine is -1 and the result is b + c.
		float p = d * 0.3f;
		float s = p / 4;
		t -= 1;
		return -(c * Mathf.Pow(2, 10 * t) * Mathf.Sin((t * d - s) * (2 * Mathf.PI) / p)) + b;
	}
	
	static float EaseOutElastic (float t, float b, float c, float d){
		if (t == 0) return b;
		t /= d;
		if (t == 1) return b + c;
		float p = d * 0.3f;
		float s = p / 4;
		return c * Mathf.Pow(2, -10 * t) * Mathf.Sin((t * d - s) * (2 * Mathf.PI) / p) + c + b;
	}
	
	static float EaseInOutElastic (float t, float b, float c, float d){
		if (t == 0) return b;
		t /= d / 2;
		// With t scaled to 0..2, 2 is the end; the period grows to 0.45 of d.
		if (t == 2) return b + c;
		float p = d * (0.3f * 1.5f);
		float s = p / 4;
		t -= 1;
		if (t < 0) return -0.5f * (c * Mathf.Pow(2, 10 * t) * Mathf.Sin((t * d - s) * (2 * Mathf.PI) / p)) + b;
		return c * Mathf.Pow(2, -10 * t) * Mathf.Sin((t * d - s) * (2 * Mathf.PI) / p) * 0.5f + c + b;
	}
	
	// Back, overshooting by the usual 1.70158
	
	static float EaseInBack (float t, float b, float c, float d){
		float s = 1.70158f;
		t /= d;
		// With s 1.70158 the factor (s+1)t - s stays negative until t ≈ 0.63, so the value first
		// dips below b.
		return c * t * t * ((s + 1) * t - s) + b;
	}
	
	static float EaseOutBack (float t, float b, float c, float d){
		float s = 1.70158f;
		t = t / d - 1;
		return c * (t * t * ((s + 1) * t + s) + 1) + b;
	}
	
	static float EaseInOutBack (float t, float b, float c, float d){
		float s = 1.70158f * 1.525f;
		t /= d / 2;
		if (t < 1) return c / 2 * (t * t * ((s + 1) * t - s)) + b;
		t -= 2;
		return c / 2 * (t * t * ((s + 1) * t + s) + 2) + b;
	}
	
	// Bounce
	
	static float EaseInBounce (float t, float b, float c, float d){
		// Runs EaseOutBounce backwards in time and flips it in value, so the bounces come first
		// and grow.
		return c - EaseOutBounce(d - t, 0, c, d) + b;
	}
	
	static float EaseOutBounce (float t, float b, float c, float d){
		t /= d;
		if (t < 1 / 2.75f){
			// 7.5625 is 2.75², so this first arc reaches c exactly at t = 1/2.75.
			return c * (7.5625f * t * t) + b;
		} else if (t < 2 / 2.75f){
			t -= 1.5f / 2.75f;
			return c * (7.5625f * t * t + 0.75f) + b;
		} else if (t < 2.5f / 2.75f){
			t -= 2.25f / 2.75f;
			return c * (7.5625f * t * t + 0.9375f) + b;
		}
		// The later arcs bottom out at 0.75, 0.9375 and 0.984375, that is 1 minus 1/4, 1/16 and
		// 1/64; at t 1 this last arc gives 0.015625 + 0.984375 = 1.
		t -= 2.625f / 2.75f;
		return c * (7.5625f * t * t + 0.984375f) + b;
	}
	
	static float EaseInOutBounce (float t, float b, float c, float d){
		// t is doubled so each half plays a whole bounce curve over d and is then halved in value;
		// the second half is lifted by c/2.
		if (t < d / 2) return EaseInBounce(t * 2, 0, c, d) * 0.5f + b;
		return EaseOutBounce(t * 2 - d, 0, c, d) * 0.5f + c * 0.5f + b;
	}
	
}

using System;

namespace Easing
{
	/// <summary>
	/// Easing curves. IN starts slow, OUT ends slow, INOUT does both.
	/// </summary>
	public enum TYPE
	{
		LINEAR,
		QUAD_IN,
		QUAD_OUT,
		QUAD_INOUT,
		CUBIC_IN,
		CUBIC_OUT,
		CUBIC_INOUT,
		QUART_IN,
		QUART_OUT,
		QUART_INOUT,
		QUINT_IN,
		QUINT_OUT,
		QUINT_INOUT,
		SINE_IN,
		SINE_OUT,
		SINE_INOUT,
		EXP_IN,
		EXP_OUT,
		EXP_INOUT,
		CIRC_IN,
		CIRC_OUT,
		CIRC_INOUT,
	}

	/// <summary>
	/// Computes an easing curve: min at t = 0, max at t = total.
	/// </summary>
	public class Easing
	{
		/// <summary>
		/// Value of the curve at time t of total. t is clamped to 0..total; a total of 0 or less
		/// gives max at once.
		/// </summary>
		public double calcEasing(double t, double total, double max, double min, TYPE type)
		{
			if (total <= 0 || t >= total)
			{
				return max;
			}
			if (t <= 0)
			{
				return min;
			}

			double c = max - min;		//変化量
			double r = t / total;		//進み具合 (0..1)

			switch (type)
			{
				case TYPE.QUAD_IN:
					return c * r * r + min;
				case TYPE.QUAD_OUT:
					return -c * r * (r - 2) + min;
				case TYPE.QUAD_INOUT:
					r *= 2;
					if (r < 1) return c / 2 * r * r + min;
					r -= 1;
					return -c / 2 * (r * (r - 2) - 1) + min;

				case TYPE.CUBIC_IN:
					return c * r * r * r + min;
				case TYPE.CUBIC_OUT:
					r -= 1;
					return c * (r * r * r + 1) + min;
				case TYPE.CUBIC_INOUT:
					r *= 2;
					if (r < 1) return c / 2 * r * r * r + min;
					r -= 2;
					return c / 2 * (r * r * r + 2) + min;

				case TYPE.QUART_IN:
					return c * r * r * r * r + min;
				case TYPE.QUART_OUT:
					r -= 1;
					return -c * (r * r * r * r - 1) + min;
				case TYPE.QUART_INOUT:
					r *= 2;
					if (r < 1) return c / 2 * r * r * r * r + min;
					r -= 2;
					return -c / 2 * (r * r * r * r - 2) + min;

				case TYPE.QUINT_IN:
					return c * r * r * r * r * r + min;
				case TYPE.QUINT_OUT:
					r -= 1;
					return c * (r * r * r * r * r + 1) + min;
				case TYPE.QUINT_INOUT:
					r *= 2;
					if (r < 1) return c / 2 * r * r * r * r * r + min;
					r -= 2;
					return c / 2 * (r * r * r * r * r + 2) + min;

				case TYPE.SINE_IN:
					return -c * Math.Cos(r * (Math.PI / 2)) + c + min;
				case TYPE.SINE_OUT:
					return c * Math.Sin(r * (Math.PI / 2)) + min;
				case TYPE.SINE_INOUT:
					return -c / 2 * (Math.Cos(Math.PI * r) - 1) + min;

				case TYPE.EXP_IN:
					return c * Math.Pow(2, 10 * (r - 1)) + min;
				case TYPE.EXP_OUT:
					return c * (-Math.Pow(2, -10 * r) + 1) + min;
				case TYPE.EXP_INOUT:
					r *= 2;
					if (r < 1) return c / 2 * Math.Pow(2, 10 * (r - 1)) + min;
					r -= 1;
					return c / 2 * (-Math.Pow(2, -10 * r) + 2) + min;

				case TYPE.CIRC_IN:
					return -c * (Math.Sqrt(1 - r * r) - 1) + min;
				case TYPE.CIRC_OUT:
					r -= 1;
					return c * Math.Sqrt(1 - r * r) + min;
				case TYPE.CIRC_INOUT:
					r *= 2;
					if (r < 1) return -c / 2 * (Math.Sqrt(1 - r * r) - 1) + min;
					r -= 2;
					return c / 2 * (Math.Sqrt(1 - r * r) + 1) + min;

				default:
					return c * r + min;
			}
		}
	}
}

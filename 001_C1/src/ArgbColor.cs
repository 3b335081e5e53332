/*
 * Stores a color as four byte channels and converts it to and from one packed int, with alpha in
 * bits 24–31, red in 16–23, green in 8–15 and blue in 0–7. Lerp blends two colors channel by
 * channel.
 */
using System.Linq;

#nullable disable
internal class ArgbColor
{
	public byte Alpha
	{
		get
		{
			return this._alpha;
		}
		set
		{
			this._alpha = value;
		}
	}

	public byte Red
	{
		get
		{
			return this._red;
		}
		set
		{
			this._red = value;
		}
	}

	public byte Green
	{
		get
		{
			return this._green;
		}
		set
		{
			this._green = value;
		}
	}

	public byte Blue
	{
		get
		{
			return this._blue;
		}
		set
		{
			this._blue = value;
		}
	}

	public ArgbColor()
	{
	}

	public ArgbColor(byte red, byte green, byte blue, byte alpha = 1)
	{
		this.Red = red;
		this.Green = green;
		this.Blue = blue;
		this.Alpha = alpha;
	}

	public ArgbColor(int argb)
	{
		// Each channel is unpacked by shifting its byte down and masking with 255, so only the low
		// eight bits survive.
		this.Red = (byte)((argb >> 16) & 255);
		this.Green = (byte)((argb >> 8) & 255);
		this.Blue = (byte)(argb & 255);
		this.Alpha = (byte)((argb >> 24) & 255);
	}

	public int ToArgb()
	{
		// Packs the channels back in the same layout. An alpha of 128 or more lands in the sign
		// bit, so the result is negative.
		return (int)this.Blue + (int)((int)this.Green << 8) + (int)((int)this.Red << 16) + (int)((int)this.Alpha << 24);
	}

	public static ArgbColor Lerp(ArgbColor from, ArgbColor to, double amount)
	{
		double alpha = (double)from.Alpha + (double)((int)to.Alpha - (int)from.Alpha) * amount;
		double red = (double)from.Red + (double)((int)to.Red - (int)from.Red) * amount;
		double green = (double)from.Green + (double)((int)to.Green - (int)from.Green) * amount;
		double blue = (double)from.Blue + (double)((int)to.Blue - (int)from.Blue) * amount;
		// Each channel moves amount of the way from one color to the other, and the cast
		// truncates: 0 to 255 at amount 0.5 gives 127.5, stored as 127.
		return new ArgbColor((byte)red, (byte)green, (byte)blue, (byte)alpha);
	}

	private byte _alpha;

	private byte _red;

	private byte _green;

	private byte _blue;
}

/*
 * Stores the System.Drawing gradient, texture and hatch brushes and their blend objects in the
 * native stream. Each Serialize writes a fixed sequence of fields, and the matching Deserialize
 * reads them in the same order, builds a new object from them and registers it under its id.
 * Nested blends go through BlendSerializer and ColorBlendSerializer, with null written when they
 * are absent. Enums are stored as longs and cast back through int.
 */
using System;
using C1.FenleVel;
using C1.FenleVel.NativeSerialization;
using System.Drawing;
using System.Drawing.Drawing2D;

	#region class BlendSerializer
	internal class BlendSerializer : CustomSerializer
	{
		public override void Serialize(NativeWriter ser, object obj, bool exceptionOnError)
		{
			Blend blend = (Blend)obj;

			ser.WriteFloatArray(blend.Factors);
			ser.WriteFloatArray(blend.Positions);
		}

		public override void Deserialize(NativeReader deser, Type type, int id, ref object tmp)
		{
			float[] factors = deser.ReadFloatArray();
			float[] positions = deser.ReadFloatArray();

			// The blend is sized by the factor count and positions is read with the same indices,
			// so the two arrays are expected to have equal length; three factors give three
			// factor/position pairs.
			Blend blend = new Blend(factors.Length);
			for (int i = 0; i < factors.Length; i++)
			{
				blend.Factors[i] = factors[i];
				blend.Positions[i] = positions[i];
			}

			tmp = blend;
			deser.Context.m_RegisterObject(id, tmp);
		}

		public static readonly BlendSerializer Instance = new BlendSerializer();
	}
	#endregion

	#region class ColorBlendSerializer
	internal class ColorBlendSerializer : CustomSerializer
	{
		public override void Serialize(NativeWriter ser, object obj, bool exceptionOnError)
		{
			ColorBlend cb = (ColorBlend)obj;

			ser.WriteColorArray(cb.Colors);
			ser.WriteFloatArray(cb.Positions);
		}

		public override void Deserialize(NativeReader deser, Type type, int id, ref object tmp)
		{
			Color[] colors = deser.ReadColorArray();
			float[] positions = deser.ReadFloatArray();

			// Same layout as Blend: colors set the size, and positions are copied pairwise with
			// them.
			ColorBlend cb = new ColorBlend(colors.Length);
			for (int i = 0; i < colors.Length; i++)
			{
				cb.Colors[i] = colors[i];
				cb.Positions[i] = positions[i];
			}

			tmp = cb;
			deser.Context.m_RegisterObject(id, tmp);
		}

		public static readonly ColorBlendSerializer Instance = new ColorBlendSerializer();
	}
	#endregion

	#region class LinearGradientBrushSerializer
	internal class LinearGradientBrushSerializer : CustomSerializer
	{

		public override void Serialize(NativeWriter ser, object obj, bool exceptionOnError)
		{
			LinearGradientBrush lgb = (LinearGradientBrush)obj;

			ser.WriteMatrix(lgb.Transform);
			ser.WriteColorArray(lgb.LinearColors);
			ser.WriteRectangleF(lgb.Rectangle);
			ser.WriteSerializedObject(lgb.Blend, BlendSerializer.Instance, false, false, false);
			ser.WriteBool(lgb.GammaCorrection);
			// When there are no interpolation colors a null entry is written instead, so the
			// reader still finds an object slot here and gets null back.
			if (GraphicsUtils.HasInterpolationColors(lgb) && lgb.InterpolationColors != null)
			    ser.WriteSerializedObject(lgb.InterpolationColors, ColorBlendSerializer.Instance, false, false, false);
			else
				ser.WriteSerializedObject((IC1NativeSerializable)null, false, false);
			ser.WriteLong((int)lgb.WrapMode);
		}

		public override void Deserialize(NativeReader deser, Type type, int id, ref object tmp)
		{
			float[] matrix_elements = deser.ReadMatrixElements();
			// Only the rotation angle is recovered from the stored matrix. GetAngle's result is
			// turned from radians to degrees, so π/2 becomes 90, and that angle is passed to the
			// constructor instead of the matrix itself.
			double color_angle = GraphicsUtils.GetAngle(matrix_elements[1], matrix_elements[2], matrix_elements[3], matrix_elements[4], matrix_elements[5]) * 180.0 / Math.PI;

			Color[] colors = deser.ReadColorArray();
			// Only the first two colors are used; the rectangle is read inside the constructor
			// call, which keeps it after the colors as on write.
			LinearGradientBrush tmp1 = new LinearGradientBrush(deser.ReadRectangleF(), colors[0], colors[1], (float)color_angle, false); 

			Blend blend = (Blend)deser.ReadObject(null, BlendSerializer.Instance, null);
			// A null blend leaves the brush's default blend in place.
			if (blend != null) tmp1.Blend = blend;

			tmp1.GammaCorrection = deser.ReadFlag();

			ColorBlend interp_col = (ColorBlend)deser.ReadObject(null, ColorBlendSerializer.Instance, null);
			if (interp_col != null) tmp1.InterpolationColors = interp_col;

			tmp1.WrapMode = (WrapMode)(int)deser.ReadLong();

			tmp = tmp1;

			deser.Context.m_RegisterObject(id, tmp);
		}

		public static readonly LinearGradientBrushSerializer Instance = new LinearGradientBrushSerializer();
	}
	#endregion

	#region class PathGradientBrushSerializer
	internal class PathGradientBrushSerializer : CustomSerializer
	{
		public override void Serialize(NativeWriter ser, object obj, bool exceptionOnError)
		{
			PathGradientBrush pgb = (PathGradientBrush)obj;

			ser.WriteSerializedObject(pgb.Blend, BlendSerializer.Instance, false, false, false);

			ser.WriteColor(pgb.CenterColor);
			ser.WritePointF(pgb.CenterPoint);
			ser.WritePointF(pgb.FocusScales);

			try
			{
				// If reading InterpolationColors throws, a null entry is written in its place so
				// the field count and order seen by Deserialize stay the same.
				ser.WriteSerializedObject(pgb.InterpolationColors, ColorBlendSerializer.Instance, false, false, false);
			}
			catch {
				ser.WriteSerializedObject((IC1NativeSerializable)null, false, false);
			}
			ser.WriteRectangleF(pgb.Rectangle);
			ser.WriteColorArray(pgb.SurroundColors);
			ser.WriteMatrix(pgb.Transform);
			ser.WriteLong((int)pgb.WrapMode);
		}

		public override void Deserialize(NativeReader deser, Type type, int id, ref object tmp)
		{
			// The brush is created from an empty point array and then filled from the stream field
			// by field.
			PathGradientBrush pgb = new PathGradientBrush(new PointF[] { });

			pgb.Blend = (Blend)deser.ReadObject(null, BlendSerializer.Instance, typeof(Blend));
			pgb.CenterColor = deser.ReadColor();
			
			pgb.CenterPoint = deser.ReadPointF();
			pgb.FocusScales = deser.ReadPointF();
			ColorBlend interpColors = (ColorBlend)deser.ReadObject(null, ColorBlendSerializer.Instance, typeof(ColorBlend));
			if (interpColors != null)
				pgb.InterpolationColors = interpColors;
			// The rectangle is read only to move past it; the brush's rectangle is not set from
			// it.
			deser.ReadRectangleF();
			pgb.SurroundColors = deser.ReadColorArray();
			pgb.Transform = deser.ReadMatrix();
			pgb.WrapMode = (WrapMode)(int)deser.ReadLong();

			tmp = pgb;
			deser.Context.m_RegisterObject(id, tmp);
		}

		public static readonly PathGradientBrushSerializer Instance = new PathGradientBrushSerializer();
	}
	#endregion

	#region class TextureBrushSerializer
	internal class TextureBrushSerializer : CustomSerializer
	{
		public override void Serialize(NativeWriter ser, object obj, bool exceptionOnError)
		{
			TextureBrush tb = (TextureBrush)obj;

			ser.WriteImage(tb.Image);
			ser.WriteMatrix(tb.Transform);
			ser.WriteLong((int)tb.WrapMode);
		}

		public override void Deserialize(NativeReader deser, Type type, int id, ref object tmp)
		{
			// The image is read first because the brush constructor needs it; transform and wrap
			// mode are applied afterward.
			TextureBrush tb = new TextureBrush(deser.ReadImage());
			tb.Transform = deser.ReadMatrix();
			tb.WrapMode = (WrapMode)(int)deser.ReadLong();

			tmp = tb;
			deser.Context.m_RegisterObject(id, tmp);
		}

		public static readonly TextureBrushSerializer Instance = new TextureBrushSerializer();
	}
	#endregion

	#region class HatchBrushSerializer
	internal class HatchBrushSerializer : CustomSerializer
	{
		public override void Serialize(NativeWriter ser, object obj, bool exceptionOnError)
		{
			HatchBrush hb = (HatchBrush)obj;
			
			ser.WriteColor(hb.BackgroundColor);
			ser.WriteColor(hb.ForegroundColor);
			ser.WriteLong((int)hb.HatchStyle);
		}

		public override void Deserialize(NativeReader deser, Type type, int id, ref object tmp)
		{
			Color bcolor = deser.ReadColor();
			Color fcolor = deser.ReadColor();
			System.Drawing.Drawing2D.HatchStyle hstyle = (System.Drawing.Drawing2D.HatchStyle)(int)deser.ReadLong();
			// Background is stored before foreground, but the constructor takes the foreground
			// color first, so the two are swapped back here.
			tmp = new HatchBrush(hstyle, fcolor, bcolor);

			deser.Context.m_RegisterObject(id, tmp);
		}

		public static readonly HatchBrushSerializer Instance = new HatchBrushSerializer();
	}
	#endregion

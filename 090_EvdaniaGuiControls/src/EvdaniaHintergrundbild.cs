/*
 * Holds the settings of a background image: file path, loaded image, position, extent and a
 * transparency percentage. GetCurrentOpacity turns that percentage into an opacity factor, which
 * the static SetImgOpacity helper can apply to draw a faded copy.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Evdania.Gui.Controls
{
	public class EvdaniaHintergrundbild
	{
		private string imageFile;
		private Image image;
		private PointF xyKoordinate;
		private SizeF ausdehnung;
		private int transparenz;
		
		public String ImageFile{
			get { return imageFile; }
			set { imageFile = value; }
		}
		
		public Image ImageObj {
			get { return image; }
			set {image = value;}
		}
		
		public PointF ImageLocation {
			get { return xyKoordinate; }
			set { xyKoordinate = value; }
		}
		public SizeF Ausdehnung {
			get { return ausdehnung; }
			set { ausdehnung = value; }
		}
		
		public int Transparenz {
			 get {return transparenz; }
			 // Values outside 0 to 100 are not clamped but reset to 50, so setting 120 gives 50.
			 set { if(value >= 0 && value <= 100){
			 			if(transparenz != value)
			 				transparenz = value;
			 		} else {
			 			transparenz = (50);
			 		}
			 	}
		}

		/// <summary>
		/// Inverts the percentage into a factor from 0 to 1, so a transparency of 30 gives an
		/// opacity of 0.7.
		/// </summary>
		public float GetCurrentOpacity(){ return (float)(1 - (transparenz/100.0)); }
		
		public EvdaniaHintergrundbild()
        {
            Transparenz = (50);
        }
        /// <summary>
        /// makes a copy of imgOrigin with the given opacity
        /// </summary>
		public static Image SetImgOpacity(Image imgOrigin, float imgOpac){
			Bitmap bmp1 = new Bitmap(imgOrigin.Width, imgOrigin.Height);
			using (Graphics g1 = Graphics.FromImage(bmp1)){
				
				ImageAttributes imageAttr = new ImageAttributes();
				ColorMatrix cmxMatrix = new ColorMatrix();
				// The new matrix starts as the identity, so only the alpha channel is scaled by
				// imgOpac.
				cmxMatrix.Matrix33 = imgOpac;
				imageAttr.SetColorMatrix(cmxMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
				// draw the original image with the new ColorMatrix
				g1.DrawImage(imgOrigin, new Rectangle(0,0, bmp1.Width, bmp1.Height),
				             0,0, imgOrigin.Width, imgOrigin.Height,
				             GraphicsUnit.Pixel, imageAttr);
				// dispose
				g1.Dispose();
				imageAttr.Dispose();
			}
			return bmp1;
		}
	}
}

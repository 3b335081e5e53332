/*
 * Helpers for a background image. One method draws an image onto a new bitmap of the same size
 * with its alpha scaled by a color matrix, using a transparency percentage that the second method
 * converts to an opacity factor. A third method checks that an image file exists and can be loaded
 * as a bitmap, shows any failure in a message box and returns the result.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Evdania.Gui.Controls.Properties;

namespace Evdania.Gui.Controls
{
    public class HelperClassHintergrundbild
    {
        public static Image GetImageWithOpacity(Image imgOrigin, int transparenz)
        {
            if (imgOrigin == null)
            {
                return null;
            }

            Image imagTransparenz = null;
            try
            {
                // Transparency is a percentage, so 25 gives opacity 0.75; values outside 0..100
                // give 0, which makes the drawn copy fully transparent.
                float opacity = ConvertTransparency2Opacity(transparenz);
                imagTransparenz = new Bitmap(imgOrigin.Width, imgOrigin.Height);
                using (var g = Graphics.FromImage(imagTransparenz))
                {
                    var colormatrix = new System.Drawing.Imaging.ColorMatrix();
                    // A new ColorMatrix is the identity, so setting only Matrix33 leaves the
                    // colors unchanged and multiplies each pixel's alpha by the opacity.
                    colormatrix.Matrix33 = opacity;
                    using (var imgAttribute = new System.Drawing.Imaging.ImageAttributes())
                    {
                        imgAttribute.SetColorMatrix(colormatrix,
                            System.Drawing.Imaging.ColorMatrixFlag.Default,
                            System.Drawing.Imaging.ColorAdjustType.Bitmap);
                        g.DrawImage(imgOrigin,
                            new Rectangle(0, 0, imagTransparenz.Width, imagTransparenz.Height),
                            0, 0, imgOrigin.Width, imgOrigin.Height, GraphicsUnit.Pixel, imgAttribute);
                    }
                }
            }
            catch (System.OutOfMemoryException)
            {
                imagTransparenz = imgOrigin;
                throw;
            }
            catch (ArgumentException)
            {
                imagTransparenz = imgOrigin;
                throw;
            }
            finally
            {
                // This runs after success and after either rethrown exception, and blocks until
                // any queued finalizers have completed.
                GC.WaitForPendingFinalizers();
            }

            return imagTransparenz;
        }

        /// <summary>
        /// Maps transparency linearly onto opacity, for example 0 to 1.0, 40 to 0.6 and 100 to 0.0;
        /// input outside 0..100 returns 0 rather than throwing.
        /// </summary>
        public static float ConvertTransparency2Opacity(int transparenz)
        {
            if(transparenz < 0 || transparenz > 100)
            {
                return 0f;
            }

            return 1.0f - (float)(transparenz / 100f);
        }

        /// <summary>
        /// Returns true only when the file exists and a Bitmap can be built from it; the optional
        /// intro text comes first in any message, followed by a blank line.
        /// </summary>
        public static bool ValidateImageFile(string einfuehrungstext, string fileWithPath, MessageBoxIcon errorLevelIcon)
        {
            bool checkResult = true;
            var errorMessage = new System.Text.StringBuilder();

            if (!string.IsNullOrEmpty(einfuehrungstext))
            {
                errorMessage.Append(einfuehrungstext + "\n\n");
            }

            // check if file exists
            if (!File.Exists(fileWithPath))
            {
                errorMessage.Append(string.Format(Resources.FileNotFound2, fileWithPath));

                MessageBox.Show(errorMessage.ToString(),
                    Resources.Hintergrundbild,
                    MessageBoxButtons.OK,
                    errorLevelIcon);
                checkResult = false;
            }
            else
            {
                try             // check if the image file can be loaded with new Bitmap()
                {
                    var img = new Bitmap(fileWithPath);
                    // The bitmap is only a load test, so it is disposed at once to release the
                    // file.
                    img.Dispose();
                }
                catch(Exception ex)
                {
                    // Only OutOfMemoryException adds a detail line; any other exception shows just
                    // the intro text, which may be empty.
                    if(ex is OutOfMemoryException)
                    {
                        errorMessage.Append(Resources.ProblemMitHintergrundbild);
                        errorMessage.Append("\n");
                        errorMessage.Append(ex.Message);
                    }

                    MessageBox.Show(errorMessage.ToString(),
                        Resources.Hintergrundbild,
                        MessageBoxButtons.OK,
                        errorLevelIcon);

                    checkResult = false;
                }
            }

            return checkResult;
        }
    }
}

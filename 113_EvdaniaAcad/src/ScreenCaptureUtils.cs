using System;

using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using Bricscad.ApplicationServices;

namespace Evdania.Acad
{
    /// <summary>
    /// Dieses Hilfsklasse schneidet einen rechteckigen Bereich eines 
    /// BricsCAD-Bildschirms aus und erstellt eine Bitmapdatei von diesem
    /// Die Wandlung der Einzelbitmaps in Videoformat übernimmt FFMPEv im externen Prozess.
    /// Aufrufe werden durch den Klasseninvoker vorgegeben.
    /// </summary>
    public class ScreenCaptureUtils
    {
        #region constructrors
        /// <summary>
        /// Frames go to a new, randomly named folder beside the file at lsPath, and that folder is
        /// deleted once ffmpeg exits. _lsName is that file name without extension, e.g. "plan.ls"
        /// gives "plan".
        /// </summary>
        public ScreenCaptureUtils(string startupPath, string lsPath)
        {
            _projectpath = System.IO.Path.GetDirectoryName(lsPath);
            _lsName = System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(lsPath), null);
            System.IO.DirectoryInfo dirinfo = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(_projectpath, System.IO.Path.GetRandomFileName()));
            _tempPath = dirinfo.FullName;
            _startUpPath = startupPath;
        }

        #endregion

        #region private consts and variables

        /// <summary>
        /// Der Dateiname inkl. Extension 
        /// für das externe Programm als Work-Horse durch CMD
        /// </summary>
        const string _ffmpegExecutable = "ffmpeg.exe";
        /// <summary>
        /// Die Bitmaps müssen am Ende des Flies vor der Extension mit diesem Attribut 
        /// versehen werden und ab 1 aufwärts fortlaufende Dateinamen haben.
        /// </summary>
        const string _ffmpegParams = "-r 1 -f image2 -i {0} -c:v mpeg4 -qscale:v 3 -vf fps=\"fps=8\" -an {1}";
        /// <summary>
        /// Together with _ffmpegParams, frames are read at 1 per second and the fps filter outputs
        /// 8 per second. Each frame therefore stays on screen for one second as 8 duplicated
        /// frames.
        /// </summary>
        const string _outputMovieFormat = "avi";
        const string _frameFileExt = "png";
        const string _frameName = "frame";
        int _framecnt = 0;

        public readonly string _projectpath;
        public string _tempPath;
        public string _lsName;

        private string _startUpPath;

        #endregion

        /// <summary>
        /// Restarts numbering at frame_0.
        /// </summary>
        public void ResetFramecounter()
        {
            _framecnt = 0;
        }

        public void ConvertScreenshotSequenceToMovie(string videofilePath)
        {
            System.Diagnostics.Process screenshotToolProcess = new System.Diagnostics.Process();
            // The path is quoted so a startup path with spaces stays one file name.
            System.Diagnostics.ProcessStartInfo screenshotStarter =
               new System.Diagnostics.ProcessStartInfo(
                   string.Format("\"{0}\"", System.IO.Path.Combine(System.IO.Path.Combine(_startUpPath, _ffmpegExecutable))));

            screenshotStarter.CreateNoWindow = true;
            // CreateNoWindow only takes effect when UseShellExecute is false.
            screenshotStarter.UseShellExecute = false;
            screenshotStarter.RedirectStandardError = false;
            screenshotStarter.RedirectStandardOutput = false;
            screenshotToolProcess.StartInfo = screenshotStarter;
            
            // The name is built once and reused for the message. Example: at 9:05 with _lsName
            // "plan" it is "Film-plan-9-5.avi". Hours and minutes are not padded, and two runs in
            // the same minute get the same name.
            var moviename = GenerateMovieName();
            // The input pattern frame_%d.png matches the frames written by
            // DoSequenceScreenshotDrawing (frame_0.png, frame_1.png, ...). ffmpeg reads them as a
            // numbered sequence, so the numbers must have no gaps.
            var processargs = string.Format(
                    _ffmpegParams,
                    string.Format("\"{0}\"", System.IO.Path.Combine(_tempPath, string.Format("{2}_{0}.{1}", "%d", _frameFileExt, _frameName))),
                    string.Format("\"{0}\"", System.IO.Path.Combine(_projectpath, moviename)));
            screenshotToolProcess.StartInfo.Arguments = processargs;

            // Exited is raised on a worker thread. Deleting _tempPath removes all frames and
            // single screenshots; later captures by this instance then fail inside
            // CreateAndSaveScreenshot and are only logged.
            screenshotToolProcess.Exited += new EventHandler((s, e) =>
            {
                System.IO.Directory.Delete(_tempPath, true);
                System.Windows.Forms.MessageBox.Show(string.Format("Die Videodatei wurde im Verzeichnis {0} als {1} abgelegt.", _projectpath, System.IO.Path.ChangeExtension(moviename, _outputMovieFormat)));
               
            });
       
            // Must be set before Start, or Exited is never raised.
            screenshotToolProcess.EnableRaisingEvents = true;
            // Returns at once; the conversion runs in the background.
            screenshotToolProcess.Start();
        }


        #region private methods

        /// <summary>
        /// Schreibt eine Bitmap in Sequenz in den implizierten Dateipfad, die optional zu einem Video gewandelt werden kann.
        /// </summary>
        public void DoSequenceScreenshotDrawing()
        {
            var doc = Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            // Post-increment, so the first frame is frame_0.
            string filepath = System.IO.Path.Combine(_tempPath, string.Format("{0}_{1}", _frameName, _framecnt++));

            // The name has no extension yet, so ".png" is appended.
            filepath = System.IO.Path.ChangeExtension(filepath, _frameFileExt);
            CreateAndSaveScreenshot(doc, filepath, ImageFormat.Png);
        }
     
        /// <summary>
        /// Schreibt eine Bitmap in den implizierten Dateipfad auf den Datenträger.
        /// </summary>
        public void DoSingleScreenshotDrawing()
        {
            var doc = Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            // The UTC file time counts 100-ns ticks, which keeps names apart. The file is written
            // to _tempPath.
            string filepath = System.IO.Path.Combine(_tempPath, string.Format("{0}_{1}", System.IO.Path.GetFileName(doc.Name), DateTime.UtcNow.ToFileTime()));
            CreateAndSaveScreenshot(doc, filepath, ImageFormat.Png);

        }

        private string GenerateMovieName()
        {
            return string.Format("Film-{0}-{1}.{2}", _lsName, DateTime.Now.Hour.ToString() + "-" + DateTime.Now.Minute.ToString(), _outputMovieFormat);
        }


        private void CreateAndSaveScreenshot(Document doc, string filepath, System.Drawing.Imaging.ImageFormat imageFormat)
        {

            try
            {
                // If CreateScreenshot returns null, Save throws and the exception is caught below.
                CreateScreenshot(doc).Save(filepath, imageFormat);

            }
            catch (Exception ex)
            {
                // Failures are only written to the console; the caller gets no signal.
                Console.WriteLine(ex);
            }

        }


        /// <summary>
        /// Erstellt einen Screenshot vom Client-Bereich 
        /// und ist kompatibel zu WinAPI-Signaturen, die Bitmaps verarbeiten
        /// </summary>
        /// <returns></returns>
        private System.Drawing.Bitmap CreateScreenshot(Document doc)
        {
            // Copies from the desktop DC at the window's screen position, so anything overlapping
            // the drawing area is captured too.
            IntPtr docHwnd = doc.Window.Handle;
            RECT rc = new RECT();

            //jetzt den Client-Bereich des Fensters ermitteln
            WIN32_API.GetClientRect(doc.Window.Handle, ref rc);

            //Jetzt die obere linke (tl) und untere rechte (br) Ecke in Bildschirm-Koordinaten konvertieren
            POINT tl = new POINT();
            tl.x = rc.left;
            tl.y = rc.top;

            // GetClientRect always reports left and top as 0. rc.right and rc.bottom are therefore
            // the client width and height, and tl becomes the client origin in screen coordinates.
            WIN32_API.ClientToScreen(docHwnd, ref tl);

            POINT br = new POINT();
            br.x = rc.right;
            br.y = rc.bottom;

            WIN32_API.ClientToScreen(docHwnd, ref br);

            //Variablen initialisieren
            WIN32_API.SIZE size;

            //Ermitteln des DC (device context) des Desktops
            IntPtr desktop = WIN32_API.GetDC(WIN32_API.GetDesktopWindow());
            // The bitmap is created from the desktop DC, not from this memory DC. A new memory DC
            // holds only a 1x1 monochrome bitmap, so a bitmap compatible with it would be
            // monochrome.
            IntPtr dc = WIN32_API.CreateCompatibleDC(desktop);

            //Abmessungen des Bildschirms ermitteln
            size.cx = WIN32_API.GetSystemMetrics(0);
            size.cy = WIN32_API.GetSystemMetrics(1);

            //Eine Compatible Bitmap in der passenden Ausdehnung erstellen. 
            m_HBitmap = WIN32_API.CreateCompatibleBitmap(desktop, rc.right, rc.bottom);
          

            //Prüfen ob eine Bitmap erstellt werden konnte.
            if (m_HBitmap == IntPtr.Zero)
            {
                //Fehler beim Erstellen der Bitmap
                return null;
            }

            //GDI-Bitmapobjekt der Device Context hinzufügen um es selectierbar zu machen.


            IntPtr oldBmp = WIN32_API.SelectObject(dc, m_HBitmap);
           
            //Screenshot in die Bitmap kopieren
            WIN32_API.BitBlt(dc, 0, 0, rc.right, rc.bottom, desktop, tl.x, tl.y, WIN32_API.SRCCOPY);
         

            //Die Bitmap im Device Context deselektieren
            WIN32_API.SelectObject(dc, oldBmp);
            // oldBmp is selected back before DeleteDC, so the DC is deleted with its original
            // bitmap and m_HBitmap is no longer selected when Image.FromHbitmap reads it.
            WIN32_API.DeleteDC(dc);
            // A DC from GetDC must be released with the same window handle.
            WIN32_API.ReleaseDC(WIN32_API.GetDesktopWindow(), desktop);
       
            //Bitmap aus dem Handle erstellen
            System.Drawing.Bitmap bm = Image.FromHbitmap(m_HBitmap);
            // FromHbitmap copies the pixels, so the GDI bitmap can be freed here.
            WIN32_API.DeleteObject(m_HBitmap);

            return bm;
        }

        #endregion

        #region protected consts and variables

        /// <summary>
        /// Static, so all instances share the last captured bitmap handle.
        /// </summary>
        protected static IntPtr m_HBitmap = IntPtr.Zero;

        #endregion
    }


}

namespace C1.Win.FenleVel
{
    using C1.FenleVel.Export;
    using System;
    using System.Windows.Forms;

   partial class FenleVelToolsIntegrator
    {
        #region 公用方法
        #region 檔案處理功能

        /// <summary> IPreviewDocument 文件檔案選擇及開啟對話視窗。 </summary>
        /// <returns> 返回 true 表示開啟檔案成功。否則返回 false。 </returns>
        [System.Obsolete("Use FenleVelPane.FileOpen() instead.")]
        public bool FileOpen()
        {
            return FileOpen(string.Empty);
        }

        /// <summary> IPreviewDocument 文件檔案選擇及開啟對話視窗。 </summary>
        /// <param name="filename">要開啟的檔案名稱。</param>
        /// <returns> 返回 true 表示開啟檔案成功。否則返回 false。 </returns>
        [System.Obsolete("Use FenleVelPane.FileOpen() instead.")]
        public bool FileOpen(string filename)
        {
            if (PreviewPane == null)
            {
                return false;
            }
            return PreviewPane.FileOpen(filename);
        }

        /// <summary> IPreviewDocument 文件檔案儲存對話視窗。 </summary>
        /// <returns> 返回 true 表示儲存檔案成功。否則返回 false。 </returns>
        [System.Obsolete("Use FenleVelPane.FileSave() instead.")]
        public bool FileSave()
        {
            return (PreviewPane == null) ? false : PreviewPane.FileSave();
        }

        /// <summary> IPreviewDocument 文件檔案儲存。 </summary>
        /// <param name="fileName">完整路徑檔案名稱。</param>
        /// <param name="exportProvider">輸出方式供應商。</param>
        /// <returns> 返回 true 表示儲存檔案成功。否則返回 false。 </returns>
        [System.Obsolete("Use FenleVelPane.FileSave() instead.")]
        public bool FileSave(string fileName, ExportProvider exportProvider)
        {
            if (PreviewPane == null)
            {
                return false;
            }
            return PreviewPane.FileSave(fileName, exportProvider);
        }

        #endregion

        #region 文件輸出功能

        /// <summary>啟動列印程序與相關作業。</summary>
        /// <returns> 由此返回 true 代表順利完成此作業，否則為 false。 </returns>
        public bool Print()
        {
            // A null printer name is passed through to the pane, which chooses the printer itself.
            return Print((string)null);
        }

        /// <summary>啟動列印程序與相關作業。</summary>
        /// <param name="printerName">在可輸出裝置清單內的輸出裝置。</param>
        /// <returns> 由此返回 true 代表順利完成此作業，否則為 false。 </returns>
        public bool Print(string printerName)
        {
            // Fails without calling the pane when there is no pane, it is busy, or there is no
            // document.
            if (PreviewPane == null || PreviewPane.Busy || PreviewPane.Document == null)
            {
                return false;
            }

            System.Collections.Generic.List<int> al1 = new System.Collections.Generic.List<int>();

            if (PreviewThumbnailView != null)
            {
                foreach (int i in PreviewThumbnailView.SelectedIndices)
                {
                    // Thumbnail indices are zero-based, while the pane receives one-based page
                    // numbers: selection {0, 2} prints pages 1 and 3. With no thumbnails or no
                    // selection an empty array is passed.
                    al1.Add(i + 1);
                }
            }
            return PreviewPane.Print(printerName, al1.ToArray());
        }
        #endregion

        #endregion
    } /* C1.Win.FenleVel.FenleVelToolsIntegrator */
} // C1.Win.FenleVel

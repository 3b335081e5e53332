/*
 * Abstract base for printing a C1DocumentSource. Print builds a fresh option set from Options and
 * fills in defaults: printer settings, and a job name taken from the document name or a fallback
 * string. It then passes that set to the subclass's InternalPrint. DocumentSource must be set
 * before printing.
 */
using System;
using System.Drawing.Printing;
using C1.Document;

namespace C1.Win.Document
{
    /// <exclude/>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public abstract class C1PrintManager
    {
        private C1DocumentSource m_source;
        private C1PrintOptions m_opts;

        /// <exclude/>
        /// <param name="options"></param>
        protected abstract void InternalPrint(C1PrintOptions options);

        /// <exclude/>
        /// <param name="complete"></param>
        /// <param name="canCancel"></param>
        /// <returns></returns>
        protected bool OnLongOperation(double complete, bool canCancel)
        {
            return m_source.OnLongOperation(complete, canCancel);
        }
        /// <exclude/>
        /// <param name="printerSettings"></param>
        /// <param name="pMin"></param>
        /// <param name="pMax"></param>
        protected void GetPrintPageRange(PrinterSettings printerSettings, out int pMin, out int pMax)
        {
            // Turns the printer dialog's page range into a 1-based range clamped to the document.
            // For example, FromPage 0 and ToPage 50 on a 20-page document give 1..20, and ToPage 3
            // with FromPage 5 gives 5..5. A ToPage of zero or less means up to the last page.
            if (printerSettings.PrintRange == PrintRange.SomePages)
            {
                pMin = Math.Min(Math.Max(printerSettings.FromPage, 1), DocumentSource.PageCount);

                if (printerSettings.ToPage > 0)
                {
                    pMax = Math.Min(Math.Max(printerSettings.ToPage, pMin), DocumentSource.PageCount);
                }
                else
                {
                    pMax = DocumentSource.PageCount;
                }
            }
            else
            {
                pMin = 1;
                pMax = DocumentSource.PageCount;
            }
        }
        /// <exclude/>
        public C1DocumentSource DocumentSource
        {
            get { return m_source; }
            set { m_source = value; }
        }

        /// <exclude/>
        public C1PrintOptions Options
        {
            get { return m_opts; }
            set { m_opts = value; }
        }

        /// <exclude/>
        public void Print()
        {
            // A new options object receives the values from Options, so the defaults filled in
            // below are not written back into the caller's Options.
            C1PrintOptions opts = new C1PrintOptions();
            if (m_opts != null) opts.AssignFrom(m_opts);
            if (opts.PrinterSettings == null) opts.PrinterSettings = new PrinterSettings();
            if (string.IsNullOrEmpty(opts.PrintJobName))
            {
                opts.PrintJobName = DocumentSource.DocumentName;
                if (string.IsNullOrEmpty(opts.PrintJobName))
                    opts.PrintJobName = Strings.DefaultPrintJobName;
            }

            InternalPrint(opts);
        }
    }
}

using System.Windows.Forms;
using System.ComponentModel;

namespace Evdania.Gui.Forms
{
	/// <summary>
	/// Summary description for EvdaniaButton.
	/// 
	/// </summary>
    public class EvdaniaButton : Button, IEvdaniaComponentControl
    {
        /// <summary>
        /// The prefix is shared by all instances and cannot be changed.
        /// </summary>
        private static string _PrefixControlName = "ibtn";

        #region Properties

        public string PrefixControlName
        {
            get
            {
                return _PrefixControlName;
            }
        }

		[Editor(typeof(NameEvdaniaComponentEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string NameEvdaniaComponent
        {
            get { return _NameEvdaniaCompontent; }
            set { _NameEvdaniaCompontent = value; }
        }
        private string _NameEvdaniaCompontent;
        #endregion


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public EvdaniaButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Registers with the container so that it is disposed with it.
		/// </summary>
		public EvdaniaButton( System.ComponentModel.IContainer container )
		{
			container.Add(this);
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose( disposing );
		}



		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion


    }
}

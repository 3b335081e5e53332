/*
 * Asks whether changing the height reference system from oldHBS to newHBS should also transform
 * the existing heights. The constructor fills the option texts with the system names, sets the
 * options up according to the given projection and convertibility, and then places the window.
 * After the dialog closes, the caller reads ChangeAndTransform and IgnoreNullKoordianten. Only the
 * OK button sets DialogResult.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WinForms = System.Windows.Forms;

using Evdania.HE_Editor.Core.Windows.Helper;
using Evdania.HE_Editor.Core.Properties;
using Evdania.Extran.Data.DataObjects;
using DotSpatial.Projections;

namespace Evdania.HE_Editor.Core.Windows.Views
{
    /// <summary>
    /// Interaction logic for WndHBSAskApplyTransformation.xaml
    /// </summary>
    public partial class WndHBSAskApplyTransformation
    {
        /// <summary>
        /// The transform option is enabled and preselected only when both height systems are
        /// convertible and a coordinate system is set; otherwise the plain change is forced and a message is shown.
        /// </summary>
        public WndHBSAskApplyTransformation(Object frmParent, HBS oldHBS, HBS newHBS, ProjectionInfo pi, Boolean isGips = false)
        {
            InitializeComponent();

            rbOnlyChange.Content = string.Format(ResourcesWpf.HbsTransformationOptNurAendern, newHBS.Name);
            tbChangeTransform.Text = string.Format(ResourcesWpf.HbsTransformationOptNurAendernUndTransformieren, oldHBS.Name, newHBS.Name);
            rbChangeTransform.IsEnabled = pi != null && oldHBS.IsKonvertierbar && newHBS.IsKonvertierbar;
            tbChangeTransform.IsEnabled = rbChangeTransform.IsEnabled;
            if (rbChangeTransform.IsEnabled)
            {
                rbChangeTransform.IsChecked = true;
            }
            else
            {
                // A missing projection takes precedence in the message, so only one reason is
                // shown even when both conditions fail.
                lblErroMessage.Content = pi == null? ResourcesWpf.NurBeiGesetztemKoordinatensystemTransformierbar : ResourcesWpf.NurDHHN92undDHHN2016konvertierbar;
                lblErroMessage.Visibility = Visibility.Visible;
                rbOnlyChange.IsChecked = true;
            }

            //Windowposition
            if(isGips)
            {
                // Gips placement wins over any parent that is passed in.
                WpfHelperClassGips.SetGipsWindowsLocationAndIcon(this);
            }
            else if (frmParent != null && frmParent is WinForms.Form)
            {
                WinForms.Form parentWindow = frmParent as WinForms.Form;
                WindowStartupLocation = WindowStartupLocation.Manual;
                // Centres the dialog on a WinForms parent: for a parent at Left 100 with Width 800
                // and a dialog Width of 400, Left = 100 + 400 - 200 = 300. The parent's Width / 2
                // uses integer division.
                Left = parentWindow.Left + parentWindow.Width / 2 - Width / 2;
                Top = parentWindow.Top + parentWindow.Height / 2 - Height / 2;
            }
            else if (frmParent != null && frmParent is Window)
            {
                var parentWindow = frmParent as Window;
                Owner = parentWindow;
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
        }

        /// <summary>
        /// True whenever the plain-change option is not checked, including when IsChecked is null.
        /// </summary>
        public Boolean ChangeAndTransform => rbOnlyChange.IsChecked != true;

        /// <summary>
        /// An unchecked or indeterminate checkbox counts as false.
        /// </summary>
        public Boolean IgnoreNullKoordianten => chkIngnoreNullKoords.IsChecked ?? false;

        private void btnOk_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // ShowDialog then returns true; closing the window any other way makes it return
            // false.
            DialogResult = true;
            Close();
        }
    }
}

using System.Windows;
using Evdania.Basestructures;
using Evdania.Util.CompanyData.Access;
using CompanyData = Evdania.Util.CompanyData.CompanyData;
using evdania.Gui.Wpf.ViewModels.Dialogs;

namespace evdania.Gui.Wpf.Views.Dialogs
{
    /// <summary>
    /// Edits the company data printed on the PDF documents: read from the installed company data
    /// file (124), written back on OK.
    /// </summary>
    public partial class FirmendatenDialogView : Window
    {
        private readonly FirmendatenViewModel _viewModel = new FirmendatenViewModel();

        public FirmendatenDialogView()
        {
            InitializeComponent();
            CompanyData data = CompanyDataProvider.Read();
            if (data != null)
            {
                _viewModel.Buero1 = data.Buero1;
                _viewModel.Buero2 = data.Buero2;
                _viewModel.Strasse = data.Strasse;
                _viewModel.Ort = data.Ort;
                _viewModel.Telefon = data.Telefon;
                _viewModel.Fax = data.Fax;
                _viewModel.EMail = data.Email;
                _viewModel.Internet = data.Internet;
                _viewModel.Firmenlogo = data.Firmenlogo;
            }

            DataContext = _viewModel;
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            new CompanyDataWriter().WriteInstalled(new CompanyData
            {
                Buero1 = _viewModel.Buero1,
                Buero2 = _viewModel.Buero2,
                Strasse = _viewModel.Strasse,
                Ort = _viewModel.Ort,
                Telefon = _viewModel.Telefon,
                Fax = _viewModel.Fax,
                Email = _viewModel.EMail,
                Internet = _viewModel.Internet,
                Firmenlogo = _viewModel.Firmenlogo
            });
            DialogResult = true;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Gleitender Mittelwert einer Zeitreihe: je Zeitpunkt das Mittel der Werte im Fenster, das an ihm endet;
    /// Lücken (null) zählen nicht, ein Fenster ohne Werte gibt eine Lücke.
    /// </summary>
    public static class GleitenderMittelwert
    {
        /// <summary>
        /// Ob für einen Ganglinientyp ein gleitender Mittelwert angeboten wird: für jede Zeitreihe mit internem Namen.
        /// </summary>
        public static bool IstUnterstuetzterGanglinientyp(string internerName)
        {
            return !string.IsNullOrEmpty(internerName);
        }

        public static IReadOnlyList<KeyValuePair<DateTime, double?>> Berechnen(IList<KeyValuePair<DateTime, double?>> daten, TimeSpan fensterweite)
        {
            List<KeyValuePair<DateTime, double?>> ergebnis = new List<KeyValuePair<DateTime, double?>>(daten.Count);
            int anfang = 0;
            double summe = 0;
            int anzahl = 0;
            for (int i = 0; i < daten.Count; i++)
            {
                if (daten[i].Value.HasValue)
                {
                    summe += daten[i].Value.Value;
                    anzahl++;
                }

                while (daten[i].Key - daten[anfang].Key > fensterweite)
                {
                    if (daten[anfang].Value.HasValue)
                    {
                        summe -= daten[anfang].Value.Value;
                        anzahl--;
                    }

                    anfang++;
                }

                ergebnis.Add(new KeyValuePair<DateTime, double?>(daten[i].Key, anzahl > 0 ? summe / anzahl : null));
            }

            return ergebnis;
        }
    }

    /// <summary>
    /// Fensterweite (in Minuten) des gleitenden Mittelwerts.
    /// </summary>
    public class GleitenderMittelwertViewModel
    {
        public double Fensterweite { get; set; } = 60;
    }

    /// <summary>
    /// Dialog zur Fensterweite des gleitenden Mittelwerts.
    /// </summary>
    public class GleitenderMittelwertDialog : Window
    {
        private readonly TextBox txtFensterweite;

        public GleitenderMittelwertDialog()
        {
            Title = Properties.Resources.GleitenderMittelwert;
            Width = 300;
            Height = 140;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ResizeMode = ResizeMode.NoResize;
            StackPanel panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(new TextBlock { Text = Properties.Resources.FensterweiteMinuten });
            txtFensterweite = new TextBox { Text = ViewModel.Fensterweite.ToString(CultureInfo.CurrentCulture) };
            panel.Children.Add(txtFensterweite);
            Button ok = new Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(0, 10, 0, 0), HorizontalAlignment = HorizontalAlignment.Right };
            ok.Click += (s, e) =>
            {
                double wert;
                if (double.TryParse(txtFensterweite.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out wert) && wert > 0)
                {
                    ViewModel.Fensterweite = wert;
                    DialogResult = true;
                }
            };
            panel.Children.Add(ok);
            Content = panel;
        }

        public GleitenderMittelwertViewModel ViewModel { get; } = new GleitenderMittelwertViewModel();
    }
}

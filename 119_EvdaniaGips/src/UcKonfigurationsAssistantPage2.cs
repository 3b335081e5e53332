/*
 * Second page of a configuration wizard, which collects a name for a new configuration and decides
 * whether the wizard may move on. The caller passes in a suggested name, the project whose
 * existing configurations are checked, and the element class whose own configuration name is
 * reserved. RequestNextPageFreigabe both checks and trims the entered text, so NewKonfigName
 * returns the trimmed name only after that check has run.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Gips.Interface;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core;
using Evdania.Gips.Core.Interface;
using Evdania.Gips.Properties;

namespace Evdania.Gips;

/// <summary>
/// Der zweite Schritt des Gipskonfigurations-Assistenten. Der Anwender muss hier einen neuen Konfigurationsnamen eingeben.
/// </summary>
public class UcKonfigurationsAssistantPage2 : UserControl, IKonfigurationsAssistentPage
{
    #region Instanzvariable(n)

    private readonly GipsProject _projekt;
    private readonly Gips7Classes _elementClass;

    private System.ComponentModel.IContainer components;
    private Label lblNewConfigName;
    private TextBox tbNewKonfigName;

    #endregion

    #region Konstruktor(en)

    /// <summary>
    /// UcKonfigurationsAssistantPage2.
    /// </summary>
    /// <param name="projekt">projekt</param>
    /// <param name="suggestedNewKonfigName"></param>
    /// <param name="gips7Classes"></param>
    public UcKonfigurationsAssistantPage2(GipsProject projekt, string suggestedNewKonfigName, Gips7Classes gips7Classes)
    {
        _projekt = projekt;
        _elementClass = gips7Classes;
        InitializeComponent();
        // Must follow InitializeComponent, which creates the text box.
        tbNewKonfigName.Text = suggestedNewKonfigName;
    }
    #endregion

    #region Interface IGipsKonfigurationsAssistentPage

    /// <summary>
    /// Prüft ob Konfigurationsnamen gültig sind.
    /// </summary>
    /// <returns></returns>
    public bool RequestNextPageFreigabe()
    {

        // The trimmed text is written back into the box, so later checks and NewKonfigName see it
        // without surrounding spaces.
        tbNewKonfigName.Text = tbNewKonfigName.Text.Trim();
        if (string.IsNullOrEmpty(tbNewKonfigName.Text))
        {
            MessageBox.Show(Resources.UcKonfigurationsAssistantPage2_KeinName);
            return false;
        }
        // The limit counts characters after trimming: 30 passes and 31 is refused.
        if (tbNewKonfigName.Text.Length > 30)
        {
            MessageBox.Show(Resources.UcKonfigurationsAssistantPage2_NameZuLang);
            return false;
        }

        var names = new List<string>();
        // Collects the names of all stored configurations for an exact, case-sensitive duplicate
        // check.
        var konfigurationslisteDo = _projekt.Daten.GetList("GipsObjectConfigurationDO", true);
        konfigurationslisteDo.ForEach(ent => { names.Add((ent as GipsObjectConfigurationDO).Name); });
        if (names.Contains(tbNewKonfigName.Text))
        {
            MessageBox.Show(Resources.ObjektMitGleichemNamenExistiertBereits);
            return false;
        }

        names.Clear();
        konfigurationslisteDo.ForEach(
            ent =>
        {
            // The prefix is "Std." because the trailing space is trimmed off; a stored name such
            // as "Std. Rohr" yields "Rohr", so a new name "Rohr" is refused.
            if ((ent as GipsObjectConfigurationDO).Name.StartsWith("Std. ".TrimEnd()))
            {
                names.Add((ent as GipsObjectConfigurationDO).Name.Substring("Std. ".TrimEnd().Length).Trim());
            }
        });
        // nicht doppelt oder "Std." beginnen
        if (names.Contains(tbNewKonfigName.Text) || _projekt.ObjectConfigManager.ConfigName(_elementClass, "") == tbNewKonfigName.Text || tbNewKonfigName.Text.StartsWith("Std. ".Trim()))
        {
            // Also reached when the name equals the element class's configuration name from
            // ConfigName with an empty second argument, or begins with "Std.".
            MessageBox.Show(Resources.KonfigurationsnameNichtMoeglich);
            return false;
        }

        return true;
    }

    public bool RequestPreviousPageFreigabe()
    {
        // Going back is never blocked.
        return true;
    }

    #endregion

    #region Public Methoden

    public string NewKonfigName()
    {
        return tbNewKonfigName.Text;
    }

    #endregion

    #region Designer

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        lblNewConfigName = new Label();
        tbNewKonfigName = new TextBox();
        SuspendLayout();
        // 
        // lblNewConfigName
        // 
        lblNewConfigName.AutoSize = true;
        lblNewConfigName.Location = new System.Drawing.Point(24, 28);
        lblNewConfigName.Name = "lblNewConfigName";
        lblNewConfigName.Size = new System.Drawing.Size(192, 13);
        lblNewConfigName.TabIndex = 0;
        lblNewConfigName.Text = "Name der zu erstellenden Konfiguration";
        // 
        // tbNewKonfigName
        // 
        tbNewKonfigName.Location = new System.Drawing.Point(27, 54);
        tbNewKonfigName.Name = "tbNewKonfigName";
        tbNewKonfigName.Size = new System.Drawing.Size(323, 20);
        tbNewKonfigName.TabIndex = 1;
        // 
        // UcKonfigurationsAssistantPage2
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tbNewKonfigName);
        Controls.Add(lblNewConfigName);
        Name = "UcKonfigurationsAssistantPage2";
        Size = new System.Drawing.Size(364, 293);
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}

/*
 * Connects the statistics text box and two buttons of a colouring page to events. Init must run
 * first, because it stores the controls and attaches the click handlers that ShowText and the
 * events rely on. Both the statistics button and ShowStatistik raise StatistikRequested, while the
 * assistant button raises AssistentRequested. ShowText sets the text and the buttons' enabled
 * state.
 */
using System;
using System.Windows.Forms;
using Evdania.ProgramManagement;
using Evdania.Coloring;
using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
  public class StatistikUI : IStatistikUI
  {
    #region member vars
    private Button _buttonStatistik;
    private Button _buttonAssistent;
    private TextBox _txtStatistik;
    #endregion

    #region ctor
    public StatistikUI()
    { }
    #endregion

    #region IStatistikUI Members

    public IEinfaerbenPage EinfaerbenPage { get; set; }

    public event EventHandler AssistentRequested;

    public event EventHandler StatistikRequested;

    public void Init(Button btnStatistik, Button btnShowAssistent, TextBox txtStatistik, IEinfaerbenPage page)
    {
      _buttonStatistik = btnStatistik;
      _buttonAssistent = btnShowAssistent;
      _txtStatistik = txtStatistik;

      _buttonAssistent.Click += new EventHandler(_buttonAssistent_Click);
      _buttonStatistik.Click += new EventHandler(_buttonStatistik_Click);
      EinfaerbenPage = page;
    }

    public void ShowStatistik()
    {
      if (StatistikRequested != null)
        StatistikRequested(this, new EventArgs());
    }

    void _buttonAssistent_Click(object sender, EventArgs e)
    {
      if (AssistentRequested != null)
        AssistentRequested(this, new EventArgs());
    }

    void _buttonStatistik_Click(object sender, EventArgs e)
    {
      if (StatistikRequested != null)
        StatistikRequested(this, new EventArgs());
    }

    #endregion

    #region IStatistikUI Members


    public void ShowText(string text)
    {
      _txtStatistik.Text = text;
      // Both buttons are enabled only when there is text. The assistant button additionally needs
      // a program other than CONVERTOR and an active colouring of type Wertebereich, and a null
      // anywhere in the page chain disables it.
      _buttonStatistik.Enabled = _buttonAssistent.Enabled = !string.IsNullOrEmpty(text);
      
      if (_buttonAssistent.Enabled)
        _buttonAssistent.Enabled = LizenzManager.ITWHPROGRAMM != EvdaniaProgram.CONVERTOR &&
                    (EinfaerbenPage?.EinfaerbungUI?.ActiveEinfaerbung?.TypBedingung == ETypBedingung.Wertebereich);
    }

    #endregion
  }
}

/*
 * Runs a WPF wizard that creates a new GIPS object configuration for a chosen object class, either
 * from the class standard or as a copy of an existing configuration used as a template. Go wires
 * the view model's delegates and commands to the private methods here, then shows the window
 * modally. The view model calls back for a suggested name and for the templates of a class key. On
 * execute, CheckName validates the entered name against the project's existing configurations, the
 * window is closed, and one of the two creation paths runs. CreateConfiguration derives a layer
 * from the name, sets the new configuration as standard for its class and sets label text styles.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Evdania.Gips.Properties;
using Evdania.Gui.Controls;
using Evdania.Gips.UI.ViewModels;
using System.Windows;
using System.Windows.Controls;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Gips.Interface;
using Evdania.IO.Logger;
using Syncfusion.Data.Extensions;

namespace Evdania.Gips
{
    /// <summary>
    /// Holds per-run state: the command handlers read _viewModel and _window, which are only
    /// assigned in Go.
    /// </summary>
    class CmdAssistentKonfiguration
    {
        private GipsProject _projekt;

        private Window _window;

        private AssistentNeueKonfigurationViewModel _viewModel;

        /// <summary>
        /// Built once from the same project and used for every creation, layer and main-layer
        /// lookup in this class.
        /// </summary>
        private MapObjectConfigManager _configManager;

        internal CmdAssistentKonfiguration(GipsProject projekt)
        {
            _projekt = projekt;
            _configManager = new MapObjectConfigManager(projekt);
        }

        internal void Go()
        {
            // The command lambdas read _window when they are invoked, not when they are built; it
            // is assigned below before ShowDialog, so it is set by the time any button can fire.
            _viewModel = new AssistentNeueKonfigurationViewModel()
            {
                GetConfigurationName = GetConfigurationName,
                GetConfigurationTemplates = GetConfigurationTemplates,
                CloseCommand = new Evdania.Gips.UI.ViewModels.RelayCommand((o) =>
                {
                    _window.Close();
                }),
                HelpCommand = new RelayCommand((o) =>
                {
                    Hilfe();
                }),
                ExecuteCommand = new RelayCommand((o) =>
                {
                    Execute();
                }),
                ShowElementDialogCommand = new RelayCommand((o) =>
                {
                    ShowElementDialog(o);
                })
            };
            _window = new UI.Views.WndAssistentNeueKonfiguration()
            {
                DataContext = _viewModel,
            };
            _window.ShowDialog();
        }

        /// <summary>
        /// Suggests a free name: the class display name with the first suffix from _1 to _99 not
        /// used by any configuration. For example, display name Valve with Valve_1 taken gives
        /// Valve_2. An empty display name returns the raw key, and if all 99 suffixes are taken the
        /// bare display name is returned.
        /// </summary>
        private string GetConfigurationName(string key)
        {
            string suggestedName = EvdaniaObjektDO.GetDisplayNameOfClass(key);
            if (string.IsNullOrEmpty(suggestedName))
                return key;

            for (int i = 1; i < 100; i++)
            {
                string newSuggestion = $"{suggestedName}_{i}";
                var existing = _projekt.Daten.GetByName<GipsObjectConfigurationDO>(newSuggestion);
                if (existing == null)
                {
                    suggestedName = newSuggestion;
                    break;
                }
            }

            return suggestedName;
        }

        private List<string> GetConfigurationTemplates(string key)
        {
            List<string> list = new List<string>();
            List<GipsObjectConfigurationDO> configurations = _projekt.Daten.GetList<GipsObjectConfigurationDO>();

            // Enum.GetNames and the underlying values come back in the same order, so a value's
            // index gives its name. A configuration is listed when the enum name of its Objekttyp
            // equals key; an Objekttyp not defined in the enum gives index -1 and is skipped.
            string[] names = Enum.GetNames(typeof(Gips7Classes));
            var values = Enum.GetValuesAsUnderlyingType(typeof(Gips7Classes)).ToList<int>();
            foreach (GipsObjectConfigurationDO item in configurations)
            {
                int idx = values.IndexOf((int)item.Objekttyp);
                if (idx != -1 && names[idx] == key)
                    list.Add(item.Name);
            }

            return list;
        }

        private static void Hilfe()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsAssistentKonfiguration);
        }

        private void Execute()
        {
            // A failed check leaves the dialog open so the user can correct the name. On success
            // the dialog is closed first with DialogResult true, then the configuration is created
            // from the values still held by the view model.
            if (CheckName(_viewModel.ConfigurationName))
            {
                _window.DialogResult = true;
                _window.Close();

                if (_viewModel.UseConfigurationTemplate)
                {
                    CreateConfigurationWithTemplate(_viewModel.SelectedKonfiguration, _viewModel.ConfigurationName, _viewModel.SelectedConfigurationTemplate);
                }
                else
                {
                    CreateConfiguration(_viewModel.SelectedKonfiguration, _viewModel.ConfigurationName);
                }
            }
        }

        /// <summary>
        /// Returns false without a message if the selected class key is not a Gips7Classes name;
        /// every other rejection shows its own message box. The checks run in order: empty, longer
        /// than 30 characters, exact duplicate, then reserved names.
        /// </summary>
        private bool CheckName(string name)
        {
            Gips7Classes? classType = ToGips7Class(_viewModel.SelectedKonfiguration);
            if (!classType.HasValue)
            {
                return false;
            }

            if (string.IsNullOrEmpty(name))
            {
                MessageBox.Show(Resources.UcKonfigurationsAssistantPage2_KeinName);
                return false;
            }

            if(name.Length > 30)
            {
                MessageBox.Show(Resources.UcKonfigurationsAssistantPage2_NameZuLang);
                return false;
            }

            List<string> names = new List<string>();
            List<IBusinessEntity> configurationList = _projekt.Daten.GetList("GipsObjectConfigurationDO", true);
            configurationList.ForEach(ent => names.Add((ent as GipsObjectConfigurationDO).Name));
            if (names.Contains(name))
            {
                MessageBox.Show(Resources.ObjektMitGleichemNamenExistiertBereits);
                return false;
            }

            // The second pass collects what follows the Std. prefix of each configuration name,
            // trimmed. For example, an existing Std. Valve yields Valve, so a new configuration
            // named Valve is refused.
            names.Clear();
            configurationList.ForEach(ent =>
            {
                if ((ent as GipsObjectConfigurationDO).Name.StartsWith("Std. ".TrimEnd()))
                    names.Add((ent as GipsObjectConfigurationDO).Name.Substring("Std. ".TrimEnd().Length).Trim());
            });

            // Also refused are the class's standard configuration name from ConfigName with an
            // empty suffix and any name that itself starts with Std.
            if (names.Contains(name) || _projekt.ObjectConfigManager.ConfigName(classType.Value, "") == name || name.StartsWith("Std. ".Trim()))
            {
                MessageBox.Show(Resources.KonfigurationsnameNichtMoeglich);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Membership is checked first, so Enum.Parse is only reached with a listed name. The match
        /// is case-sensitive, and numeric strings are not accepted because only names are compared.
        /// </summary>
        private Gips7Classes? ToGips7Class(string type)
        {
            if (Enum.GetNames(typeof(Gips7Classes)).Contains(type))
            {
                return ((Gips7Classes)Enum.Parse(typeof(Gips7Classes), type));
            }
            else
            {
                return null;
            }
        }

        private void CreateConfiguration(string type, string name)
        {
            // An unknown class key makes the method return without creating anything or showing a
            // message.
            Gips7Classes? classType = ToGips7Class(type);
            if (!classType.HasValue)
            {
                return;
            }

            Gips7Classes klasseObjekt = classType.Value;
            string config = name;

            // Node classes get a point configuration and all others a line configuration; the same
            // split picks the wrapper type used below.
            bool isPoint = GipsObjekttyp.IsNode(klasseObjekt);
            if (isPoint)
            {
                _configManager.CreateKonfigBasedOnStandard<GipsPointConfigurationDO>(klasseObjekt, config);
            }
            else
            {
                _configManager.CreateKonfigBasedOnStandard<GipsLineConfigurationDO>(klasseObjekt, config);
            }

            // The layer name is the configuration name with forbidden characters removed and
            // upper-cased, passed through MainLayer for the class, and then created as a layer.
            string layerName = Config2LayerName(config);
            layerName = _configManager.MainLayer(klasseObjekt, layerName);

            _configManager.CreateLayerKanalartAgnostic(klasseObjekt, layerName);

            // The new configuration is looked up by name, so this relies on
            // CreateKonfigBasedOnStandard having stored it under config.
            GipsObjectConfigurationDO newConfiguration = _projekt.Daten.GetByName<GipsObjectConfigurationDO>(config);

            // set as "standard"
            MapObjectConfig cfg;
            if (isPoint)
            {
                cfg = new MapPointConfig(newConfiguration as IGipsPointConfiguration);
                cfg.SetStandard(_configManager, klasseObjekt, layerName);
            }
            else
            {
                cfg = new MapLineConfig(newConfiguration as IGipsLineConfiguration);
                cfg.SetStandard(_configManager, klasseObjekt, layerName);
            }

            // validate new config
            newConfiguration.Validate();

            // adjust text-styles
            var labelConfigList = cfg.ListLabelConfiguration.Where(llc => llc is GipsLabelConfigurationDO);


            // When a label configuration has only a Layer name, its LayerRef is resolved from that
            // name. Both text styles come from the class's main layer, not the new layer, with the
            // GIPS prefix removed; for Fitting and Graphik, Postfix_MW is appended first.
            foreach (GipsLabelConfigurationDO labelConfig in labelConfigList)
            {
                if (!string.IsNullOrEmpty(labelConfig.Layer) && labelConfig.LayerRef is null)
                    labelConfig.LayerRef = _projekt.Daten.GetByName<Evdania.Extran.Data.DataObjects.GipsLayerDO>(labelConfig.Layer);

                if (klasseObjekt == Gips7Classes.Fitting ||
                    klasseObjekt == Gips7Classes.Graphik)
                {
                    string textstyle = (_configManager.MainLayer(klasseObjekt) + GipsLayer.Postfix_MW).Replace(GipsLayer.Praefix_GIPS, "");
                    labelConfig.MTPTextStyle = textstyle;
                    labelConfig.TPTextStyle = textstyle;
                }
                else
                {
                    string textstyle = (_configManager.MainLayer(klasseObjekt)).Replace(GipsLayer.Praefix_GIPS, "");
                    labelConfig.MTPTextStyle = textstyle;
                    labelConfig.TPTextStyle = textstyle;
                }
            }

            MessageBox.Show(config + ": " + Resources.FrmKonfigurationsAssistentKonfigNeuErstellt);
            _window.Close();


        }

        /// <summary>
        /// Removes each listed string in turn and then upper-cases the result; for example,
        /// a:b&lt;c gives ABC. The entry // removes only a pair of slashes, so a single slash
        /// stays.
        /// </summary>
        private string Config2LayerName(string suggestedMainLayerName)
        {
            string[] forbiddenChars = { "<", ">", @"\", "//", ":", ";", ",", "?", "*", "|", "=", "´", "`" };

            return forbiddenChars.Aggregate(suggestedMainLayerName, (current, forbiddenChar) => current.Replace(forbiddenChar, "")).ToUpperInvariant();
        }

        /// <summary>
        /// Returns silently when the template name is not found or the class key is unknown. The
        /// template is cast to the point or line type according to IsNode of the new class. Any
        /// exception is only logged, with no message to the user, and the success message appears
        /// only when a copy is returned.
        /// </summary>
        private void CreateConfigurationWithTemplate(string type, string name, string templateName)
        {
            try
            {
                GipsObjectConfigurationDO template = _projekt.Daten.GetByName<GipsObjectConfigurationDO>(templateName);
                if (template is null)
                    return;

                Gips7Classes? gclass = ToGips7Class(type);
                if (!gclass.HasValue)
                {
                    return;
                }

                Gips7Classes klasseObjekt = gclass.Value;
                string config = name;

                bool point = GipsObjekttyp.IsNode(klasseObjekt);

                string layerName = Config2LayerName(name);
                layerName = _configManager.MainLayer(klasseObjekt, layerName);

                GipsObjectConfigurationDO newConfig;
                if (point)
                {
                    newConfig = _configManager.CreateKonfigCopy(template as GipsPointConfigurationDO, klasseObjekt, name, layerName);
                }
                else
                {
                    newConfig = _configManager.CreateKonfigCopy(template as GipsLineConfigurationDO, klasseObjekt, name, layerName);
                }

                if (newConfig != null)
                    MessageBox.Show(config + ": " + Resources.FrmKonfigurationsAssistentKonfigNeuErstellt);
            }
            catch (System.Exception ex)
            {
                Log.Message(ex);
                Log.Message("Error in CreateConfigurationWithTemplate.");
            }
        }

        private void ShowElementDialog(object parameter)
        {
            // The command parameter is expected to be a configuration name. The dialog opens only
            // when that name resolves and the selected class key parses.
            GipsObjectConfigurationDO config = _projekt.Daten.GetByName<GipsObjectConfigurationDO>(parameter as string);

            Gips7Classes? type = ToGips7Class(_viewModel.SelectedKonfiguration);
            if (type.HasValue && config != null)
            {
                _projekt.OpenConfigDialog(type.Value, config);
            }
        }
    }
}

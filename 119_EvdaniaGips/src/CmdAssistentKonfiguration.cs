/*
 * Runs a wizard dialog that creates a new map object configuration for a GIPS project, either from
 * the standard settings of an object class or as a copy of an existing configuration used as
 * template. Go builds the view model, wires its name and template lookups and its commands to the
 * private methods here, and shows the window modally. Execute validates the entered name with
 * CheckName, closes the dialog, then branches to CreateConfiguration or
 * CreateConfigurationWithTemplate. Both paths turn the selected class key string into a
 * Gips7Classes value, derive an upper-case main layer name from the configuration name, and let
 * the MapObjectConfigManager build the objects in the project data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Gips.Interface;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Evdania.Gips.UI.ViewModels;
using Evdania.Gips.UI.Views;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;
using Syncfusion.Data.Extensions;

namespace Evdania.Gips
{
    internal class CmdAssistentKonfiguration
    {
        /// <summary>
        /// Project whose data store is searched for existing configurations, layers and names; also
        /// passed to the config manager.
        /// </summary>
        private GipsProject _projekt;
        /// <summary>
        /// Assigned in Go; Execute, CreateConfiguration and the close command all act on this
        /// window, so Go must run before any command fires.
        /// </summary>
        private Window _window;
        /// <summary>
        /// Assigned in Go; holds the user's class key, configuration name and template choice that
        /// Execute and CheckName read.
        /// </summary>
        private AssistentNeueKonfigurationViewModel _viewModel;
        private MapObjectConfigManager _configManager;

        internal CmdAssistentKonfiguration(GipsProject projekt)
        {
            _projekt = projekt;
            _configManager = new MapObjectConfigManager(projekt);
        }

        internal void Go()
        {
            _viewModel = new AssistentNeueKonfigurationViewModel
                         {
                             GetConfigurationName = GetConfigurationName,
                             GetConfigurationTemplates = GetConfigurationTemplates,
                             CloseCommand = new RelayCommand(o => _window.Close()),
                             HelpCommand = new RelayCommand(o => Hilfe()),
                             ExecuteCommand = new RelayCommand(o => Execute()),
                             ShowElementDialogCommand = new RelayCommand(o => ShowElementDialog(o))
                         };

            _window = new WndAssistentNeueKonfiguration
                      {
                          DataContext = _viewModel
                      };

            _window.ShowDialog();
        }

        /// <summary>
        /// Proposes a free name as the display name of the class plus "_1" to "_99", taking the
        /// first suffix not yet used; for example, if "Schacht_1" exists but "Schacht_2" does not,
        /// the result is "Schacht_2". An unknown class key comes back unchanged, and if all 99
        /// suffixes are taken the bare display name is returned.
        /// </summary>
        private string GetConfigurationName(string key)
        {
            var result = EvdaniaObjektDO.GetDisplayNameOfClass(key);
            if (string.IsNullOrEmpty(result))
            {
                return key;
            }

            for (var i = 1; i < 100; i++)
            {
                var name = result + "_" + i.ToString();
                if (_projekt.Daten.GetByName<GipsObjectConfigurationDO>(name) == null)
                {
                    result = name;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Collects the names of all configurations whose Objekttyp is the class named by key; the
        /// numeric type is mapped to its enum name through the matching positions of the GetNames
        /// and GetValues arrays.
        /// </summary>
        private List<string> GetConfigurationTemplates(string key)
        {
            var configTemplates = new List<string>();

            var configurationsDos = _projekt.Daten.GetList<GipsObjectConfigurationDO>();
            var typeNames = Enum.GetNames(typeof(Gips7Classes));
            var types = Enum.GetValues(typeof(Gips7Classes)).Cast<int>().ToList();

            foreach (var configurationsDo in configurationsDos)
            {
                var iof = types.IndexOf((int)configurationsDo.Objekttyp);

                if (iof != -1 && typeNames[iof] == key)
                {
                    configTemplates.Add(configurationsDo.Name);
                }
            }

            return configTemplates;
        }

        private static void Hilfe()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsAssistentKonfiguration);
        }

        /// <summary>
        /// Stops with the dialog still open when the name is rejected, so the user can correct it;
        /// otherwise the window is closed before the configuration is built.
        /// </summary>
        private void Execute()
        {
            if (!CheckName(_viewModel.ConfigurationName))
            {
                return;
            }

            _window.DialogResult = true;
            _window.Close();

            if (_viewModel.UseConfigurationTemplate)
            {
                CreateConfigurationWithTemplate(_viewModel.SelectedKonfiguration, _viewModel.ConfigurationName, _viewModel.SelectedConfigurationTemplate);
                return;
            }

            CreateConfiguration(_viewModel.SelectedKonfiguration, _viewModel.ConfigurationName);
        }

        /// <summary>
        /// Returns false with no message when the selected class key is not a Gips7Classes name.
        /// Otherwise it rejects an empty name, a name over 30 characters, an exact duplicate, and
        /// any name that clashes with a standard configuration.
        /// </summary>
        private bool CheckName(string name)
        {
            var gips7Class = ToGips7Class(_viewModel.SelectedKonfiguration);
            if (gips7Class == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(name))
            {
                MessageBox.Show(Resources.UcKonfigurationsAssistantPage2_KeinName);
                return false;
            }

            if (name.Length > 30)
            {
                MessageBox.Show(Resources.UcKonfigurationsAssistantPage2_NameZuLang);
                return false;
            }

            var names = new List<string>();

            var konfigurationenInDb = _projekt.Daten.GetList("GipsObjectConfigurationDO", true);

            konfigurationenInDb.ForEach(ent => names.Add(((GipsObjectConfigurationDO)ent).Name));

            if (names.Contains(name))
            {
                MessageBox.Show(Resources.ObjektMitGleichemNamenExistiertBereits);
                return false;
            }

            // Second pass strips the "Std." prefix from standard configuration names, so "Std.
            // Schacht" yields "Schacht"; the user may not take such a bare name, nor the class's
            // default config name, nor any name starting with "Std.".
            names.Clear();
            konfigurationenInDb.ForEach(ent =>
                                        {
                                            if (((GipsObjectConfigurationDO)ent).Name.StartsWith("Std. ".TrimEnd()))
                                            {
                                                names.Add(((GipsObjectConfigurationDO)ent).Name.Substring("Std. ".TrimEnd().Length).Trim());
                                            }
                                        });

            if (names.Contains(name) || _projekt.ObjectConfigManager.ConfigName(gips7Class.Value, "") == name || name.StartsWith("Std. ".Trim()))
            {
                MessageBox.Show(Resources.KonfigurationsnameNichtMoeglich);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps a class key to its enum value, or null when the string is not one of the enum
        /// names; the name check before Enum.Parse keeps it from throwing.
        /// </summary>
        private Gips7Classes? ToGips7Class(string type)
        {
            if (Enum.GetNames(typeof(Gips7Classes)).Contains(type))
            {
                return (Gips7Classes)Enum.Parse(typeof(Gips7Classes), type);
            }

            return null;
        }

        /// <summary>
        /// Builds a point or line configuration from the class standard, creates the main layer,
        /// then applies the standard settings (which also create label configurations) to the
        /// stored configuration, which is fetched back by name.
        /// </summary>
        private void CreateConfiguration(string type, string name)
        {
            var gips7Class = ToGips7Class(type);
            if (gips7Class == null)
            {
                return;
            }

            var geometryType = gips7Class.Value;
            var suggestedConfigName = name;
            var isNode = GipsObjekttyp.IsNode(geometryType);

            if (isNode)
            {
                _configManager.CreateKonfigBasedOnStandard<GipsPointConfigurationDO>(geometryType, suggestedConfigName);
            }
            else
            {
                _configManager.CreateKonfigBasedOnStandard<GipsLineConfigurationDO>(geometryType, suggestedConfigName);
            }

            var mainLayerName = Config2LayerName(suggestedConfigName);
            // The layer must be created under the normalized name, and the same name is later
            // handed to SetStandard, so both refer to the same layer.
            mainLayerName = _configManager.MainLayer(geometryType, mainLayerName); // normalizes the mainlayer name without creating a layer
            _configManager.CreateLayerKanalartAgnostic(geometryType, mainLayerName);

            var createdConfig = _projekt.Daten.GetByName<GipsObjectConfigurationDO>(suggestedConfigName);
            MapObjectConfig mapObjectConfig;

            if (isNode)
            {
                mapObjectConfig = new MapPointConfig(createdConfig as IGipsPointConfiguration);
                mapObjectConfig.SetStandard(_configManager, geometryType, mainLayerName); // creates labels also
            }
            else
            {
                mapObjectConfig = new MapLineConfig(createdConfig as IGipsLineConfiguration);
                mapObjectConfig.SetStandard(_configManager, geometryType, mainLayerName); // creates labels also
            }

            createdConfig.Validate();

            // Resolves each label's layer reference by name where only the name is set, and sets
            // both text styles to the class's main layer name with the GIPS prefix removed.
            foreach (GipsLabelConfigurationDO llc in mapObjectConfig.ListLabelConfiguration.Where(llc => llc is GipsLabelConfigurationDO))
            {
                if (!string.IsNullOrEmpty(llc.Layer) && llc.LayerRef == null)
                {
                    llc.LayerRef = _projekt.Daten.GetByName<GipsLayerDO>(llc.Layer);
                }

                // For BauwerkDO and Messpunkt the text style name additionally carries the
                // Postfix_MW suffix before the prefix is stripped.
                if (geometryType == Gips7Classes.BauwerkDO || geometryType == Gips7Classes.Messpunkt)
                {
                    var textLayer = (_configManager.MainLayer(geometryType) + GipsLayer.Postfix_MW).Replace(GipsLayer.Praefix_GIPS, "");
                    llc.MTPTextStyle = textLayer;
                    llc.TPTextStyle = textLayer;
                }
                else
                {
                    var textLayer = _configManager.MainLayer(geometryType).Replace(GipsLayer.Praefix_GIPS, "");
                    llc.MTPTextStyle = textLayer;
                    llc.TPTextStyle = textLayer;
                }
            }

            MessageBox.Show(name + ": " + Resources.FrmKonfigurationsAssistentKonfigNeuErstellt);
            _window.Close();
        }

        /// <summary>
        /// Derives a layer name by deleting each listed character sequence and upper-casing the
        /// rest; for example "Kanal:Neu" becomes "KANALNEU". Only a double slash is removed, so a
        /// single "/" stays.
        /// </summary>
        private string Config2LayerName(string suggestedMainLayerName)
        {
            var forbiddenChars = new[] { "<", ">", "\\", "//", ":", ";", ",", "?", "*", "|", "=", "´", "`" };
            var helper = forbiddenChars.Aggregate(suggestedMainLayerName, (current, forbiddenChar) => current.Replace(forbiddenChar, ""));
            var mainLayerName = helper.ToUpperInvariant();
            return mainLayerName;
        }

        /// <summary>
        /// Copies the named template into a new configuration of the selected class under the given
        /// name and main layer. A missing template or unknown class ends silently, and any
        /// exception is only written to the log, so the user then sees no message.
        /// </summary>
        private void CreateConfigurationWithTemplate(string type, string name, string templateName)
        {
            try
            {
                GipsObjectConfigurationDO? templateConfiguration = _projekt.Daten.GetByName<GipsObjectConfigurationDO>(templateName);
                if (templateConfiguration == null)
                {
                    return;
                }

                var gips7Class = ToGips7Class(type);
                if (gips7Class == null)
                {
                    return;
                }

                var geometryType = gips7Class.Value;
                var suggestedConfigName = name;
                var isNode = GipsObjekttyp.IsNode(geometryType);

                GipsObjectConfigurationDO? newConfiguration;

                var mainLayerName = Config2LayerName(name);
                mainLayerName = _configManager.MainLayer(geometryType, mainLayerName); // normalizes the mainlayer name without creating a layer

                if (isNode)
                {
                    newConfiguration = _configManager.CreateKonfigCopy(templateConfiguration as GipsPointConfigurationDO, geometryType, name, mainLayerName);
                }
                else
                {
                    newConfiguration = _configManager.CreateKonfigCopy(templateConfiguration as GipsLineConfigurationDO, geometryType, name, mainLayerName);
                }

                if (newConfiguration != null)
                {
                    MessageBox.Show(suggestedConfigName + ": " + Resources.FrmKonfigurationsAssistentKonfigNeuErstellt);
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                Logger.Log.Message("Error in CreateConfigurationWithTemplate.");
            }
        }

        /// <summary>
        /// The command parameter is taken as a configuration name; the dialog opens only when both
        /// that configuration and the selected class key resolve.
        /// </summary>
        private void ShowElementDialog(object parameter)
        {
            var configuration = _projekt.Daten.GetByName<GipsObjectConfigurationDO>(parameter as string);
            var gips7Class = ToGips7Class(_viewModel.SelectedKonfiguration);

            if (gips7Class != null && configuration != null)
            {
                _projekt.OpenConfigDialog(gips7Class.Value, configuration);
            }
        }
    }
}

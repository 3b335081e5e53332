/*
 * Loads a control parameter XML file into a ControlParameter, attaches the model data it refers
 * to, and keeps the validation outcome alongside it. The ControlParameter getter opens lazily: on
 * first use, or when an environment variable names a file other than the one loaded, it calls
 * Open, falling back to an XML file beside the executing assembly. Open builds a fresh
 * ControlParameter, reads the XML, applies overrides, connects a model database by its extension
 * and a Simba model if one exists, then gathers read failures, any exception message and full
 * validation. The remaining members report on or replace that stored result.
 */
using System;
using evdania.Control.Core.Model;
using FluentValidation.Results;
using evdania.Control.Core.Kosim_Model;
using evdania.Control.Core.Simba_Model;
using System.Text;
using System.IO;
using System.Reflection;
using evdania.Control.Core.Validatoren;

namespace evdania.Control.Core.XML
{
    public class OpenXmlFile
    {

        private ControlParameter _controlparameter;

        private ValidationResult _validationResult;
        private ReadXML.EControlParType _parameterTyp;

        public ControlParameter ControlParameter {
            get {
                string envVar = System.Environment.GetEnvironmentVariable("~Evdania.Control.Report.XML~");
                // Because && binds tighter than ||, this reopens when nothing is loaded yet, or
                // when the variable is set and differs from the loaded file, so changing the
                // variable between reads reloads.
                if (_controlparameter == null || !string.IsNullOrEmpty(envVar) && envVar != Filename)
                {
                    if (string.IsNullOrEmpty(envVar))
                    {
                        // Only reached when nothing is loaded and the variable is unset.
                        envVar = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Warschau26.xml");
                    }

                    Open(envVar);
                }
                return _controlparameter;
            }
            set => _controlparameter = value;
        }



        public ValidationResult ValidationResult {
            get {
                // Reading the property forces the lazy open, so the result belongs to the file
                // currently loaded.
                var dummy = ControlParameter;
                return _validationResult;
            }
        }
    

        /// <summary>
        /// Null until Open has run; the getter compares it with the environment variable.
        /// </summary>
        public string Filename => _controlparameter?.Parameterdatei;



        public ReadXML.EControlParType ControlParameterTyp => _parameterTyp;



        public void Open(string filename, bool isSimulation = true, string modelldatenbank = "",  
            ControlParameter.ESimulationsprogramm simProgram = ControlParameter.ESimulationsprogramm.HydroSim)
        {
            // A new instance per call keeps nothing from an earlier file; on an exception the
            // partly filled object still stays as the current one.
            _controlparameter = new ControlParameter();
            _controlparameter.Regelinterpreter.Init();
            var read = new ReadXML(_controlparameter);
            string errMessage = string.Empty;
            try
            {
                _parameterTyp =  read.Read(filename, false);
                if (!string.IsNullOrEmpty(modelldatenbank))
                {
                    _controlparameter.Modelldatenbank = modelldatenbank;
                }
                // The program is overridden only for simulations and when not Undefined, so the
                // default HydroSim replaces whatever the XML set.
                if (simProgram != ControlParameter.ESimulationsprogramm.Undefined && isSimulation)
                {
                    _controlparameter.Simulationsprogramm = simProgram;
                }
                _controlparameter.ReCheckElemente();
                _controlparameter.FindModelFile();
                _controlparameter.FindSimbaFile();
                _controlparameter.IsSimulation = isSimulation;
                if (!string.IsNullOrEmpty(_controlparameter.Modelldatenbank)) {
                    // Extensions are compared case-insensitively; .idbm connects without a file
                    // check, while .kdtx is read only if the file exists.
                    if (_controlparameter.Modelldatenbank.ToLower().EndsWith(".idbm"))
                    {
                        _controlparameter.ConnectHE();
                    }
                    if (_controlparameter.Modelldatenbank.ToLower().EndsWith(".kdtx"))
                    {
                        if (File.Exists(_controlparameter.Modelldatenbank))
                        {
                            var model = new KosimModel();
                            var kread = new ReadKosimXml(model);

                            kread.Read(_controlparameter.Modelldatenbank);
                            _controlparameter.ConnectKosim(model);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_controlparameter.SimbaModelldaten)) {
                    if (File.Exists(_controlparameter.SimbaModelldaten)) {
                        var simba = new SimbaModel();
                        // The Simba model is connected only when reading it reports success.
                        if (simba.ReadModel(_controlparameter.SimbaModelldaten)) {
                            _controlparameter.ConnectSimba(simba);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Any exception ends the remaining steps and is kept as a message instead of
                // propagating.
                errMessage = e.Message;
            }
            // The read failures come from a static member of ReadXML rather than from this reader
            // instance.
            _validationResult = ReadXML.ValidationResults;
            if (!string.IsNullOrEmpty(errMessage))
            {
                // The exception becomes an Error-severity failure under the property name "XSD",
                // which makes IsValid false.
                _validationResult.Errors.Add(new ValidationFailure("XSD", errMessage) { Severity = FluentValidation.Severity.Error });
            }
            // IsValid is false for any failure, warnings included, so full validation runs only
            // after a read with no failures at all.
            if (_validationResult.IsValid)
            {
                ValidationResult resultAll = ValidateAll.Validate(_controlparameter);
                _validationResult = ValidateAll.Merge(_validationResult, resultAll);

            }

        }

        /// <summary>
        /// Prüft den (geänderten) Steuerparameter erneut vollständig; das Ergebnis ersetzt das des Einlesens.
        /// </summary>
        public void DoValidation()
        {
            _validationResult = ValidateAll.Validate(_controlparameter);
        }

        /// <summary>
        /// Only Error severity counts; unlike ValidationResult this does not trigger the lazy open,
        /// so it is false before any file is loaded.
        /// </summary>
        public bool HasErrors {
            get {
                if (_validationResult == null) return false;
                foreach (ValidationFailure validationFailure in _validationResult.Errors)
                {
                    if (validationFailure.Severity == FluentValidation.Severity.Error)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns one line per Error-severity message, or an empty string when there are none or
        /// nothing has been loaded.
        /// </summary>
        public string GetErrorString() {
            StringBuilder sb = new StringBuilder();
            if (_validationResult != null)
            {
                foreach (ValidationFailure validationFailure in _validationResult.Errors)
                {
                    if (validationFailure.Severity == FluentValidation.Severity.Error)
                    {
                        sb.AppendLine(validationFailure.ErrorMessage);
                    }
                }
            }
            return sb.ToString();
        }


    }
}

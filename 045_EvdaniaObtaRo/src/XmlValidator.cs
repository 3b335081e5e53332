using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using Evdania.Viewer;
using System.Windows.Forms;
using Evdania.ObtaRo.Properties;

namespace Evdania.ObtaRo
{
    /// <summary>
    /// Class that validates a given XML file against a given XSD schema file.
    /// Errors and warnings encountered during the validation process are recorded in a certain structure.
    /// Dialogs are availavble for aquiring the schema and XML files to validate against and to show the reulst
    /// of the validation process.
    /// </summary>
    public class XmlValidator : ISimpleExtras
    {
        /// <summary>
        /// List of errors generated from the validation process.
        /// </summary>
        private List<XMLError> m_lstErrors;

        /// <summary>
        /// Filepath of the schema file to validate the XML file against.
        /// </summary>
        private string m_strSchema;

        /// <summary>
        /// Filepath of the XML file to validate against the given schema.
        /// </summary>
        private string m_strDatei;

        /// <summary>
        /// XmlReader used for reading in the XML file and doind the actual validation against the
        /// given schema.
        /// </summary>
        private System.Xml.XmlReader m_reader;

        /// <summary>
        /// Stack that keeps track of the different levels of the XML file.
        /// </summary>
        private Stack<string> m_PathStack;


        #region ISimpleExtras Members

        /// <summary>
        /// Interface method of the ISimpleExtras interface. Internal (explicit) implementation.
        /// </summary>
        /// <see cref="Evdania.Viewer.ISimpleExtras"/>
        void ISimpleExtras.DoWork()
        {
            // Runs the variant without an owner form.
            ShowGUI();
        }

        #endregion

        /// <summary>
        /// Gets or sets the XML file to validate.
        /// </summary>
        public String Datei
        {
            get { return m_strDatei; }
            set { m_strDatei = value; }
        }

        /// <summary>
        /// Gets or sets the schema to validate against.
        /// </summary>
        public String Schema
        {
            get { return m_strSchema; }
            set { m_strSchema = value; }
        }

        /// <summary>
        /// Returns the amount of errors occured in the validation failed.
        /// </summary>
        public long ErrorCount
        {
            // Counts warnings as well, because every validation event lands in the same list.
            get { return m_lstErrors.Count; }
        }

        /// <summary>
        /// Gets the list of errors from the validation process.
        /// </summary>
        public List<XMLError> XmlErrors
        {
            get { return m_lstErrors; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public XmlValidator()
        {
            // Both paths stay null here. Schema and Datei must be set before Validate, which calls
            // Trim on them.
            Init();
        }

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        /// <param name="strSchema">Filepath of the schema file.</param>
        /// <param name="strDatei">Filepath of the XML file to validate.</param>
        public XmlValidator(String strSchema, String strDatei)
        {
            m_strSchema = strSchema;
            m_strDatei = strDatei;
            // Runs before Init, so a missing file throws FileNotFoundException and no object is
            // created.
            TestFiles();
            Init();
        }

        /// <summary>
        /// Initialization of internal variables.
        /// </summary>
        private void Init()
        {
            m_lstErrors = new List<XMLError>();
            m_PathStack = new Stack<string>();
        }

        /// <summary>
        /// Tests the files for their existence.
        /// </summary>
        private void TestFiles()
        {
            if (File.Exists(m_strSchema) == false)
                throw new FileNotFoundException();

            if (File.Exists(m_strDatei) == false)
                throw new FileNotFoundException();
        }

        /// <summary>
        /// Validates the given XML file against the given schema file.
        /// </summary>
        /// <returns>True in case of successful parsing against the schema, false if errors were occurred.</returns>
        public bool Validate()
        {
            // Empty or whitespace-only paths raise a plain Exception before any existence check.
            if ((m_strDatei.Trim().Length == 0) || (m_strSchema.Trim().Length == 0))
                throw new Exception(Resource.DateiNichtGesetzt);

            // Checked again because the paths can change through the properties or the GUI after
            // construction.
            TestFiles();

            // Cleared on every run so a reused validator reports only the latest file. The list
            // object stays the same, so a form holding it sees the new content.
            m_lstErrors.Clear();
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.ValidationType = ValidationType.Schema;
            // ProcessInlineSchema also applies schemas embedded in the document.
            // ProcessIdentityConstraints enforces key, unique and keyref. ReportValidationWarnings
            // sends warnings to the handler, which makes Validate return false even when only
            // warnings occur.
            readerSettings.ValidationFlags |= XmlSchemaValidationFlags.ProcessInlineSchema;
            readerSettings.ValidationFlags |= XmlSchemaValidationFlags.ProcessIdentityConstraints;
            readerSettings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            // With a handler attached, validation problems are reported to it instead of thrown,
            // so reading continues past them. A document that is not well-formed still throws from
            // Read.
            readerSettings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(ValidationEventHandler);
            // Passing null takes the target namespace from the schema itself.
            readerSettings.Schemas.Add(null, m_strSchema);

            m_reader = XmlReader.Create(m_strDatei, readerSettings);
            try
            {
            // Reading the whole document drives the validation. Events fire during Read, so the
            // stack describes the node being read at that moment.
            while (m_reader.Read())
            {
                if (m_reader.NodeType != XmlNodeType.Whitespace)
                {
                    // Self-closing elements produce no EndElement, so they are not pushed, since
                    // nothing would pop them. An error on one reports its parent's path: for
                    // <a><b/></a> an error on b shows "/a/".
                    if (m_reader.IsEmptyElement) { }
                    else
                    {
                        UpdateStack(m_reader.NodeType, m_reader.Name);
                    }
                }
            }

            }
            finally
            {
            m_reader.Close();
            m_reader = null;
            }

            // True only when no errors and no warnings were recorded.
            return (m_lstErrors.Count == 0);
        }

        /// <summary>
        /// Manages the node path stack.
        /// </summary>
        /// <param name="xnt">The node type of the current node.</param>
        /// <param name="strName">The name of the current node.</param>
        private void UpdateStack(XmlNodeType xnt, String strName)
        {
            try
            {
                if (xnt == XmlNodeType.Element)
                {
                    // Name includes any namespace prefix as written in the document.
                    m_PathStack.Push(strName);
                }
                else if (xnt == XmlNodeType.EndElement)
                {
                    // Pop on an empty stack throws InvalidOperationException, which the catch
                    // absorbs.
                    m_PathStack.Pop();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Retrieves the full path of the error from the node path stack.
        /// </summary>
        /// <returns>Concatenation of the node names in the node path.</returns>
        private String GetPathFromStack()
        {
            StringBuilder sbPath = new StringBuilder();
            sbPath.Append("/");
            // The stack array lists the top first, so it is walked backwards to build the path
            // root first. Pushing "a", "b", "c" gives "/a/b/c/". An empty stack gives "/".
            string[] strTemp = m_PathStack.ToArray();
            for (int i = strTemp.Length - 1; i > -1; i--)
            {
                sbPath.Append(strTemp[i] + "/");
            }

            return sbPath.ToString();
        }

        /// <summary>
        /// Shows the dialog for aquiring the spots of the schema file and the XML file to validate.
        /// </summary>
        public void ShowGUI()
        {
            using (var dialog = new FormXmlValidator())
            {
                // Only the schema is preset; the XML path always starts empty.
                dialog.SchemaDatei = m_strSchema;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    m_strSchema = dialog.SchemaDatei;
                    m_strDatei = dialog.XmlDatei;

                    // Exceptions from Validate, such as a missing file or malformed XML, leave
                    // ShowGUI uncaught.
                    if (Validate())
                    {
                        MessageBox.Show(Resource.KeineFehlerGefunden);
                    }
                    else
                    {
                        ShowErrorDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Shows the dialog for aquiring the spots of the schema file and the XML file to validate.
        /// </summary>
        public void ShowGUI(Form Parent)
        {
            using (var dialog = new FormXmlValidator())
            {
                dialog.SchemaDatei = m_strSchema;

                // Parent owns both the input and error dialogs, so each can take its icon.
                if (dialog.ShowDialog(Parent) == DialogResult.OK)
                {
                    m_strSchema = dialog.SchemaDatei;
                    m_strDatei = dialog.XmlDatei;

                    if (Validate())
                    {
                        MessageBox.Show(Resource.KeineFehlerGefunden);
                    }
                    else
                    {
                        ShowErrorDialog(Parent);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the dialog for illustrating the found validation errors and warnings.
        /// </summary>
        public void ShowErrorDialog(Form Parent)
        {
            using (var dialog = new FrmValidationErrors(m_lstErrors))
            {
                dialog.ShowDialog(Parent);
            }
        }

        /// <summary>
        /// Shows the dialog for illustrating the found validation errors and warnings.
        /// </summary>
        public void ShowErrorDialog()
        {
            using (var dialog = new FrmValidationErrors(m_lstErrors))
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Event handler for storing the found errors and warnings to the list of errors.
        /// </summary>
        /// <param name="sender">Object Stemmed from.</param>
        /// <param name="args">Additional arguments containing the error.</param>
        private void ValidationEventHandler(object sender, ValidationEventArgs args)
        {
            // Line, message, severity and the current element path are all captured when the event
            // fires.
            m_lstErrors.Add(new XMLError(args.Exception.LineNumber, args.Message, args.Severity, GetPathFromStack()));
        }
    }
}

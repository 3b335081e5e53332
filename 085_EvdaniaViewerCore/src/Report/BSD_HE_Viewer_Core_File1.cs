using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Report {
    [Serializable()]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true)]
    public class TypZeileInhalt {
        
        private List<SingleSqlExpression> sQLField;
        
        private string abfrageAlternativField;
        
        private int anzahlWerteField;
        
        private TypAuszeichnung auszeichnungField;
        
        private bool auszeichnungFieldSpecified;
        
        private string breiteField;
        
        private int nachkommastellenField;
        
        private string enumField;
        
        private string unitField;
        
        private string unitReferenceField;
        
        private bool isDateTimeField;
        
        private string textPraefixField;
        
        private double vergleichstoleranzField;
        
        private string verglToleranzParamGruppeField;
        
        public TypZeileInhalt() {
            this.sQLField = new List<SingleSqlExpression>();
            this.anzahlWerteField = 1;
            this.nachkommastellenField = 3;
            this.isDateTimeField = false;
            this.vergleichstoleranzField = 0;
        }
        
        [XmlElement("SQL")]
        public List<SingleSqlExpression> SQL {
            get {
                return this.sQLField;
            }
            set {
                this.sQLField = value;
            }
        }
        
        [XmlAttribute()]
        public string AbfrageAlternativ {
            get {
                return this.abfrageAlternativField;
            }
            set {
                this.abfrageAlternativField = value;
            }
        }
        
        [XmlAttribute()]
        [DefaultValue(1)]
        public int AnzahlWerte {
            get {
                return this.anzahlWerteField;
            }
            set {
                this.anzahlWerteField = value;
            }
        }
        
        [XmlAttribute()]
        public TypAuszeichnung Auszeichnung {
            get {
                return this.auszeichnungField;
            }
            set {
                this.auszeichnungField = value;
            }
        }
        
        [XmlIgnore()]
        public bool AuszeichnungSpecified {
            get {
                return this.auszeichnungFieldSpecified;
            }
            set {
                this.auszeichnungFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public string Breite {
            get {
                return this.breiteField;
            }
            set {
                this.breiteField = value;
            }
        }
        
        [XmlAttribute()]
        [DefaultValue(3)]
        public int Nachkommastellen {
            get {
                return this.nachkommastellenField;
            }
            set {
                this.nachkommastellenField = value;
            }
        }
        
        [XmlAttribute(DataType="NMTOKEN")]
        public string Enum {
            get {
                return this.enumField;
            }
            set {
                this.enumField = value;
            }
        }
        
        [XmlAttribute()]
        public string Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
        
        [XmlAttribute()]
        public string UnitReference {
            get {
                return this.unitReferenceField;
            }
            set {
                this.unitReferenceField = value;
            }
        }
        
        [XmlAttribute()]
        [DefaultValue(false)]
        public bool IsDateTime {
            get {
                return this.isDateTimeField;
            }
            set {
                this.isDateTimeField = value;
            }
        }
        
        [XmlAttribute()]
        public string TextPraefix {
            get {
                return this.textPraefixField;
            }
            set {
                this.textPraefixField = value;
            }
        }
        
        [XmlAttribute()]
        [DefaultValue(0D)]
        public double Vergleichstoleranz {
            get {
                return this.vergleichstoleranzField;
            }
            set {
                this.vergleichstoleranzField = value;
            }
        }
        
        [XmlAttribute()]
        public string VerglToleranzParamGruppe {
            get {
                return this.verglToleranzParamGruppeField;
            }
            set {
                this.verglToleranzParamGruppeField = value;
            }
        }
        
        private static XmlSerializer serializer;
        
        private static XmlSerializer SerializerXml {
            get {
                if ((TypZeileInhalt.serializer == null)) {
                    TypZeileInhalt.serializer = new XmlSerializerFactory().CreateSerializer(typeof(TypZeileInhalt));
                }
                return TypZeileInhalt.serializer;
            }
        }
        
        [XmlIgnore()]
        public bool SQLSpecified {
            get {
                return !object.Equals(this.sQLField, null);
            }
        }
        
        [XmlIgnore()]
        public bool AbfrageAlternativSpecified {
            get {
                return !object.Equals(this.abfrageAlternativField, null);
            }
        }
        
        [XmlIgnore()]
        public bool AnzahlWerteSpecified {
            get {
                return !object.Equals(this.anzahlWerteField, null);
            }
        }
        
        [XmlIgnore()]
        public bool BreiteSpecified {
            get {
                return !object.Equals(this.breiteField, null);
            }
        }
        
        [XmlIgnore()]
        public bool NachkommastellenSpecified {
            get {
                return !object.Equals(this.nachkommastellenField, null);
            }
        }
        
        [XmlIgnore()]
        public bool EnumSpecified {
            get {
                return !object.Equals(this.enumField, null);
            }
        }
        
        [XmlIgnore()]
        public bool UnitSpecified {
            get {
                return !object.Equals(this.unitField, null);
            }
        }
        
        [XmlIgnore()]
        public bool UnitReferenceSpecified {
            get {
                return !object.Equals(this.unitReferenceField, null);
            }
        }
        
        [XmlIgnore()]
        public bool IsDateTimeSpecified {
            get {
                return !object.Equals(this.isDateTimeField, null);
            }
        }
        
        [XmlIgnore()]
        public bool TextPraefixSpecified {
            get {
                return !object.Equals(this.textPraefixField, null);
            }
        }
        
        [XmlIgnore()]
        public bool VergleichstoleranzSpecified {
            get {
                return !object.Equals(this.vergleichstoleranzField, null);
            }
        }
        
        [XmlIgnore()]
        public bool VerglToleranzParamGruppeSpecified {
            get {
                return !object.Equals(this.verglToleranzParamGruppeField, null);
            }
        }
        
        public virtual string Serialize() {
            StreamReader streamReader = null;
            MemoryStream memoryStream = null;
            try {
                memoryStream = new MemoryStream();
                XmlWriterSettings settings = new XmlWriterSettings();
                XmlWriter xmlWriter = XmlWriter.Create(memoryStream, settings);
                TypZeileInhalt.SerializerXml.Serialize(xmlWriter, this);
                memoryStream.Seek(0, SeekOrigin.Begin);
                streamReader = new StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally {
                if ((streamReader != null)) {
                    streamReader.Dispose();
                }
                if ((memoryStream != null)) {
                    memoryStream.Dispose();
                }
            }
        }
        
        public static bool Deserialize(string input, out TypZeileInhalt obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = TypZeileInhalt.Deserialize(input);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool Deserialize(string input, out TypZeileInhalt obj) {
            System.Exception exception = null;
            return TypZeileInhalt.Deserialize(input, out obj, out exception);
        }
        
        public static TypZeileInhalt Deserialize(string input) {
            StringReader stringReader = null;
            try {
                stringReader = new StringReader(input);
                return ((TypZeileInhalt)(TypZeileInhalt.SerializerXml.Deserialize(XmlReader.Create(stringReader))));
            }
            finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }
        
        public static TypZeileInhalt Deserialize(Stream s) {
            return ((TypZeileInhalt)(TypZeileInhalt.SerializerXml.Deserialize(s)));
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                this.SaveToFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
            StreamWriter streamWriter = null;
            try {
                string xmlString = this.Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally {
                if ((streamWriter != null)) {
                    streamWriter.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out TypZeileInhalt obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = TypZeileInhalt.LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out TypZeileInhalt obj) {
            System.Exception exception = null;
            return TypZeileInhalt.LoadFromFile(fileName, out obj, out exception);
        }
        
        public static TypZeileInhalt LoadFromFile(string fileName) {
            FileStream file = null;
            StreamReader sr = null;
            try {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return TypZeileInhalt.Deserialize(xmlString);
            }
            finally {
                if ((file != null)) {
                    file.Dispose();
                }
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Bestimmt die Vergleichstoleranz. Dabei hat die direkt hinterlegte Toleranz immer Vorrang.
        /// </summary>
        /// <param name="list">tribut Liste mit Toleranzen der Parametergruppen.</param>
        /// <returns>Vergleichstoleranz gemäß Prioritätenliste.</returns>
        public double GetToleranz(List<TypParametergruppeToleranzWertepaar> list) {
            double tol = 0.0;
            if (this.Vergleichstoleranz > 0) {
                // Vergleichstoleranz hat Vorrang
                tol = this.Vergleichstoleranz;
            } else if (this.VerglToleranzParamGruppe != null && this.VerglToleranzParamGruppe.Length > 0) {
                foreach (TypParametergruppeToleranzWertepaar item in list) {
                    if (this.VerglToleranzParamGruppe.Equals(item.Name)) {
                        tol = item.Vergleichstoleranz;
                        break;
                    }
                }
            }
            return tol;
        }
    }
    
    [Serializable()]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class SingleSqlExpression {
        
        private SqlDialect dialectField;
        
        private string valueField;

        public SingleSqlExpression() {
            this.dialectField = SqlDialect.unspecified;
        }

        [XmlAttribute()]
        [DefaultValue(SqlDialect.unspecified)]
        public SqlDialect Dialect {
            get {
                return this.dialectField;
            }
            set {
                this.dialectField = value;
            }
        }

        [XmlText()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        private static XmlSerializer serializer;
        
        private static XmlSerializer SerializerXml {
            get {
                if ((SingleSqlExpression.serializer == null)) {
                    SingleSqlExpression.serializer = new XmlSerializerFactory().CreateSerializer(typeof(SingleSqlExpression));
                }
                return SingleSqlExpression.serializer;
            }
        }
        
        [XmlIgnore()]
        public bool DialectSpecified {
            get {
                return !object.Equals(this.dialectField, null);
            }
        }
        
        [XmlIgnore()]
        public bool ValueSpecified {
            get {
                return !object.Equals(this.valueField, null);
            }
        }
        
        public virtual string Serialize() {
            StreamReader streamReader = null;
            MemoryStream memoryStream = null;
            try {
                memoryStream = new MemoryStream();
                XmlWriterSettings settings = new XmlWriterSettings();
                XmlWriter xmlWriter = XmlWriter.Create(memoryStream, settings);
                SingleSqlExpression.SerializerXml.Serialize(xmlWriter, this);
                memoryStream.Seek(0, SeekOrigin.Begin);
                streamReader = new StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally {
                if ((streamReader != null)) {
                    streamReader.Dispose();
                }
                if ((memoryStream != null)) {
                    memoryStream.Dispose();
                }
            }
        }
        
        public static bool Deserialize(string input, out SingleSqlExpression obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = SingleSqlExpression.Deserialize(input);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool Deserialize(string input, out SingleSqlExpression obj) {
            System.Exception exception = null;
            return SingleSqlExpression.Deserialize(input, out obj, out exception);
        }
        
        public static SingleSqlExpression Deserialize(string input) {
            StringReader stringReader = null;
            try {
                stringReader = new StringReader(input);
                return ((SingleSqlExpression)(SingleSqlExpression.SerializerXml.Deserialize(XmlReader.Create(stringReader))));
            }
            finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }
        
        public static SingleSqlExpression Deserialize(Stream s) {
            return ((SingleSqlExpression)(SingleSqlExpression.SerializerXml.Deserialize(s)));
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                this.SaveToFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
            StreamWriter streamWriter = null;
            try {
                string xmlString = this.Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally {
                if ((streamWriter != null)) {
                    streamWriter.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out SingleSqlExpression obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = SingleSqlExpression.LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out SingleSqlExpression obj) {
            System.Exception exception = null;
            return SingleSqlExpression.LoadFromFile(fileName, out obj, out exception);
        }
        
        public static SingleSqlExpression LoadFromFile(string fileName) {
            FileStream file = null;
            StreamReader sr = null;
            try {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return SingleSqlExpression.Deserialize(xmlString);
            }
            finally {
                if ((file != null)) {
                    file.Dispose();
                }
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }
    }
    
    [Serializable()]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class TypSpalte {
        
        private string sQLUnitField;
        
        private string sQLDisplayNameField;
        
        private string nameField;
        
        private string displayNameField;
        
        private decimal breiteField;
        
        private bool breiteFieldSpecified;
        
        private string enumField;
        
        private TypAggregat aggregatField;
        
        private string unitField;
        
        private string unitReferenceField;
        
        private int nachkommastellenField;
        
        private double faktorField;
        
        private double vergleichstoleranzField;
        
        private string verglToleranzParamGruppeField;
        
        private string invisibleKlasseField;
        
        private bool visibleField;

        private bool isDateTimeField;

        private bool hideEmptyField;

        public TypSpalte() {
            this.aggregatField = TypAggregat.Ohne;
            this.nachkommastellenField = 3;
            this.faktorField = 1D;
            this.vergleichstoleranzField = 0;
            this.visibleField = true;
            this.isDateTimeField = false;
            this.hideEmptyField = false;
        }
        
        public string SQLUnit {
            get {
                return this.sQLUnitField;
            }
            set {
                this.sQLUnitField = value;
            }
        }
        
        public string SQLDisplayName {
            get {
                return this.sQLDisplayNameField;
            }
            set {
                this.sQLDisplayNameField = value;
            }
        }
        
        [XmlAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [XmlAttribute()]
        public string DisplayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }
        
        [XmlAttribute()]
        public decimal Breite {
            get {
                return this.breiteField;
            }
            set {
                this.breiteField = value;
            }
        }
        
        [XmlIgnore()]
        public bool BreiteSpecified {
            get {
                return this.breiteFieldSpecified;
            }
            set {
                this.breiteFieldSpecified = value;
            }
        }
        
        [XmlAttribute(DataType="NMTOKEN")]
        public string Enum {
            get {
                return this.enumField;
            }
            set {
                this.enumField = value;
            }
        }
        
        [XmlAttribute()]
        [DefaultValue(TypAggregat.Ohne)]
        public TypAggregat Aggregat {
            get {
                return this.aggregatField;
            }
            set {
                this.aggregatField = value;
            }
        }
        
        [XmlAttribute()]
        public string Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
        
        [XmlAttribute()]
        public string UnitReference {
            get {
                return this.unitReferenceField;
            }
            set {
                this.unitReferenceField = value;
            }
        }
        
        [XmlAttribute()]
        [DefaultValue(3)]
        public int Nachkommastellen {
            get {
                return this.nachkommastellenField;
            }
            set {
                this.nachkommastellenField = value;
            }
        }
        
        [XmlAttribute()]
        [DefaultValue(1D)]
        public double Faktor {
            get {
                return this.faktorField;
            }
            set {
                this.faktorField = value;
            }
        }
        
        [XmlAttribute()]
        [DefaultValue(0D)]
        public double Vergleichstoleranz {
            get {
                return this.vergleichstoleranzField;
            }
            set {
                this.vergleichstoleranzField = value;
            }
        }
        
        [XmlAttribute()]
        public string VerglToleranzParamGruppe {
            get {
                return this.verglToleranzParamGruppeField;
            }
            set {
                this.verglToleranzParamGruppeField = value;
            }
        }
        
        [XmlAttribute()]
        public string InvisibleKlasse {
            get {
                return this.invisibleKlasseField;
            }
            set {
                this.invisibleKlasseField = value;
            }
        }
        
        [XmlAttribute()]
        [DefaultValue(true)]
        public bool Visible {
            get {
                return this.visibleField;
            }
            set {
                this.visibleField = value;
            }
        }
        
        [XmlAttribute()]
        [DefaultValue(false)]
        public bool IsDateTime {
            get {
                return this.isDateTimeField;
            }
            set {
                this.isDateTimeField = value;
            }
        }
        
        [XmlAttribute()]
        [DefaultValue(false)]
        public bool HideEmpty {
            get {
                return this.hideEmptyField;
            }
            set {
                this.hideEmptyField = value;
            }
        }
        
        private static XmlSerializer serializer;
        
        private static XmlSerializer SerializerXml {
            get {
                if ((TypSpalte.serializer == null)) {
                    TypSpalte.serializer = new XmlSerializerFactory().CreateSerializer(typeof(TypSpalte));
                }
                return TypSpalte.serializer;
            }
        }
        
        [XmlIgnore()]
        public bool SQLUnitSpecified {
            get {
                return !object.Equals(this.sQLUnitField, null);
            }
        }
        
        [XmlIgnore()]
        public bool SQLDisplayNameSpecified {
            get {
                return !object.Equals(this.sQLDisplayNameField, null);
            }
        }
        
        [XmlIgnore()]
        public bool NameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }
        
        [XmlIgnore()]
        public bool DisplayNameSpecified {
            get {
                return !object.Equals(this.displayNameField, null);
            }
        }
        
        [XmlIgnore()]
        public bool EnumSpecified {
            get {
                return !object.Equals(this.enumField, null);
            }
        }
        
        [XmlIgnore()]
        public bool AggregatSpecified {
            get {
                return !object.Equals(this.aggregatField, null);
            }
        }
        
        [XmlIgnore()]
        public bool UnitSpecified {
            get {
                return !object.Equals(this.unitField, null);
            }
        }
        
        [XmlIgnore()]
        public bool UnitReferenceSpecified {
            get {
                return !object.Equals(this.unitReferenceField, null);
            }
        }
        
        [XmlIgnore()]
        public bool NachkommastellenSpecified {
            get {
                return !object.Equals(this.nachkommastellenField, null);
            }
        }
        
        [XmlIgnore()]
        public bool FaktorSpecified {
            get {
                return !object.Equals(this.faktorField, null);
            }
        }
        
        [XmlIgnore()]
        public bool VergleichstoleranzSpecified {
            get {
                return !object.Equals(this.vergleichstoleranzField, null);
            }
        }
        
        [XmlIgnore()]
        public bool VerglToleranzParamGruppeSpecified {
            get {
                return !object.Equals(this.verglToleranzParamGruppeField, null);
            }
        }
        
        [XmlIgnore()]
        public bool InvisibleKlasseSpecified {
            get {
                return !object.Equals(this.invisibleKlasseField, null);
            }
        }
        
        [XmlIgnore()]
        public bool VisibleSpecified {
            get {
                return !object.Equals(this.visibleField, null);
            }
        }

        [XmlIgnore()]
        public bool IsDateTimeSpecified {
            get {
                return !object.Equals(this.isDateTimeField, null);
            }
        }

        [XmlIgnore()]
        public bool HideEmptySpecified {
            get {
                return !object.Equals(this.hideEmptyField, null);
            }
        }

        public virtual string Serialize() {
            StreamReader streamReader = null;
            MemoryStream memoryStream = null;
            try {
                memoryStream = new MemoryStream();
                XmlWriterSettings settings = new XmlWriterSettings();
                XmlWriter xmlWriter = XmlWriter.Create(memoryStream, settings);
                TypSpalte.SerializerXml.Serialize(xmlWriter, this);
                memoryStream.Seek(0, SeekOrigin.Begin);
                streamReader = new StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally {
                if ((streamReader != null)) {
                    streamReader.Dispose();
                }
                if ((memoryStream != null)) {
                    memoryStream.Dispose();
                }
            }
        }
        
        public static bool Deserialize(string input, out TypSpalte obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = TypSpalte.Deserialize(input);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool Deserialize(string input, out TypSpalte obj) {
            System.Exception exception = null;
            return TypSpalte.Deserialize(input, out obj, out exception);
        }
        
        public static TypSpalte Deserialize(string input) {
            StringReader stringReader = null;
            try {
                stringReader = new StringReader(input);
                return ((TypSpalte)(TypSpalte.SerializerXml.Deserialize(XmlReader.Create(stringReader))));
            }
            finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }
        
        public static TypSpalte Deserialize(Stream s) {
            return ((TypSpalte)(TypSpalte.SerializerXml.Deserialize(s)));
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                this.SaveToFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
            StreamWriter streamWriter = null;
            try {
                string xmlString = this.Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally {
                if ((streamWriter != null)) {
                    streamWriter.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out TypSpalte obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = TypSpalte.LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out TypSpalte obj) {
            System.Exception exception = null;
            return TypSpalte.LoadFromFile(fileName, out obj, out exception);
        }
        
        public static TypSpalte LoadFromFile(string fileName) {
            FileStream file = null;
            StreamReader sr = null;
            try {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return TypSpalte.Deserialize(xmlString);
            }
            finally {
                if ((file != null)) {
                    file.Dispose();
                }
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Bestimmt die Vergleichstoleranz. Dabei hat die direkt hinterlegte Toleranz immer Vorrang.
        /// </summary>
        /// <param name="list">tribut Liste mit Toleranzen der Parametergruppen.</param>
        /// <returns>Vergleichstoleranz gemäß Prioritätenliste.</returns>
        public double GetToleranz(List<TypParametergruppeToleranzWertepaar> list) {
            double tol = 0.0;
            if (this.Vergleichstoleranz > 0) {
                // Vergleichstoleranz hat Vorrang
                tol = this.Vergleichstoleranz;
            } else if (this.VerglToleranzParamGruppe != null && this.VerglToleranzParamGruppe.Length > 0) {
                foreach (TypParametergruppeToleranzWertepaar item in list) {
                    if (this.VerglToleranzParamGruppe.Equals(item.Name)) {
                        tol = item.Vergleichstoleranz;
                        break;
                    }
                }
            }
            return tol;
        }
    }
    
    [Serializable()]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class TypUnitReferenz {
        
        private string nameField;
        
        private string displayTextField;
        
        private string nachkommastellenField;
        
        private double faktorField;
        
        private string sQLField;

        public TypUnitReferenz() {
            this.faktorField = 1D;
        }

        [XmlAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [XmlAttribute()]
        public string DisplayText {
            get {
                return this.displayTextField;
            }
            set {
                this.displayTextField = value;
            }
        }
        
        [XmlAttribute(DataType="positiveInteger")]
        public string Nachkommastellen {
            get {
                return this.nachkommastellenField;
            }
            set {
                this.nachkommastellenField = value;
            }
        }
        
        [XmlAttribute()]
        [DefaultValue(1D)]
        public double Faktor {
            get {
                return this.faktorField;
            }
            set {
                this.faktorField = value;
            }
        }
        
        [XmlAttribute()]
        public string SQL {
            get {
                return this.sQLField;
            }
            set {
                this.sQLField = value;
            }
        }
        
        private static XmlSerializer serializer;
        
        private static XmlSerializer SerializerXml {
            get {
                if ((TypUnitReferenz.serializer == null)) {
                    TypUnitReferenz.serializer = new XmlSerializerFactory().CreateSerializer(typeof(TypUnitReferenz));
                }
                return TypUnitReferenz.serializer;
            }
        }
        
        [XmlIgnore()]
        public bool NameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }
        
        [XmlIgnore()]
        public bool DisplayTextSpecified {
            get {
                return !object.Equals(this.displayTextField, null);
            }
        }
        
        [XmlIgnore()]
        public bool NachkommastellenSpecified {
            get {
                return !object.Equals(this.nachkommastellenField, null);
            }
        }
        
        [XmlIgnore()]
        public bool FaktorSpecified {
            get {
                return !object.Equals(this.faktorField, null);
            }
        }
        
        [XmlIgnore()]
        public bool SQLSpecified {
            get {
                return !object.Equals(this.sQLField, null);
            }
        }
        
        public virtual string Serialize() {
            StreamReader streamReader = null;
            MemoryStream memoryStream = null;
            try {
                memoryStream = new MemoryStream();
                XmlWriterSettings settings = new XmlWriterSettings();
                XmlWriter xmlWriter = XmlWriter.Create(memoryStream, settings);
                TypUnitReferenz.SerializerXml.Serialize(xmlWriter, this);
                memoryStream.Seek(0, SeekOrigin.Begin);
                streamReader = new StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally {
                if ((streamReader != null)) {
                    streamReader.Dispose();
                }
                if ((memoryStream != null)) {
                    memoryStream.Dispose();
                }
            }
        }
        
        public static bool Deserialize(string input, out TypUnitReferenz obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = TypUnitReferenz.Deserialize(input);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool Deserialize(string input, out TypUnitReferenz obj) {
            System.Exception exception = null;
            return TypUnitReferenz.Deserialize(input, out obj, out exception);
        }
        
        public static TypUnitReferenz Deserialize(string input) {
            StringReader stringReader = null;
            try {
                stringReader = new StringReader(input);
                return ((TypUnitReferenz)(TypUnitReferenz.SerializerXml.Deserialize(XmlReader.Create(stringReader))));
            }
            finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }
        
        public static TypUnitReferenz Deserialize(Stream s) {
            return ((TypUnitReferenz)(TypUnitReferenz.SerializerXml.Deserialize(s)));
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                this.SaveToFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
            StreamWriter streamWriter = null;
            try {
                string xmlString = this.Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally {
                if ((streamWriter != null)) {
                    streamWriter.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out TypUnitReferenz obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = TypUnitReferenz.LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out TypUnitReferenz obj) {
            System.Exception exception = null;
            return TypUnitReferenz.LoadFromFile(fileName, out obj, out exception);
        }
        
        public static TypUnitReferenz LoadFromFile(string fileName) {
            FileStream file = null;
            StreamReader sr = null;
            try {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return TypUnitReferenz.Deserialize(xmlString);
            }
            finally {
                if ((file != null)) {
                    file.Dispose();
                }
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }
    }
}

namespace C1.FenleVel.Localization
{
  using System;
  using System.Reflection;
  using System.ComponentModel;
  using System.Resources;
  using System.Globalization;
  using System.Runtime.CompilerServices;
  using C1.Win.Localization;

  /// <summary>
  /// A strongly-typed resource class, for looking up localized strings, etc.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static class Strings
  {
    /// <summary>
    /// The table the string manager reads from. It starts as null and stays null until something
    /// assigns ResourceManager.
    /// </summary>
    private static System.Resources.ResourceManager s_ResourceManager;
    /// <summary>
    /// Provides access to the strings in the loaded string table.
    /// </summary>
    public static System.Resources.ResourceManager ResourceManager
    {
      get { return s_ResourceManager; }
      // There is no locking around this field, so assign it before any string is read. A reader on
      // another thread may see either the old manager or the new one.
      set { s_ResourceManager = value; }
    }

    /// <summary>
    /// Gets UI Culture which resulted in a string loaded.
    /// </summary>
    public static CultureInfo UICulture
    {
      get
      {
        // This is read again on every call, so it reflects the calling thread's current UI culture
        // at the moment of the read. Strings fetched earlier may have been resolved under a
        // different culture.
        return System.Globalization.CultureInfo.CurrentUICulture;
      }
    }

    #region Plain strings

    /// <summary>
    /// Warning.
    /// </summary>
    [EndUserLocalizeOptions()]
    public static string Warning
    {
      get
      {
        // The lookup key comes from MethodBase.GetCurrentMethod(), which here is this property's
        // getter together with the nested classes that declare it. Renaming the property or moving
        // it to another nested class changes that key, so translations stored under the old key
        // stop matching. The English literal is the default text passed to the manager.
        return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Warning");
      }
    }

    /// <summary>
    /// (None).
    /// </summary>
    [EndUserLocalizeOptions()]
    public static string None
    {
      get
      {
        return StringsManager.GetString(MethodBase.GetCurrentMethod(), "None");
      }
    }

    /// <summary>
    /// Error.
    /// </summary>
    [EndUserLocalizeOptions()]
    public static string Error
    {
      get
      {
        return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Error");
      }
    }

    /// <summary>
    /// String [{0}] does not represent an instance of type [{1}].
    /// </summary>
    [EndUserLocalizeOptions()]
    public static string InvalidString
    {
      get
      {
        // The text holds two placeholders. Callers must pass at least two format arguments, and
        // every translation must keep both {0} and {1} or string.Format will throw or drop a
        // value. The same rule applies to every text in this table that has placeholders.
        return StringsManager.GetString(MethodBase.GetCurrentMethod(), "String [{0}] does not represent an instance of type [{1}].");
      }
    }

    /// <summary>
    /// [{0}] should be derived from [{1}].
    /// </summary>
    [EndUserLocalizeOptions()]
    public static string InvalidClass
    {
      get
      {
        return StringsManager.GetString(MethodBase.GetCurrentMethod(), "[{0}] should be derived from [{1}].");
      }
    }

    /// <summary>
    /// C1Document.
    /// </summary>
    [EndUserLocalizeOptions()]
    public static string DefaultPrintJobName
    {
      get
      {
        return StringsManager.GetString(MethodBase.GetCurrentMethod(), "C1Document");
      }
    }

    /// <summary>
    /// Cannot print documents of type {0}.
    /// </summary>
    [EndUserLocalizeOptions()]
    public static string PrintErrorUnsupportedDocumentTypeFmt
    {
      get
      {
        return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot print documents of type {0}.");
      }
    }

    /// <summary>
    /// Print document cannot be null.
    /// </summary>
    [EndUserLocalizeOptions()]
    public static string PrintErrorNullDocument
    {
      get
      {
        return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Print document cannot be null.");
      }
    }
  #endregion
    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.C1PrintDocument"/> assembly.
    /// </summary>
    public static class C1PrintDocument
    {
      #region Plain strings

      /// <summary>
      /// No printers were found that could be used for measuring visual elements. This can adversely affect the rendering quality. It is recommended that you install a suitable printer driver with 300 dpi or higher resolution
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string NoPrintersWarning
      {
        get
        {
          // The default text ends with a carriage return. Callers that join this text with more
          // text get that break as part of the string.
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "No printer was found that could be used for measuring visual elements. This can adversely affect the rendering quality. It is recommended that you install a suitable printer driver with 300 dpi or higher resolution\r");
        }
      }
      #endregion
    #region Plain strings

    public static string UnlicensedWarning
    {
      get
      {
        // This property has no XML summary and no EndUserLocalizeOptions attribute, unlike the
        // texts next to it. Its lookup key still follows the same rule: the getter name inside the
        // enclosing C1PrintDocument class.
        return StringsManager.GetString(MethodBase.GetCurrentMethod(), "(This will not show if a fully licensed version of VelteNor Printing is used)");
      }
    }


    #endregion
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        /// <summary>
        /// Tag [{0}] cannot be edited because its type is not supported.
        /// </summary>

        public static string TagCannotBeEdited
        {
          get
          {
            // This Errors class is nested in C1PrintDocument, and other Errors classes also appear
            // in this file. Their lookup keys differ only because the declaring class differs, so
            // properties with the same name in different classes stay separate entries.
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Tag [{0}] cannot be edited because its type is not supported.");
          }
        }


        /// <summary>
        /// File is not a valid C1D file.
        /// </summary>

        public static string InvalidC1DFormat
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "File is not a valid C1D file.");
          }
        }


        /// <summary>
        /// File is not a valid C1DX file.
        /// </summary>

        public static string InvalidC1DXFormat
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "File is not a valid C1DX file.");
          }
        }
        /// <summary>
        /// File is not a valid C1DB file.
        /// </summary>

        public static string InvalidC1DBFormat
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "File is not a valid C1DB file.");
          }
        }


        /// <summary>
        /// The <see cref="P:C1.FenleVel.C1PrintDocument.Cancel"/> property can be set to <see langword="true"/> only when the document is generating. To determine the current state, use <see cref="P:C1.FenleVel.C1PrintDocument.BusyState"/> property.
        /// </summary>

        public static string DocumentNotInGeneratingState
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The C1PrintDocument.Cancel property can be set to true only when the document is generating. To determine the current state, use BusyState property.");
          }
        }


        /// <summary>
        /// Font should not be <see langword="null"/> if <see cref="T:C1.FenleVel.UnitTypeEnum.Em"/>, <see cref="T:C1.FenleVel.UnitTypeEnum.Ex"/> or <see cref="T:C1.FenleVel.UnitTypeEnum.LineSpacing"/> is used as unit of measurement.
        /// </summary>

        public static string NoFont
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Font should not be null if Em, Ex or LineSpacing is used as unit of measurement.");
          }
        }


        /// <summary>
        /// Cannot select export provider for extension [{0}].
        /// </summary>

        public static string CantDetermineExportProvider
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot select export provider for extension [{0}].");
          }
        }


        /// <summary>
        /// Could not load document:\r{0}.
        /// </summary>

        public static string DeserializeError1
        {
          get
          {
            // A bare \r separates the lines here, not \r\n. The inserted message therefore begins
            // on a new line only where a lone carriage return is rendered as a line break.
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Could not load document:\r{0}");
          }
        }


        /// <summary>
        /// Could not load document:\r{0}\r(c1d version: {1}). A newer version of C1.PrintDocument assembly is required ({2} or later).
        /// </summary>

        public static string DeserializeError2
        {
          get
          {
            // The placeholders are {0} for the message, {1} for the file's version and {2} for the
            // lowest version that can read it. For example, "X", "2", "3" gives "...(c1d version:
            // 2)... (3 or later)".
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Could not load document:\r{0}\r(c1d version: {1}). A newer version of C1.PrintDocument assembly is required ({2} or later).");
          }
        }


        /// <summary>
        /// Invalid dpi - [{0}].
        /// </summary>

        public static string InvalidDpi
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid dpi - [{0}].");
          }
        }


        /// <summary>
        /// Unable to create the <see cref="T:System.Drawing.Graphics"/> for dpi [{0}].
        /// </summary>

        public static string CreationGraphicsNotFound
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Unable to create the Graphics for dpi [{0}].");
          }
        }


        /// <summary>
        /// Document has no pages.
        /// </summary>

        public static string DocumentHasNoPages
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Document has no pages.");
          }
        }


        /// <summary>
        /// <see cref="F:C1.FenleVel.UnitTypeEnum.Default"/> cannot be specified as <see cref="P:C1.FenleVel.C1PrintDocument.DefaultUnit"/> for <see cref="T:C1.C1PrintDocument.C1PrintDocument"/>.
        /// </summary>

        public static string DefaultCantBeDefaultUnit
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "UnitTypeEnum.Default cannot be specified as DefaultUnit for C1PrintDocument.");
          }
        }


        /// <summary>
        /// This action would produce a non-reflowable document; to enable such actions, set the <see cref="P:C1.FenleVel.C1PrintDocument.AllowNonReflowableDocs"/> property to true.
        /// </summary>

        public static string NonReflowableDocsNotAllowed
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "This action would produce a non-reflowable document; to enable such actions, set the AllowNonReflowableDocs property to true.");
          }
        }


        /// <summary>
        /// Error generating document:\r\nCode: [{0}]\r\nDescription: [{1}]\r\nObject: [{2}].
        /// </summary>
        public static string SetErrorException
        {
          get
          {
            // Placeholders {0}, {1} and {2} take the code, the description and the object, each on
            // its own \r\n line. For example, 5, "bad", "obj" gives three lines after the heading.
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Error generating document:\r\nCode: [{0}]\r\nDescription: [{1}]\r\nObject: [{2}]");
          }
        }

        /// <summary>
        /// ResolvedUnitType property cannot be changed while generating the document.
        /// </summary>
        public static string ResolvedUnitTypeCanNotBeChanged
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "ResolvedUnitType property cannot be changed while generating the document.");
          }
        }


        /// <summary>
        /// CreationDpi, CreationPrinterName, CreationDevice, CreationGraphics properties cannot be changed during generating of the document.
        /// </summary>

        public static string CreationPropertyCanNotBeChanged
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "CreationDpi, CreationPrinterName, CreationDevice, CreationGraphics properties cannot be changed during generating of the document.");
          }
        }


        /// <summary>
        /// Document generation has started already.
        /// </summary>

        public static string GenerationAlreadyStarted
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Document generation has started already.");
          }
        }


        /// <summary>
        /// Document generation has not been started. You should begin the document's generation using <see cref="M:C1.FenleVel.C1PrintDocument.StartDoc"/> method.
        /// </summary>

        public static string GenerationIsNotStarted
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Document generation has not been started. You should begin the document's generation using StartDoc() method.");
          }
        }


        /// <summary>
        /// PageLayout is not specified.
        /// </summary>

        public static string PageLayoutNotSpecified
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "PageLayout is not specified.");
          }
        }


        /// <summary>
        /// <see cref="P:C1.FenleVel.Layout.Stacking"/> rules is not inline flow.
        /// </summary>

        public static string NewInlineLineCanBeUsedOnlyInInlineFlow
        {
          get
          {
            // This property's name is reused in DocumentBody.Errors with different text and a
            // placeholder. Each is keyed by its own declaring class, so callers must use the class
            // whose text matches the arguments they pass.
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "NewInlineFlow can be used only when stacking rules is inline flow.");
          }
        }


        /// <summary>
        /// <see cref="M:C1.FenleVel.C1PrintDocument.RenderBlock(System.Collections.Generic.IEnumerable{C1.FenleVel.RenderObject},C1.FenleVel.RenderObject)"/> method can only be used when the document is generated using <see cref="M:C1.FenleVel.C1PrintDocument.StartDoc"/> / <see cref="M:C1.FenleVel.C1PrintDocument.EndDoc"/> methods.
        /// </summary>

        public static string RenderBlock
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "RenderBlock() method can only be used when the document is generated using StartDoc() / EndDoc() methods.");
          }
        }


        /// <summary>
        /// <see cref="M:C1.FenleVel.C1PrintDocument.RenderDirect(System.Collections.Generic.IEnumerable{C1.FenleVel.RenderObject},C1.FenleVel.RenderObject)"/> method can only be used when the document is generated using <see cref="M:C1.FenleVel.C1PrintDocument.StartDoc"/> / <see cref="M:C1.FenleVel.C1PrintDocument.EndDoc"/> methods.
        /// </summary>

        public static string RenderDirect
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "RenderDirect() method can only be used when the document is generated using StartDoc() / EndDoc() methods.");
          }
        }


        /// <summary>
        /// Method can be used only when document is generating with using <see cref="M:C1.FenleVel.C1PrintDocument.StartDoc"/> / <see cref="M:C1.FenleVel.C1PrintDocument.EndDoc"/> methods.
        /// </summary>

        public static string StartEndDocMode
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Method can be used only when document is generating with using StartDoc() / EndDoc() methods.");
          }
        }


        /// <summary>
        /// String identifying the start or end of tag or cannot be <see langword="null"/> or empty.
        /// </summary>

        public static string TagPrefixString
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "String identifying the start or end of tag or cannot be null or empty.");
          }
        }


        /// <summary>
        /// The tag escape string cannot be empty.
        /// </summary>

        public static string TagEscapeString
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The tag escape string cannot be empty.");
          }
        }


        /// <summary>
        /// The current document is non-reflowable.
        /// </summary>

        public static string CantReflow
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The current document is non-reflowable.");
          }
        }


        /// <summary>
        /// The printer [{0}] cannot be used.
        /// </summary>

        public static string PrinterIsInvalid
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The printer [{0}] cannot be used.");
          }
        }


        /// <summary>
        /// Printer [{0}] cannot be used as measurement device.
        /// </summary>

        public static string PrinterCantBeUsedAsMeasurementDevice
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Printer [{0}] cannot be used as measurement device.");
          }
        }


        /// <summary>
        /// Block graphics is opened already.
        /// </summary>

        public static string RenderBlockGraphicsBegin
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Block graphics is opened already.");
          }
        }


        /// <summary>
        /// Direct graphics is opened already.
        /// </summary>

        public static string RenderDirectGraphicsBegin
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Direct graphics is opened already.");
          }
        }


        /// <summary>
        /// Only absolute coordinates can be used in the <see cref="M:C1.FenleVel.C1PrintDocument.RenderDirectLine(System.Drawing.PointF,System.Drawing.PointF,C1.FenleVel.LineDef)"/> method.
        /// </summary>

        public static string RenderDirectLine
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Only absolute coordinates can be used in the RenderDirectLine method.");
          }
        }


        /// <summary>
        /// Only absolute units can be used in the <see cref="M:C1.FenleVel.C1PrintDocument.RenderDirectPolygon(System.Drawing.PointF[],C1.FenleVel.FillDef,C1.FenleVel.LineDef,System.Boolean)"/> method.
        /// </summary>

        public static string RenderDirectPolygon
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Only absolute units can be used in the RenderDirectPolygon method.");
          }
        }

      }
    }

    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.C1PrintDocument.SerializerBase"/> assembly.
    /// </summary>
    public static class SerializerBase
    {
      #region Plain strings

      /// <summary>
      /// [{0}] does not support [{1}] document format.
      /// </summary>

      public static string InvalidDocumentFormat
      {
        get
        {
          // {0} is the component and {1} is the format name. Both must be supplied in that order.
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "[{0}] does not support [{1}] document format.");
        }
      }

      #endregion
    }



    /// <summary>
    /// Provides access to localizable messages and strings used in <see cref="T:C1.FenleVel.C1PrintDocument.NativeSerializer"/> assembly.
    /// </summary>
    public static class NativeSerializer
    {
      #region Plain strings

      /// <summary>
      /// Reference cannot be resolved.
      /// </summary>

      public static string CannotResolveReference
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Reference cannot be resolved.");
        }
      }


      /// <summary>
      /// Reference [{0}] already resolved.
      /// </summary>

      public static string ReferenceAlreadyResolved
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Reference [{0}] already resolved.");
        }
      }


      /// <summary>
      /// Can not serialize object of type [{0}].
      /// </summary>
      public static string CannotSerializeObject
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Can not serialize object of type [{0}].");
        }
      }


      /// <summary>
      /// Type [{0}] has no parameterless constructor.
      /// </summary>

      public static string NoParameterlessConstructor
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Type [{0}] has no parameterless constructor.");
        }
      }


      /// <summary>
      /// Invalid property ID expected: [{0}], read: [{1}].
      /// </summary>

      public static string InvalidPropId
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid property ID expected: [{0}], read: [{1}].");
        }
      }


      /// <summary>
      /// Unknow type of property [{0}].
      /// </summary>

      public static string UnknownPropertyType
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Unknow type of property [{0}].");
        }
      }


      /// <summary>
      /// ObjectSerializer [{0}] has invalid implementation.
      /// </summary>

      public static string InvalidImplementationOfObjectSerializer
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "ObjectSerializer [{0}] has invalid implementation.");
        }
      }


      /// <summary>
      /// Cannot find type [{0}].
      /// </summary>

      public static string UnknownType
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot find type [{0}].");
        }
      }


      /// <summary>
      /// Invalid stream format.
      /// </summary>

      public static string InvalidStreamFormat
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid stream format.");
        }
      }

      #endregion
    }


    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.C1PrintDocument.C1MultiDocument"/> assembly.
    /// </summary>
    public static class C1MultiDocument
    {
      #region Plain strings

      public static string InvalidC1MDXFormat
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "File is not a valid C1MDX file.");
        }
      }


      /// <summary>
      /// Exception occurred during document generation:\r\n{0}.
      /// </summary>

      public static string GenerateError
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Exception occurred during document generation:\r\n{0}");
        }
      }


      /// <summary>
      /// An object of type [{0}] cannot be associated with a <see cref="T:C1.FenleVel.C1MultiDocumentItem"/>.
      /// </summary>

      public static string UnknownDocument
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "An object of type [{0}] cannot be associated with a C1MultiDocumentItem.");
        }
      }


      /// <summary>
      /// The <see cref="P:C1.FenleVel.C1MultiDocument.Cancel"/> property can be set to <see langword="true"/> only when the document is generating. To determine the current state, use <see cref="P:C1.FenleVel.C1MultiDocument.BusyState"/> property.
      /// </summary>

      public static string DocumentNotInGeneratingState
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "C1MultiDocument.Cancel property can be set to true only when the document is generating. To determine the current state, use BusyState property.");
        }
      }
      #endregion
    }

    /// <summary>
    /// Provides access to localizable messages and strings used in <see cref="T:C1.FenleVel.C1PrintDocument.XmlImporterBase"/> assembly.
    /// </summary>
    public static class XmlImporterBase
    {
      #region Plain strings

      /// <summary>
      /// Cannot find the mandatory element [{0}] for node [{1}].
      /// </summary>

      public static string ChildNodeNotFound
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot find the mandatory element [{0}] for node [{1}].");
        }
      }


      /// <summary>
      /// Cannot load XmlDocument\r\nFile: [{0}]\r\nError: [{1}].
      /// </summary>

      public static string CantLoadXmlDocument
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot load XmlDocument\r\nFile: [{0}]\r\nError: [{1}].");
        }
      }

      #endregion
    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.C1PrintDocument.RenderShapeFragment"/> assembly.
    /// </summary>
    public static class RenderShapeFragment
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Cyclic reference detected when resolving shape of <see cref="T:C1.FenleVel.RenderShape"/> object.
        /// </summary>
        public static string CyclicReference
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cyclic reference detected when resolving shape of RenderShape object.");
          }
        }

        #endregion
      }
    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.C1PrintDocument.TagListInputParams"/> assembly.
    /// </summary>
    public static class TagListInputParams
    {
      #region Plain strings
      /// <summary>
      /// Not selected value for [{0}].
      /// </summary>

      public static string ValueNotSelected
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Not selected value for [{0}].");
        }
      }

      #endregion
    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.C1PrintDocument.TagInputParams"/> assembly.
    /// </summary>
    public static class TagInputParams
    {
      #region Plain strings

      /// <summary>
      /// [{0}] should be between [{1}] and [{2}].
      /// </summary>

      public static string InvalidValueRange
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "[{0}] should be between [{1}] and [{2}].");
        }
      }

      #endregion
    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.C1PrintDocument.SectionCollection"/> assembly.
    /// </summary>
    public static class SectionCollection
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Section '{0}' does not exist.
        /// </summary>

        public static string SectionNotExists
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Section '{0}' does not exist.");
          }
        }


        /// <summary>
        /// Section '{0}' not found.
        /// </summary>

        public static string SectionNotFound
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Section '{0}' not found.");
          }
        }

        #endregion
      }
    }




    /// <summary>
    /// Provides access to localizable messages and strings used in <see cref="T:C1.FenleVel.C1PrintDocument.FieldCollection"/> assembly.
    /// </summary>
    public static class FieldCollection
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings
        /// <summary>
        /// Invalid field index: {0}.
        /// </summary>

        public static string InvalidFieldIndex
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid field index: {0}.");
          }
        }

        /// <summary>
        /// Field '{0}' not found.
        /// </summary>

        public static string FieldNotFound
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Field '{0}' not found.");
          }
        }

        #endregion
      }
    }

    /// <summary>
    /// Provides access to localizable messages and strings used in <see cref="T:C1.FenleVel.C1PrintDocument.GroupCollection"/> assembly.
    /// </summary>
    public static class GroupCollection
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Group '{0}' not found.
        /// </summary>

        public static string GroupNotFound
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Group '{0}' not found.");
          }
        }

        #endregion
      }

    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.C1PrintDocument.Layout"/> assembly.
    /// </summary>
    public static class Layout
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// The number of columns must be equal to or greater than 1.
        /// </summary>

        public static string InvalidColumnCount
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The number of columns must be equal to or greater than 1.");
          }
        }

        #endregion
      }
    }

    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.DataBinding.DataSet"/> assembly.
    /// </summary>
    public static class C1DataBinding
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Expression [{0}] specified as outline expression is invalid, the expression was used as caption of outline.
        /// </summary>

        public static string InvalidOutlineExpression
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Expression [{0}] specified as outline expression is invalid, the expression was used as caption of outline.");
          }
        }


        /// <summary>
        /// Invalid datasource type, only <see cref="T:C1.FenleVel.DataBinding.DataSet"/> or <see cref="T:C1.FenleVel.DataBinding.Expression"/> can be specified as datasource.
        /// </summary>

        public static string InvalidDataSource
        {
          get
          {
            // The default text lists IEnumerable as a valid source, but the summary above does
            // not. The literal is the text actually returned when no translation exists.
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid datasource type, only IEnumerable, C1.FenleVel.DataBinding.DataSet or C1.FenleVel.DataBinding.Expression can be specified as datasource.");
          }
        }


        /// <summary>
        /// Cannot calcuate expression [{0}] specified as datasource.
        /// </summary>

        public static string InvalidDataSourceExpression
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot calcuate expression [{0}] specified as datasource.");
          }
        }

        #endregion
      }
    }

    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.DocumentPart"/> assembly.
    /// </summary>
    public static class DocumentPart
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings
        /// <summary>
        /// Objects within page header, page footer, watermark and overlay cannot be data bound, defined data binding was ignored.
        /// </summary>

        public static string DataBindingNotAllowed
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Objects within page header, page footer, watermark and overlay cannot be data bound, defined data binding was ignored.");
          }
        }

        #endregion
      }


    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.DataBinding.Query"/> assembly.
    /// </summary>
    public static class Query
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Could not build list of fields, exception occurred when executing the query:\r\n{0}.
        /// </summary>

        public static string GetFields
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Could not build list of fields, exception occurred when executing the query:\r\n{0}");
          }
        }


        /// <summary>
        /// Error loading DataSet from XML.\r\nXML file: {0}\r\nError: {1}.
        /// </summary>

        public static string LoadXmlFile
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Error loading DataSet from XML.\r\nXML file: {0}\r\nError: {1}");
          }
        }


        /// <summary>
        /// Table [{0}] is not defined in file [{1}].
        /// </summary>

        public static string DataTableNotExistsInXmlFile
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Table [{0}] is not defined in file [{1}].");
          }
        }

        #endregion
      }
    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.DataBinding.DataHandlerDataSetBase"/> assembly.
    /// </summary>
    public static class DataHandlerDataSetBase
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings
        /// <summary>
        /// Value of field [{0}] cannot be calculated, expression [{1}] is invalid. The <see langword="null"/> was used as value of field.
        /// </summary>

        public static string InvalidExpression
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Value of field [{0}] cannot be calculated, expression [{1}] is invalid. The null was used as value of field.");
          }
        }

        #endregion
      }

    }

    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.DataBinding.DataHandlerDataSet"/> assembly.
    /// </summary>
    public static class DataHandlerDataSet
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Error filling <see cref="T:System.Data.DataTable"/>.\r\nCommand text: {0}\r\nError: {1}.
        /// </summary>

        public static string FillDataTable
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Error filling DataTable.\r\nCommand text: {0}\r\nError: {1}");
          }
        }

        #endregion
      }


    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.DataBinding.DataHandlerDataSetSimple"/> assembly.
    /// </summary>
    public static class DataHandlerDataSetSimple
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// <see cref="P:C1.FenleVel.DataBinding.DataSet.DataSource"/> is not defined for <see cref="T:C1.FenleVel.DataBinding.DataSet"/>.
        /// </summary>

        public static string DataSourceNotDefined
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "DataSource is not defined for DataSet.");
          }
        }


        /// <summary>
        /// Error executing <see cref="T:System.Data.Common.DbCommand"/>.\r\nCommand text: {0}\r\nError: {1}.
        /// </summary>

        public static string ExecuteCommand
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Error executing DbCommand.\r\nCommand text: {0}\r\nError: {1}");
          }
        }

        #endregion
      }


    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.DataBinding.DataSource"/> assembly.
    /// </summary>
    public static class DataSource
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Error opening database connection.\r\nConnection string: {0}\r\nError: {1}.
        /// </summary>

        public static string OpenConnection
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Error opening database connection.\r\nConnection string: {0}\r\nError: {1}");
          }
        }

        #endregion
      }



    }


    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.About"/> assembly.
    /// </summary>
    public static class About
    {
      #region Plain strings

      /// <summary>
      /// About {0}.
      /// </summary>

      public static string AboutFmt
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "About {0}");
        }
      }

      #endregion
    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.PageLayout"/> assembly.
    /// </summary>
    public static class PageLayout
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Object already added to the document.
        /// </summary>

        public static string ObjectAlreadyAddedToDocument
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Object already added to the document.");
          }
        }

        #endregion
      }

    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.RenderText"/> assembly.
    /// </summary>
    public static class RenderText
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings


        /// <summary>
        /// Text [{0}] contains an expression the value of which cannot be calcualted.
        /// </summary>

        public static string InvalidText
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Text [{0}] contains an expression the value of which cannot be calcualted.");
          }
        }

        #endregion
      }

    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.Aggregate"/> assembly.
    /// </summary>
    public static class Aggregate
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Previous aggregate function does not support PreviousScope ({0}) parameter.
        /// </summary>

        public static string Previous
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Previous aggregate function does not support PreviousScope ({0}) parameter.");
          }
        }


        /// <summary>
        /// Cannot determine current databinding for {0} aggregate function.
        /// </summary>

        public static string CantDetermineCurrentDataBinding
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot determine current databinding for {0} aggregate function.");
          }
        }


        /// <summary>
        /// Cannot determine the scope of aggregate.
        /// </summary>

        public static string AggregateWithUnknownScope
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot determine the scope of aggregate.");
          }
        }


        /// <summary>
        /// Expression [{0}] specified as aggregate expression is invalid, the <see langword="null"/> used as value of expression.
        /// </summary>

        public static string InvalidAggregateExpression
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Expression [{0}] specified as aggregate expression is invalid, the null used as value of expression.");
          }
        }

        #endregion
      }


    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.DataBinding.DataHandlerBase"/> assembly.
    /// </summary>
    public static class DataHandlerBase
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Expression [{0}] specified as filter expression is invalid, <see langword="null"/> is used as value of expression.
        /// </summary>

        public static string InvalidFilterExpression
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Expression [{0}] specified as filter expression is invalid, null is used as value of expression.");
          }
        }


        /// <summary>
        /// Expression [{0}] cannot be used as filter expression because it is not boolean, the filter is ignored.
        /// </summary>

        public static string FilterExpressionReturnsNotBool
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Expression [{0}] cannot be used as filter expression because it is not boolean, the filter is ignored.");
          }
        }


        /// <summary>
        /// Expression [{0}] specified as grouping expression is invalid, <see langword="null"/> is used as value of expression.
        /// </summary>

        public static string InvalidGroupingExpression
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Expression [{0}] specified as grouping expression is invalid, null is used as value of expression.");
          }
        }


        /// <summary>
        /// Expression [{0}] specified as sorting expression is invalid, null is used as value of expression.
        /// </summary>

        public static string InvalidSortingExpression
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Expression [{0}] specified as sorting expression is invalid, null is used as value of expression.");
          }
        }

        #endregion
      }

    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.Script"/> class.
    /// </summary>
    public static class Script
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings
        /// <summary>
        /// Script error: the script cannot load C1.PrintDocument.<paramref name="0"/>.dll.\r\nPlease make sure that<paramref name="0"/>.dll is located in the application executable folder or in the GAC.
        /// </summary>

        public static string CanNotCreateScriptObject
        {
          get
          {
            // {0} appears twice. One argument fills both spots, so a translation may repeat {0}
            // freely, but it must not add {1}.
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Script error: the script cannot load C1.PrintDocument.{0}.dll.\r\nPlease make sure that C1.PrintDocument.{0}.dll is located in the application executable folder or in the GAC.");
          }
        }


        /// <summary>
        /// Invalid expression: [{0}].
        /// </summary>

        public static string InvalidExpression
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid expression: [{0}].");
          }
        }


        /// <summary>
        /// Cannot calculate/execute script:\r{0}\r\rError:\r{1}.
        /// </summary>
        public static string InvalidExpression2
        {
          get
          {
            // Lines are separated by a bare \r, with a blank line made of two \r before "Error:".
            // {0} is the script and {1} is the error.
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot calculate/execute script:\r{0}\r\rError:\r{1}");
          }
        }

        #endregion
      }
    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.C1PrintDocument.Serializer"/> assembly.
    /// </summary>
    public static class Serializer
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Log
      {
        #region Plain strings

        /// <summary>
        /// Current object: Not available.
        /// </summary>

        public static string ObjTextMask1
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Current object: Not available");
          }
        }


        /// <summary>
        /// Current object: Type: [{0}].
        /// </summary>

        public static string ObjTextMask2
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Current object: Type: [{0}]");
          }
        }


        /// <summary>
        /// Current object: ToString(): [{0}] Type: [{1}].
        /// </summary>

        public static string ObjTextMask3
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Current object: ToString(): [{0}] Type: [{1}]");
          }
        }


        /// <summary>
        /// Deserializing object xml node: [{0}] ({1}).
        /// </summary>

        public static string DeserializingObject
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Deserializing object xml node: [{0}] ({1}).");
          }
        }


        /// <summary>
        /// Processing attribute [{0}] ({1}).
        /// </summary>

        public static string DeserializingProcessAttribute
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Processing attribute [{0}] ({1}).");
          }
        }


        /// <summary>
        /// Deserializing array item index [{0}] ({1}).
        /// </summary>

        public static string DeserializingArrayItem
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Deserializing array item index [{0}] ({1}).");
          }
        }


        /// <summary>
        /// Deserializing collection item with index [{0}], current xml node [{1}] ({2}).
        /// </summary>

        public static string DeserializingCollectionItem
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Deserializing collection item with index [{0}], current xml node [{1}] ({2}).");
          }
        }


        /// <summary>
        /// Deserializing property [{0}], current xml node [{1}] ({2}).
        /// </summary>

        public static string DeserializingProperty
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Deserializing property [{0}], current xml node [{1}] ({2}).");
          }
        }


        /// <summary>
        /// Serializing NULL.
        /// </summary>

        public static string SerializingNullObject
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Serializing NULL.");
          }
        }


        /// <summary>
        /// Serializing object, ToString(): [{0}], type: [{1}].
        /// </summary>
        public static string SerializingObject
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Serializing object, ToString(): [{0}], type: [{1}].");
          }
        }


        /// <summary>
        /// Serializing collection item with index: [{0}].
        /// </summary>
        public static string SerializingCollectionItem
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Serializing collection item with index: [{0}].");
          }
        }


        /// <summary>
        /// Serializing attribute: [{0}].
        /// </summary>
        public static string SerializingAttribute
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Serializing attribute: [{0}].");
          }
        }


        /// <summary>
        /// Serializing element: [{0}].
        /// </summary>
        public static string SerializingElement
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Serializing element: [{0}].");
          }
        }

        #endregion
      }

      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Object [{0} Type: {1}] with reference [{2}] already exists in the dictionary, possibly serializable references to the same object exist in two different locations.
        /// </summary>

        public static string ObjectAlreadyAddedToReferences
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Object [{0} Type: {1}] with reference [{2}] already exists in the dictionary, possibly serializable references to the same object exist in two different locations.");
          }
        }


        /// <summary>
        /// Error during serialization:\r\n{0}.
        /// </summary>

        public static string SerializeError
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Error during serialization:\r\n{0}");
          }
        }


        /// <summary>
        /// Error during deserialization:\r\n{0}.
        /// </summary>

        public static string DeserializeError
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Error during deserialization:\r\n{0}");
          }
        }


        /// <summary>
        /// Property or field [{0}] of type [{1}] is serialized by content but it is null, Part:\r\n{2}.
        /// </summary>

        public static string ContentPropertyInPart
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Property or field [{0}] of type [{1}] is serialized by content but it is null, Part:\r\n{2}");
          }
        }


        /// <summary>
        /// Target [{1}] of relationship in [{0}] is not found.
        /// </summary>

        public static string RelationshipCantBeResolved
        {
          get
          {
            // The placeholders are used in reverse order: {1}, the target, is printed before {0},
            // the part. Callers still pass the part first. For example, ("a.xml", "t1") gives
            // "Target [t1] of relationship in [a.xml]...".
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Target [{1}] of relationship in [{0}] is not found.");
          }
        }


        /// <summary>
        /// Relationship in [{0}] has no [Target] attribute.
        /// </summary>

        public static string RelationshipWithoutTarget
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Relationship in [{0}] has no [Target] attribute.");
          }
        }


        /// <summary>
        /// Relationship in [{0}] has no [Id] attribute.
        /// </summary>

        public static string RelationshipWithoutId
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Relationship in [{0}] has no [Id] attribute.");
          }
        }


        /// <summary>
        /// Relationship in [{0}] has invalid [Id] attribute.
        /// </summary>

        public static string RelationshipHasInvalidId
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Relationship in [{0}] has invalid [Id] attribute.");
          }
        }


        /// <summary>
        /// Part [{0}] for relationships [{1}] was not found.
        /// </summary>

        public static string PartForRelationshipsNotFound
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Part [{0}] for relationships [{1}] was not found.");
          }
        }


        /// <summary>
        /// Package's relationships [{0}] was not found.
        /// </summary>

        public static string PackageRelationshipsNotFound
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Package's relationships [{0}] was not found.");
          }
        }


        /// <summary>
        /// Package can contain only one relationship.
        /// </summary>

        public static string PackageCanContainsOnlyOneRelationship
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Package can contain only one relationship.");
          }
        }


        /// <summary>
        /// Alias [{0}] cannot be used for type [{1}], alias is already used.
        /// </summary>

        public static string AliasAlreadyUsed
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Alias [{0}] cannot be used for type [{1}], alias is already used.");
          }
        }


        /// <summary>
        /// Id [{0}] cannot be used for type [{1}], it is already used.
        /// </summary>

        public static string IdAlreadyUsed
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Id [{0}] cannot be used for type [{1}], it is already used.");
          }
        }


        /// <summary>
        /// Alias [{0}] cannot be used for type [{1}], this type already has registered alias.
        /// </summary>

        public static string TypeAlreadyAliased
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Alias [{0}] cannot be used for type [{1}], this type already has registered alias.");
          }
        }



        /// <summary>
        /// Type [{0}] has more than one field or property with <see cref="T:C1.FenleVel.C1PrintDocument.C1ParentReferenceAttribute"/> attribute.
        /// </summary>

        public static string ParentReference
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Type [{0}] has more than one field or property with C1ParentReferenceAttribute attribute.");
          }
        }




        /// <summary>
        /// Type has no parameterless constructor.
        /// </summary>

        public static string Constructor
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Type has no parameterless constructor.");
          }
        }




        /// <summary>
        /// Invalid XML content, XML stream position:\r\n{0}.
        /// </summary>

        public static string InvalidContent
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid XML content, XML stream position:\r\n{0}");
          }
        }


        /// <summary>
        /// Inadmissible attribute [{0}] for property [{1}] of type [{2}].
        /// </summary>

        public static string InadmissibleAttribute
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Inadmissible attribute [{0}] for property [{1}] of type [{2}].");
          }
        }


        /// <summary>
        /// Property or field [{0}] of type [{1}] is an attribute, it cannot has the TypeSerialization.
        /// </summary>

        public static string TypeNameForAttribute
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Property or field [{0}] of type [{1}] is an attribute, it cannot has the TypeSerialization.");
          }
        }


        /// <summary>
        /// Element has a [type] attribute but its type cannot be resolved, value of [type] attribute: [{1}], XML stream position:\r\n{0}.
        /// </summary>

        public static string TypeAttributeResolving
        {
          get
          {
            // {1} is printed before {0}. The first argument is the XML position from
            // XmlPositionMask, which is placed last after \r\n. The second argument is the value
            // of the type attribute.
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Element has a [type] attribute but its type cannot be resolved, value of [type] attribute: [{1}], XML stream position:\r\n{0}");
          }
        }


        /// <summary>
        /// Invalid type specified in [type] attribute, value of [type] attribute: [{1}], XML stream position:\r\n{0}.
        /// </summary>

        public static string InvalidTypeAttribute
        {
          get
          {
            // This uses the same argument order as TypeAttributeResolving: the XML position first,
            // then the value of the type attribute.
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid type specified in [type] attribute, value of [type] attribute: [{1}], XML stream position:\r\n{0}");
          }
        }


        /// <summary>
        /// Unknown attribute [{0}] for type [{1}], XML stream position:\r\n{2}.
        /// </summary>

        public static string UnknownAttribute
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Unknown attribute [{0}] for type [{1}], XML stream position:\r\n{2}");
          }
        }


        /// <summary>
        /// Unknown element [{0}] for type [{1}], XML stream position:\r\n{2}.
        /// </summary>

        public static string UnknownElement
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Unknown element [{0}] for type [{1}], XML stream position:\r\n{2}");
          }
        }


        /// <summary>
        /// Cannot get the <see cref="T:System.ComponentModel.TypeConverter"/> during deserialize the attribute [{0}] of type [{1}], XML stream position:\r\n{1}.
        /// </summary>

        public static string DeserializeAttributeGetTypeConverter
        {
          get
          {
            // {1} appears twice and no {2} is present. A third argument, if passed, is ignored by
            // string.Format.
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot get the TypeConverter during deserialize the attribute [{0}] of type [{1}], XML stream position:\r\n{1}");
          }
        }


        /// <summary>
        /// Exception during invoke <see cref="T:System.ComponentModel.TypeConverter"/> attribute: [{0}], attribute's value: [{1}], type: [{2}], XML stream position:\r\n{3}\r\nException message: {4}.
        /// </summary>

        public static string DeserializeAttributeInvokeTypeConverter
        {
          get
          {
            // This text needs five arguments, {0} through {4}. Passing fewer makes string.Format
            // throw a FormatException.
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Exception during invoke TypeConverter attribute: [{0}], attribute's value: [{1}], type: [{2}], XML stream position:\r\n{3}\r\nException message: {4}");
          }
        }


        /// <summary>
        /// LineNumber: [{0}], LinePosition: [{1}], LocalName: [{2}].
        /// </summary>

        public static string XmlPositionMask
        {
          get
          {
            // This yields the position text that other messages insert after "XML stream
            // position:". For example, 12, 5, "item" gives "LineNumber: [12], LinePosition: [5],
            // LocalName: [item]".
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "LineNumber: [{0}], LinePosition: [{1}], LocalName: [{2}]");
          }
        }


        /// <summary>
        /// Cannot get the <see cref="T:System.ComponentModel.TypeConverter"/> during deserialize the text of element [{0}] of type [{1}], XML stream position:\r\n{2}.
        /// </summary>

        public static string DeserializeElementTextGetTypeConverter
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot get the TypeConverter during deserialize the text of element [{0}] of type [{1}], XML stream position:\r\n{2}");
          }
        }


        /// <summary>
        /// Exception during invoke <see cref="T:System.ComponentModel.TypeConverter"/> element: [{0}], attribute's value: [{1}], type: [{2}], XML stream position:\r\n{3}\r\nException message: {4}.
        /// </summary>

        public static string DeserializeElementTextInvokeTypeConverter
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Exception during invoke TypeConverter element: [{0}], attribute's value: [{1}], type: [{2}], XML stream position:\r\n{3}\r\nException message: {4}");
          }
        }


        /// <summary>
        /// Property or field [{0}] of type [{1}] is serialized by content but it is null, XML stream position:\r\n{2}.
        /// </summary>

        public static string ContentProperty
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Property or field [{0}] of type [{1}] is serialized by content but it is null, XML stream position:\r\n{2}");
          }
        }


        /// <summary>
        /// Property or field [{0}] of type [{1}] has both attributes C1ReferenceAttribute and C1ReferenceDestAttribute, it is an error.
        /// </summary>

        public static string ReferenceAttributes
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Property or field [{0}] of type [{1}] has both attributes C1ReferenceAttribute and C1ReferenceDestAttribute, it is an error.");
          }
        }


        /// <summary>
        /// Property or field [{0}] of type [{1}] is serialized as attribute it cannot has a C1ReferenceDestAttribute attribute.
        /// </summary>

        public static string ReferenceDest
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Property or field [{0}] of type [{1}] is serialized as attribute it cannot has a C1ReferenceDestAttribute attribute.");
          }
        }


        /// <summary>
        /// Property or field [{0}] of type [{1}] is an array, it cannot has the C1ReferenceAttribute attribute.
        /// </summary>

        public static string ReferenceInArray
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Property or field [{0}] of type [{1}] is an array, it cannot has the C1ReferenceAttribute attribute.");
          }
        }


        /// <summary>
        /// Cannot resolve reference with code [{0}] while setting property [{1}] of object [{2}].
        /// </summary>

        public static string ResolveReference
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot resolve reference with code [{0}] while setting property [{1}] of object [{2}].");
          }
        }


        /// <summary>
        /// Cannot resolve reference with code [{0}] while add object to the [{1}] list.
        /// </summary>

        public static string ResolveReference2
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot resolve reference with code [{0}] while add object to the [{1}] list.");
          }
        }


        /// <summary>
        /// Property of field [{0}] of type [{1}] is a value type it cannot has the C1ReferenceAttribute and C1ReferenceDestAttribute attributes.
        /// </summary>

        public static string ReferenceValueType
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Property of field [{0}] of type [{1}] is a value type it cannot has the C1ReferenceAttribute and C1ReferenceDestAttribute attributes.");
          }
        }


        /// <summary>
        /// Cannot create an element [{0}] its type is unknown, XML stream position:\r\n{1}.
        /// </summary>

        public static string CantCreateElementItsTypeUnknown
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot create an element [{0}] its type is unknown, XML stream position:\r\n{1}");
          }
        }


        /// <summary>
        /// Attribute [{0}] of type [{1}] cannot be serialized in different part.
        /// </summary>
        public static string AttributeCantBeSerializedInDifferentPart
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Attribute [{0}] of type [{1}] cannot be serialized in different part.");
          }
        }
        #endregion
      }
    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.PdfOptionsForm"/> class.
    /// </summary>
    public static class PdfOptionsForm
    {
      #region Plain strings
      /// <summary>
      /// Owner passwords you typed do not match.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string ErrorOwnerPwdMismatch
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Owner passwords you typed do not match.");
        }
      }

      /// <summary>
      /// User passwords you typed do not match.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string ErrorUserPwdMismatch
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "User passwords you typed do not match.");
        }
      }

      /// <summary>
      /// If owner password is not specified, any document restrictions will be ignored. Do you want to continue?
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string RestrictionsWarning
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "If owner password is not specified, any document restrictions will be ignored. Do you want to continue?");
        }
      }
      #endregion

    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.OutputRangeForm"/> class.
    /// </summary>
    public static class OutputRangeForm
    {
      #region Plain strings
      /// <summary>
      /// The first page number must be less or equal than last.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string InvalidPagesRange
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The first page number must be less or equal than last.");
        }
      }

      /// <summary>
      /// The list of pages is invalid.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string InvalidPagesList
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The list of pages is invalid.");
        }
      }
      #endregion

    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.ProgressForm"/> class.
    /// </summary>
    public static class ProgressForm
    {
      #region Plain strings

      /// <summary>
      /// Export to {0}.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string ExportToFile
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Export to {0}");
        }
      }


      /// <summary>
      /// Export to stream.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string ExportToStream
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Export to stream");
        }
      }

      /// <summary>
      /// Printing to {0}.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string Printing
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Printing to {0}");
        }
      }

      #endregion

    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.Export.Base"/> namespace.
    /// </summary>
    public static class Export
    {
      #region Plain strings
      /// <summary>
      /// Save as {0}.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string SaveAsFmt
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Save as {0}");
        }
      }


      /// <summary>
      /// Open XML Word.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string DocxFormatName
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Open XML Word");
        }
      }


      /// <summary>
      /// Open XML Excel.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string XlsxFormatName
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Open XML Excel");
        }
      }


      /// <summary>
      /// Adobe PDF.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string PdfFormatName
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Adobe PDF");
        }
      }


      /// <summary>
      /// HTML.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string HtmlFormatName
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "HTML");
        }
      }


      /// <summary>
      /// Rich Text Format.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string RtfFormatName
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Rich Text Format");
        }
      }


      /// <summary>
      /// Enhanced metafile.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string EmfFormatName
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Enhanced metafile");
        }
      }


      /// <summary>
      /// Bmp image.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string BmpFormatName
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Bmp image");
        }
      }


      /// <summary>
      /// Gif image.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string GifFormatName
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Gif image");
        }
      }


      /// <summary>
      /// Jpeg image.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string JpegFormatName
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Jpeg image");
        }
      }


      /// <summary>
      /// Png image.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string PngFormatName
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Png image");
        }
      }


      /// <summary>
      /// Tiff image.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string TiffFormatName
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Tiff image");
        }
      }


      /// <summary>
      /// Microsoft Excel.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string XlsFormatName
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Microsoft Excel");
        }
      }


      /// <summary>
      /// C1 Document.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string C1dFormatName
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "C1 Document");
        }
      }


      /// <summary>
      /// C1 Open XML Document.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string C1dxFormatName
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "C1 Open XML Document");
        }
      }


      /// <summary>
      /// C1 Binary Document.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string C1dbFormatName
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "C1 Binary Document");
        }
      }


      /// <summary>
      /// XML Paper Specification.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string XpsFormatName
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "XML Paper Specification");
        }
      }


      /// <summary>
      /// C1 Open XML Multi Document.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string C1mdxFormatName
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "C1 Open XML Multi Document");
        }
      }

      /// <summary>
      /// Export: unknown document type.
      /// </summary>
      public static string ErrorUnknownDocType
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Export: unknown document type.");
        }
      }

      /// <summary>
      /// Export: Unsupported image format.
      /// </summary>
      public static string ErrorUnsupportedImageFormat
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Export: Unsupported image format.");
        }
      }

      #endregion

    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.DocumentLocation"/> class.
    /// </summary>
    public static class DocumentLocation
    {
      #region Plain strings

      /// <summary>
      /// Column {0} of table on page {1}.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string TableCol
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Column {0} of table on page {1}");
        }
      }


      /// <summary>
      /// Row {0} of table on page {1}.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string TableRow
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Row {0} of table on page {1}");
        }
      }


      /// <summary>
      /// Page {0}.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string ParagraphObject
      {
        get
        {
          // ParagraphObject, Page and RenderObject share the same default text but have separate
          // keys. A translation can make them differ.
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Page {0}");
        }
      }


      /// <summary>
      /// Page {0}.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string Page
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Page {0}");
        }
      }


      /// <summary>
      /// Cell ({0}:{1}) of table on page {2}.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string TableCell
      {
        get
        {
          // {0} and {1} are the cell's two coordinates and {2} is the page. For example, 3, 4, 2
          // gives "Cell (3:4) of table on page 2".
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cell ({0}:{1}) of table on page {2}");
        }
      }


      /// <summary>
      /// Page {0}.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string RenderObject
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Page {0}");
        }
      }
      #endregion
    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.PageColumnDef"/> assembly.
    /// </summary>
    public static class PageColumnDef
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// The column width should be specified as <see cref="P:C1.FenleVel.Unit.Auto"/> or in absolute units.
        /// </summary>

        public static string InvalidWidth
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The column width should be specified as auto or in absolute units.");
          }
        }


        /// <summary>
        /// The column spacing should be specified in absolute units.
        /// </summary>

        public static string InvalidSpacing
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The column spacing should be specified in absolute units.");
          }
        }

        #endregion
      }

    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.C1PageSettings"/> assembly.
    /// </summary>
    public static class C1PageSettings
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Invalid PaperKind with code {0}.
        /// </summary>

        public static string InvalidPaperKind
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid PaperKind with code {0}.");
          }
        }


        /// <summary>
        /// Cannot build <see cref="T:System.Drawing.Printing.PageSettings"/> object from <see cref="T:C1.FenleVel.C1PageSettings"/>, the [{0}] property is specified as [{1}] and cannot be converted to hundredths of an inch.
        /// </summary>

        public static string InvalidUnits
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot build PageSettings object from C1PageSettings, the [{0}] property is specified as [{1}] and cannot be converted to hundredths of an inch.");
          }
        }


        /// <summary>
        /// Size in <see cref="T:C1.FenleVel.C1PageSettings"/> cannot be specified as [{0}], it should be specified in absolute units.
        /// </summary>

        public static string InvalidSize
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Size in C1PageSettings cannot be specified as [{0}], it should be specified in absolute units.");
          }
        }

        #endregion
      }

    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.RenderC1Printable"/> assembly.
    /// </summary>
    public static class RenderC1Printable
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Object does not implement <see cref="T:C1.FenleVel.IC1Printable"/> interface.
        /// </summary>

        public static string NoIC1Printable
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Object does not implement IC1Printable interface.");
          }
        }

        #endregion
      }

    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.ImageExporter"/> assembly.
    /// </summary>
    public static class ImageExporter
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// <see cref="T:C1.FenleVel.ImageExporter"/> can only export one page to stream.
        /// </summary>

        public static string OnlyOnePageCanBeExportedInStream
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "ImageExporter can only export one page to stream.");
          }
        }


        /// <summary>
        /// Cannot find the <see cref="P:C1.FenleVel.Export.Image.ExportProvider.Internal"/>, unknown image format.
        /// </summary>

        public static string UnknownImageFormat
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot find the ExportProvider, unknown image format.");
          }
        }

        #endregion
      }

    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.RenderTocItem"/> assembly.
    /// </summary>
    public static class RenderTocItem
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// The [{0}] object cannot be a parent for <see cref="T:C1.FenleVel.RenderTocItem"/>. Only <see cref="T:C1.FenleVel.RenderToc"/> can contains the <see cref="T:C1.FenleVel.RenderTocItem"/>.
        /// </summary>

        public static string InvalidParent
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The [{0}] object cannot be a parent for RenderTocItem. Only RenderToc can contains the RenderTocItem.");
          }
        }

        #endregion
      }

    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.RenderSection"/> assembly.
    /// </summary>
    public static class RenderSection
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Object [{0}] cannot be a child of a <see cref="T:C1.FenleVel.RenderSection"/>. Only <see cref="T:C1.FenleVel.RenderField"/> objects can be children of a <see cref="T:C1.FenleVel.RenderSection"/>.
        /// </summary>

        public static string InvalidChild
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Object [{0}] cannot be a child of a RenderSection. Only RenderField objects can be children of a RenderSection.");
          }
        }

        #endregion
      }
    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.RenderToc"/> assembly.
    /// </summary>
    public static class RenderToc
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// The [{0}] object cannot be a child of <see cref="T:C1.FenleVel.RenderToc"/>. Only <see cref="T:C1.FenleVel.RenderTocItem"/> objects can be children for <see cref="T:C1.FenleVel.RenderToc"/>.
        /// </summary>

        public static string InvalidChild
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The [{0}] object cannot be a child of RenderToc. Only RenderTocItem objects can be children for RenderToc.");
          }
        }


        /// <summary>
        /// Only absolute units can be specified as <see cref="P:C1.FenleVel.RenderToc.LevelSpacing"/>, [{0}] cannot be used.
        /// </summary>

        public static string InvalidLineSpacing
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Only absolute units can be specified as LevelSpacing, [{0}] cannot be used.");
          }
        }

        #endregion
      }
    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.TabPosition"/> assembly.
    /// </summary>
    public static class TabPosition
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// The tab position cannot be specified as auto.
        /// </summary>

        public static string AutoPosition
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The tab position cannot be specified as auto.");
          }
        }

        #endregion
      }


    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.RenderInputBase"/> assembly.
    /// </summary>
    public static class RenderInputBase
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// <see cref="T:C1.FenleVel.RenderInputBase"/> object and its descendants do not support splitting.
        /// </summary>

        public static string SplittingNotSupported
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "RenderInputBase object and its descendants do not support splitting.");
          }
        }

        #endregion
      }


    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.EmbeddedFont"/> class.
    /// </summary>
    public static class EmbeddedFont
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// The font [{0}] was not found and cannot be embedded.
        /// </summary>

        public static string UnknownFont
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The font [{0}] was not found and cannot be embedded.");
          }
        }


        /// <summary>
        /// The FontFamily object for embedded font [{0}] cannot be built because the font was added on this system.
        /// </summary>

        public static string NotLoaded
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The FontFamily object for embedded font [{0}] cannot be built because the font was added on this system.");
          }
        }


        /// <summary>
        /// The font with name [{0}] already installed by another document so the document may be displayed with distortion.
        /// </summary>
        public static string DuplicateFontNameWarning
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The font with name [{0}] already installed by another document so the document may be displayed with distortion.");
          }
        }

        #endregion
      }
    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.EmbeddedFontCollection"/> assembly.
    /// </summary>
    public static class EmbeddedFontCollection
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Font [{0}, CharSet: {1}, Bold: {2}, Italic: {3}] already exists in the collection.
        /// </summary>

        public static string FontAlreadyExists
        {
          get
          {
            // Four arguments in order: the font name, the character set, bold and italic.
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Font [{0}, CharSet: {1}, Bold: {2}, Italic: {3}] already exists in the collection.");
          }
        }

        #endregion
      }

    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.RenderShapeBase"/> assembly.
    /// </summary>
    public static class RenderShapeBase
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// The coordinate of specified type is not supported.
        /// </summary>

        public static string InvalidTypeOfCoord
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The coordinate of specified type is not supported.");
          }
        }

        #endregion
      }


    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.C1PrintDocument.Dictionary"/> assembly.
    /// </summary>
    public static class Dictionary
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// DictionaryItem with name [{0}] already exists.
        /// </summary>

        public static string NameAlreadyExists
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "DictionaryItem with name [{0}] already exists.");
          }
        }

        #endregion
      }
    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.C1PrintDocument.DictionaryItem"/> assembly.
    /// </summary>
    public static class DictionaryItem
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Name of <see cref="T:C1.FenleVel.C1PrintDocument.DictionaryItem"/> cannot be <see langword="null"/> or empty.
        /// </summary>

        public static string NameCantBeNullOrEmpty
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Name of DictionaryItem cannot be null or empty.");
          }
        }

        #endregion
      }


    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.C1PrintDocument.Page"/> assembly.
    /// </summary>
    public static class Page
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Page is not resolved.
        /// </summary>

        public static string PageIsNotResolved
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Page is not resolved.");
          }
        }

        #endregion
      }


    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.Tag"/> assembly.
    /// </summary>
    public static class Tag
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Name of tag cannot be <see langword="null"/> or empty.
        /// </summary>

        public static string Name
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Name of tag cannot be null or empty.");
          }
        }

        #endregion
      }


    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.TagSys"/> assembly.
    /// </summary>
    public static class TagSys
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Name of system tag [{0}] cannot be changed.
        /// </summary>

        public static string NameCantBeChanged
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Name of system tag [{0}] cannot be changed.");
          }
        }


        /// <summary>
        /// Value of system tag [{0}] cannot be changed.
        /// </summary>

        public static string ValueCantBeChanged
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Value of system tag [{0}] cannot be changed.");
          }
        }

        #endregion
      }
    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.OwnedCollection"/> assembly.
    /// </summary>
    public static class OwnedCollection
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// The added item already has an owner.
        /// </summary>

        public static string ItemAlreadyHasOwner
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The added item already has an owner.");
          }
        }


        /// <summary>
        /// The object does not belong to the collection.
        /// </summary>

        public static string ItemIsNotInCollection
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The object does not belong to the collection.");
          }
        }


        /// <summary>
        /// Item of type [{0}] cannot be added to the collection, item must be derived from [{1}].
        /// </summary>

        public static string InvalidItemType
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Item of type [{0}] cannot be added to the collection, item must be derived from [{1}].");
          }
        }


        /// <summary>
        /// Item of OwnedCollection does not support <see cref="T:System.ICloneable"/> interface.
        /// </summary>

        public static string ItemIsNotCloneable
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Item of OwnedCollection does not support ICloneable interface.");
          }
        }

        #endregion
      }

    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.C1DBrush"/> assembly.
    /// </summary>
    public static class C1DBrush
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Unknown type of brush: [{0}].
        /// </summary>

        public static string UnknownBrushType
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Unknown type of brush: [{0}].");
          }
        }

        #endregion
      }

    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.Style"/> assembly.
    /// </summary>
    public static class Style
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Transparency value should be between 0 and 100.
        /// </summary>

        public static string Transparency
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Transparency value should be between 0 and 100.");
          }
        }


        /// <summary>
        /// Value [{0}] ({1}) cannot be assigned to <see cref="T:C1.FenleVel.Style"/> property [{2}] of type [{3}].
        /// </summary>
        public static string InvalidExprValue
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Value [{0}] ({1}) cannot be assigned to Style property [{2}] of type [{3}].");
          }
        }


        /// <summary>
        /// <see cref="P:C1.FenleVel.Style.Spacing"/> or <see cref="P:C1.FenleVel.Style.Padding"/> specified as [{0}] while it must be specified in absolute units.
        /// </summary>

        public static string OffsetNotAbs
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Spacing or Padding specified as [{0}] while it must be specified in absolute units.");
          }
        }


        /// <summary>
        /// <see cref="F:C1.FenleVel.Style.XRadius"/> or <see cref="F:C1.FenleVel.Style.YRadius"/> is specified as [{0}] while it must be specified in absolute units.
        /// </summary>

        public static string RadiusNotAbs
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "RadiusX or RadiusY is specified as [{0}] while it must be specified in absolute units.");
          }
        }


        /// <summary>
        /// <see cref="F:C1.FenleVel.Style.ShadowDistance"/> specified as [{0}] while it must be specified in absolute units.
        /// </summary>
        public static string DistanceNotAbs
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Shadow.Distance specified as [{0}] while it must be specified in absolute units.");
          }
        }


        /// <summary>
        /// <see cref="P:C1.FenleVel.Style.CharSpacing"/> specified as [{0}] while it must be specified in absolute units.
        /// </summary>

        public static string CharSpacingNotAbs
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "CharSpacing specified as [{0}] while it must be specified in absolute units.");
          }
        }

        #endregion
      }


    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.LineDef"/> assembly.
    /// </summary>
    public static class LineDef
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Width of <see cref="T:C1.FenleVel.LineDef"/> object defined as [{0}] but it must be specified in absolute units.
        /// </summary>

        public static string WidthNotAbs
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Width of LineDef object defined as [{0}] but it must be specified in absolute units.");
          }
        }

        #endregion
      }

    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.OutputRange"/> class.
    /// </summary>
    public static class OutputRange
    {
      #region Plain strings

      /// <summary>
      /// All.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string AllPages
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "All");
        }
      }


      /// <summary>
      /// From {0} to {1}.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string RangeOfPages
      {
        get
        {
          // {0} is the first page and {1} is the last. For example, 2, 5 gives "From 2 to 5".
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "From {0} to {1}");
        }
      }


      /// <summary>
      /// Empty.
      /// </summary>
      [EndUserLocalizeOptions()]
      public static string NoPages
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Empty");
        }
      }
      #endregion
    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.TableStrings"/> assembly.
    /// </summary>
    public static class TableVectorGroup
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Page header already defined.
        /// </summary>

        public static string PageHeaderDefinedAlready
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Page header already defined.");
          }
        }


        /// <summary>
        /// Page footer already defined.
        /// </summary>

        public static string PageFooterDefinedAlready
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Page footer already defined.");
          }
        }


        /// <summary>
        /// Column header already defined.
        /// </summary>

        public static string ColumnHeaderDefinedAlready
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Column header already defined.");
          }
        }


        /// <summary>
        /// Column footer already defined.
        /// </summary>

        public static string ColumnFooterDefinedAlready
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Column footer already defined.");
          }
        }

        #endregion
      }


    }






    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.RenderTableVector"/> assembly.
    /// </summary>
    public static class RenderTableFragment
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Table has autowidth and fixed columns, this situation cannot be resolved, all fixed columns were processed as auto.
        /// </summary>
        public static string FixedColumnsWithAutoWidth
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Table has autowidth and fixed columns, this situation cannot be resolved, all fixed columns were processed as auto.");
          }
        }


        /// <summary>
        /// Table has fixed width and auto columns, this situation cannot be resolved, all auto columns were processed as fixed.
        /// </summary>

        public static string NotAutoTableWidthWithAutoColumns
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Table has fixed width and auto columns, this situation cannot be resolved, all auto columns were processed as fixed.");
          }
        }


        /// <summary>
        /// Table has autoheight and fixed rows, this situation cannot be resolved, all fixed rows were processed as auto.
        /// </summary>

        public static string FixedRowsWithAutoHeight
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Table has autoheight and fixed rows, this situation cannot be resolved, all fixed rows were processed as auto.");
          }
        }


        /// <summary>
        /// Table has fixed height and auto rows, this situation cannot be resolved, all auto rows were processed as fixed.
        /// </summary>

        public static string NotAutoTableHeightWithAutoRows
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Table has fixed height and auto rows, this situation cannot be resolved, all auto rows were processed as fixed.");
          }
        }


        /// <summary>
        /// Table contains fixed and auto rows and fixed and auto columns, this situation cannot be resolved so SizingMode of all auto columns was set to Auto (because table has auto width).
        /// </summary>

        public static string FixedAndAutoRowsAndColumnsColumnsToFixed
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Table contains fixed and auto rows and fixed and auto columns, this situation cannot be resolved so SizingMode of all auto columns was set to Auto (because table has auto width).");
          }
        }


        /// <summary>
        /// Size of row or column of table depends on table size but this size specified as auto. Parent size used as width or height of table.
        /// </summary>

        public static string CyclicReferenceInTable
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Size of row or column of table depends on table size but this size specified as auto. Parent size used as width or height of table.");
          }
        }


        /// <summary>
        /// Table has no visible columns.
        /// </summary>

        public static string HasNoVisibleColumns
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Table has no visible columns.");
          }
        }


        /// <summary>
        /// Table has no visible rows.
        /// </summary>

        public static string HasNoVisibleRows
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Table has no visible rows.");
          }
        }


        /// <summary>
        /// Width of table is not equal to the sum of the columns' widths.
        /// </summary>

        public static string WidthOfTableNotEqualToTotalColumnWidth
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Width of table is not equal to the sum of the columns' widths.");
          }
        }


        /// <summary>
        /// Height of table is not equal to the sum of the rows' heights.
        /// </summary>

        public static string HeightOfTableNotEqualToTotalRowHeight
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Height of table is not equal to the sum of the rows' heights.");
          }
        }

        #endregion
      }
    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.TableVectorCollection"/> assembly.
    /// </summary>
    public static class TableVectorCollection
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Object with number [{0}] already exists.
        /// </summary>

        public static string NumberAlreadyExists
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Object with number [{0}] already exists.");
          }
        }

        #endregion
      }


    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.TableCell"/> assembly.
    /// </summary>
    public static class TableCell
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Value [{0}] is incorrect for <see cref="P:C1.FenleVel.TableCell.SpanCols"/> property it cannot be less than 1.
        /// </summary>

        public static string SpanCols
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Value [{0}] is incorrect for RenderCell.SpanCols property it cannot be less than 1.");
          }
        }


        /// <summary>
        /// Value [{0}] is incorrect for <see cref="P:C1.FenleVel.TableCell.SpanRows"/> property it cannot be less than 1.
        /// </summary>

        public static string SpanRows
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Value [{0}] is incorrect for RenderCell.SpanRows property it cannot be less than 1.");
          }
        }

        #endregion
      }

    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.TableCellCollection"/> class.
    /// </summary>
    public static class TableCellCollection
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Cell with coordinates {0}, {1} already exists.
        /// </summary>

        public static string NumbersAlreadyExists
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cell with coordinates {0}, {1} already exists.");
          }
        }

        #endregion
      }
    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.RenderArea"/> assembly.
    /// </summary>
    public static class RenderArea
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Cannot resolve dimension of <see cref="T:C1.FenleVel.RenderArea"/> specified as "auto", zero value was used.
        /// </summary>

        public static string CantResolveAutoDimension
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot resolve dimension of RenderArea specified as \"auto\", zero value was used.");
          }
        }


        /// <summary>
        /// Only a child object of the <see cref="T:C1.FenleVel.RenderArea"/> can be specified as its header.
        /// </summary>

        public static string OnlyChildCanBeHeader
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Only a child object of the RenderArea can be specified as its header.");
          }
        }

        #endregion
      }

    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.StyleCollection"/> assembly.
    /// </summary>
    public static class StyleCollection
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// <see cref="T:C1.FenleVel.StyleCollection"/> object has no owner.
        /// </summary>

        public static string NoOwner
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "StyleCollection object has no owner.");
          }
        }

        #endregion
      }
    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.ExpressionCompiler"/> assembly.
    /// </summary>
    public static class LengthExpCompiler
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Unknown object in expression, object type: [{0}].
        /// </summary>

        public static string UnknownObjectInExpression
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Unknown object in expression, object type: [{0}].");
          }
        }


        /// <summary>
        /// The length [{0}] cannot be resolved.
        /// </summary>

        public static string InvalidLength
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The length [{0}] cannot be resolved.");
          }
        }


        /// <summary>
        /// Invalid expression.
        /// </summary>

        public static string InvalidExpression
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid expression.");
          }
        }


        /// <summary>
        /// Parameter without function, position [{0}].
        /// </summary>

        public static string ParameterWithoutFunction
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Parameter without function, position [{0}].");
          }
        }


        /// <summary>
        /// Unknown operator [{0}], position [{1}].
        /// </summary>

        public static string UnknownOperation
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Unknown operator [{0}], position [{1}].");
          }
        }


        /// <summary>
        /// Unknown unary operator [{0}], position [{1}].
        /// </summary>

        public static string UnknownUnaryOperation
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Unknown unary operator [{0}], position [{1}].");
          }
        }


        /// <summary>
        /// Unknown function [{0}], position [{1}].
        /// </summary>

        public static string UnknownFunction
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Unknown function [{0}], position [{1}].");
          }
        }


        /// <summary>
        /// Invalid brackets.
        /// </summary>

        public static string InvalidBrackets
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid brackets.");
          }
        }


        /// <summary>
        /// Invalid number of operands for operation [{0}], available: [{1}], must be: [{2}].
        /// </summary>

        public static string InvalidNumberOfOperationOperands
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid number of operands for operation [{0}], available: [{1}], must be: [{2}].");
          }
        }


        /// <summary>
        /// Invalid type of operand for operation: [{0}], operand: {1}({2}).
        /// </summary>

        public static string InvalidUnaryOperationOperandType
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid type of operand for operation: [{0}], operand: {1}({2}).");
          }
        }


        /// <summary>
        /// Invalid type of operand for operation: [{0}], operand1: {1}({2}), operand2: {3}({4}).
        /// </summary>

        public static string InvalidOperationOperandType
        {
          get
          {
            // Five arguments: the operation, then operand1's value and type, then operand2's value
            // and type.
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid type of operand for operation: [{0}], operand1: {1}({2}), operand2: {3}({4}).");
          }
        }


        /// <summary>
        /// Error during executing of function [{0}], count of parameters: [{1}].
        /// </summary>

        public static string ErrorInFunction
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Error during executing of function [{0}], count of parameters: [{1}].");
          }
        }


        /// <summary>
        /// Value of identificator [{0}] cannot be calculated.
        /// </summary>

        public static string InvalidIdent
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Value of identificator [{0}] cannot be calculated.");
          }
        }


        /// <summary>
        /// Invalid number [{0}], position: [{1}].
        /// </summary>

        public static string InvalidNumber
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid number [{0}], position: [{1}].");
          }
        }

        #endregion
      }


    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.RenderFragment"/> assembly.
    /// </summary>
    public static class RenderFragment
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Other object has initialized the resolving of "child dimension" of this object, possible cyclic reference. Requested dimension: [{0}].
        /// </summary>
        public static string ChildCoordOrSizeRequested
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Other object has initialized the resolving of \"child dimension\" of this object, possible cyclic reference. Requested dimension: [{0}].");
          }
        }


        /// <summary>
        /// Only <see cref="P:C1.FenleVel.RenderObject.X"/>, <see cref="P:C1.FenleVel.RenderObject.Y"/>, <see cref="P:C1.FenleVel.RenderObject.Width"/> and <see cref="P:C1.FenleVel.RenderObject.Height"/> of object can be specified as auto.
        /// </summary>

        public static string DimensionCantBeAuto
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Only X, Y, Width and Height of object can be specified as auto.");
          }
        }


        /// <summary>
        /// Reference [{0}] cannot be resolved, default dimension cannot be translated to real dimension.
        /// </summary>

        public static string DefaultDimension
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Reference [{0}] cannot be resolved, default dimension cannot be translated to real dimension.");
          }
        }


        /// <summary>
        /// Dimension [{0}] cannot be resolved (reference: [{1}]). Invalid reference.
        /// </summary>

        public static string InvalidReference
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Dimension [{0}] cannot be resolved (reference: [{1}]). Invalid reference.");
          }
        }


        /// <summary>
        /// Dimension [{0}] cannot be resolved (reference: [{1}]). Current column is <see langword="null"/>, the current page was used.
        /// </summary>

        public static string CurrentColumnIsNull
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Dimension [{0}] cannot be resolved (reference: [{1}]). Current column is null, the current page was used.");
          }
        }


        /// <summary>
        /// Dimension [{0}] cannot be resolved (reference: [{1}]). Column number is to big, the last column was used.
        /// </summary>

        public static string ColumnNoIsInvalid
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Dimension [{0}] cannot be resolved (reference: [{1}]). Column number is to big, the last column was used.");
          }
        }


        /// <summary>
        /// Dimension [{0}] cannot be resolved (reference: [{1}]). Page number is invalid, the current page was used.
        /// </summary>

        public static string PageNoIsInvalid
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Dimension [{0}] cannot be resolved (reference: [{1}]). Page number is invalid, the current page was used.");
          }
        }


        /// <summary>
        /// Dimension [{0}] cannot be resolved (reference: [{1}]). Page index is invalid, the current page was used.
        /// </summary>

        public static string PageIndexIsInvalid
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Dimension [{0}] cannot be resolved (reference: [{1}]). Page index is invalid, the current page was used.");
          }
        }


        /// <summary>
        /// Dimension [{0}] cannot be resolved (reference: [{1}]). Object with name [{2}] is not found.
        /// </summary>

        public static string NameNotFound
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Dimension [{0}] cannot be resolved (reference: [{1}]). Object with name [{2}] is not found.");
          }
        }


        /// <summary>
        /// Dimension [{0}] cannot be resolved (reference: [{1}]). Object with index [{2}] is not found.
        /// </summary>

        public static string IndexNotFound
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Dimension [{0}] cannot be resolved (reference: [{1}]). Object with index [{2}] is not found.");
          }
        }


        /// <summary>
        /// Dimension [{0}] cannot be resolved (reference [{1}]. Object cannot refers to dimension [{2}] of [{3}].
        /// </summary>

        public static string DimensionCantBeReferenced
        {
          get
          {
            // Four arguments. The first two describe the dimension being resolved and its
            // reference; the last two name the dimension and the object it referred to.
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Dimension [{0}] cannot be resolved (reference [{1}]. Object cannot refers to dimension [{2}] of [{3}].");
          }
        }


        /// <summary>
        /// Dimension [{0}] cannot be resolved (reference: [{1}]). Invalid expression. Details: [{2}].
        /// </summary>

        public static string InvalidExpression
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Dimension [{0}] cannot be resolved (reference: [{1}]). Invalid expression. Details: [{2}]");
          }
        }


        /// <summary>
        /// Dimension [{0}] cannot be resolved (reference: [{1}]). Cyclic reference detected.
        /// </summary>

        public static string CyclicReference
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Dimension [{0}] cannot be resolved (reference: [{1}]). Cyclic reference detected.");
          }
        }


        /// <summary>
        /// Dimension [{0}] cannot be resolved (reference: [{1}]). <see cref="P:C1.FenleVel.RenderObject.Spacing"/>, <see cref="P:C1.FenleVel.RenderObject.Padding"/> or border can be specified in absolute units only.
        /// </summary>

        public static string OffsetNotAbs
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Dimension [{0}] cannot be resolved (reference: [{1}]). Spacing, padding or border can be specified in absolute units only.");
          }
        }

        #endregion
      }
    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.PageAreaTitle"/> assembly.
    /// </summary>
    public static class PageAreaTitle
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Height defined as [{0}] but it can be specified as <see cref="P:C1.FenleVel.Unit.Auto"/> or in absolute units only. <see cref="P:C1.FenleVel.Unit.Default"/>.Auto value was used.
        /// </summary>

        public static string Height
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Height defined as [{0}] but it can be specified as auto or in absolute units only. Default Unit.Auto value was used.");
          }
        }

        #endregion
      }
    }



    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.PageArea"/> class.
    /// </summary>
    public static class PageArea
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Spacing of column defined as [{0}] but it can be specified in absolute units only. This value was ignored and [{1}] used.
        /// </summary>

        public static string ColumnSpacingNotAbs
        {
          get
          {
            // {1} receives the value that was used in place of the rejected spacing given as {0}.
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Spacing of column defined as [{0}] but it can be specified in absolute units only. This value was ignored and [{1}] used.");
          }
        }


        /// <summary>
        /// Width of column defined as [{0}] but it can be specified as <see cref="P:C1.FenleVel.Unit.Auto"/> or in absolute units only. This value was ignored and <see cref="P:C1.FenleVel.Unit.Default"/>.<see cref="P:C1.FenleVel.Unit.Auto"/> used.
        /// </summary>

        public static string ColumnWidth
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Width of column defined as [{0}] but it can be specified as auto or in absolute units only. This value was ignored and Unit.Auto used.");
          }
        }

        #endregion
      }
    }



    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.RenderRichText"/> assembly.
    /// </summary>
    public static class RenderRichText
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// <see cref="T:C1.FenleVel.RenderRichText"/> does not support <see cref="P:C1.FenleVel.RenderBaseText.AutoWidth"/>.
        /// </summary>

        public static string AutoWidthIsNotSupported
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "RenderRichText does not support AutoWidth.");
          }
        }

        #endregion
      }

    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.C1PrintDocument.PageCollection"/> assembly.
    /// </summary>
    public static class PageCollection
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Page with logical coordinates ({0}, {1}) already exists.
        /// </summary>

        public static string PageAlreadyExists
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Page with logical coordinates ({0}, {1}) already exists.");
          }
        }

        #endregion
      }
    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.ResolvedInfo"/> assembly.
    /// </summary>
    public static class ResolvedInfo
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// LeftTopPageArea not resolved.
        /// </summary>

        public static string LeftTopPageAreaNotResolved
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "LeftTopPageArea not resolved.");
          }
        }


        /// <summary>
        /// RightBottomPageArea not resolved.
        /// </summary>

        public static string RightBottomPageAreaNotResolved
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "RightBottomPageArea not resolved.");
          }
        }


        /// <summary>
        /// Dimension [{0}] is not resolved.
        /// </summary>

        public static string DimensionNotResolved
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Dimension [{0}] is not resolved.");
          }
        }


        /// <summary>
        /// Unsupported dimension: [{0}].
        /// </summary>

        public static string UnsupportedDimension
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Unsupported dimension: [{0}].");
          }
        }

        #endregion
      }
    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.DocumentTitle"/> assembly.
    /// </summary>
    public static class DocumentTitle
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Page layout cannot be changed within Page header, page footer, watermark or overlay, action was ignored.
        /// </summary>

        public static string DoLayoutChange
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Page layout cannot be changed within Page header, page footer, watermark or overlay, action was ignored.");
          }
        }

        #endregion
      }
    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.IDocumentBody"/> assembly.
    /// </summary>
    public static class DocumentBody
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// <see cref="T:C1.FenleVel.RenderObject"/> is already resolved.
        /// </summary>

        public static string RenderObjectAlreadyResolved
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "RenderObject is already resolved.");
          }
        }


        /// <summary>
        /// The <see cref="P:C1.FenleVel.RenderObject.DataBinding"/> cannot be specified for <see cref="T:C1.FenleVel.RenderParagraph"/> used in RenderInlineBegin(...), RenderInlineXXX(...) methods.
        /// </summary>

        public static string DataBindingWithInline
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The DataBinding cannot be specified for RenderParagraph used in RenderInlineBegin(...), RenderInlineXXX(...) methods.");
          }
        }


        /// <summary>
        /// The auto position of object cannot be calculated by the <see cref="T:C1.FenleVel.IDocumentBody"/> object.
        /// </summary>

        public static string GetChildAutoPos
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The auto position of object cannot be calculated by the DocumentBody object.");
          }
        }


        /// <summary>
        /// The height of page is changed during splitting of object [{0}] horizontally.
        /// </summary>

        public static string HeightOfPageChangedDuringSplittingHorz
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The height of page is changed during splitting of object [{0}] horizontally.");
          }
        }


        /// <summary>
        /// The count of columns is changed during splitting of object [{0}] horizontally.
        /// </summary>

        public static string ColumnsCountChangedDuringSplittingHorz
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The count of columns is changed during splitting of object [{0}] horizontally.");
          }
        }


        /// <summary>
        /// The width of page is changed during splitting of object [{0}] vertically and horizontally.
        /// </summary>

        public static string WidthOfPageChangedDuringSplittingVertHorz
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The width of page is changed during splitting of object [{0}] vertically and horizontally.");
          }
        }


        /// <summary>
        /// The count of columns is changed during splitting of object [{0}] vertically and horizontally.
        /// </summary>

        public static string ColumnsCountChangedDuringSplittingVertHorz
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The count of columns is changed during splitting of object [{0}] vertically and horizontally.");
          }
        }
        /// <summary>
        /// Current stacking is [{0}], new line can be started only in inline flow.
        /// </summary>

        public static string NewInlineLineCanBeUsedOnlyInInlineFlow
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Current stacking is [{0}], new line can be started only in inline flow.");
          }
        }


        /// <summary>
        /// Only objects with auto height can be re-resolved (when page settings is changed on vertical splitting).
        /// </summary>

        public static string ReresolvingOfNonAutoHeightObject
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Only objects with auto height can be re-resolved (when page settings is changed on vertical splitting).");
          }
        }


        /// <summary>
        /// Object cannot be rendered with <see cref="M:C1.FenleVel.C1PrintDocument.RenderBlock(System.Collections.Generic.IEnumerable{C1.FenleVel.RenderObject},C1.FenleVel.RenderObject)"/> method, its coordinares are not <see cref="P:C1.FenleVel.Unit.Auto"/>.
        /// </summary>

        public static string RenderBlock
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Object cannot be rendered with RenderBlock() method, its coordinares are not auto.");
          }
        }


        /// <summary>
        /// Coordinates of object cannot be <see cref="P:C1.FenleVel.Unit.Auto"/> when <see cref="M:C1.FenleVel.C1PrintDocument.RenderDirect(System.Collections.Generic.IEnumerable{C1.FenleVel.RenderObject},C1.FenleVel.RenderObject)"/> method is used.
        /// </summary>

        public static string RenderDirect
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Coordinates of object cannot be auto when RenderDirect() method is used.");
          }
        }

        #endregion
      }
    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.ResolvedPage"/> assembly.
    /// </summary>
    public static class ResolvedPage
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Width of page defined as [{0}] but it must be specified in absolute units.
        /// </summary>

        public static string PageWidthNotAbs
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Width of page defined as [{0}] but it must be specified in absolute units.");
          }
        }


        /// <summary>
        /// Height of page defined as [{0}] but it must be specified in absolute units.
        /// </summary>

        public static string PageHeightNotAbs
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Height of page defined as [{0}] but it must be specified in absolute units.");
          }
        }


        /// <summary>
        /// Left margin of page defined as [{0}] but it must be specified in absolute units.
        /// </summary>

        public static string LeftMarginNotAbs
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Left margin of page defined as [{0}] but it must be specified in absolute units.");
          }
        }


        /// <summary>
        /// Top margin of page defined as [{0}] but it must be specified in absolute units.
        /// </summary>

        public static string TopMarginNotAbs
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Top margin of page defined as [{0}] but it must be specified in absolute units.");
          }
        }


        /// <summary>
        /// Right margin of page defined as [{0}] but it must be specified in absolute units.
        /// </summary>

        public static string RightMarginNotAbs
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Right margin of page defined as [{0}] but it must be specified in absolute units.");
          }
        }


        /// <summary>
        /// Bottom margin of page defined as [{0}] but it must be specified in absolute units.
        /// </summary>

        public static string BottomMarginNotAbs
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Bottom margin of page defined as [{0}] but it must be specified in absolute units.");
          }
        }

        #endregion
      }
    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.Unit"/> assembly.
    /// </summary>
    public static class Unit
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Length [{0}] cannot be represented as number.
        /// </summary>

        public static string ValueIsNotNumber
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Length [{0}] cannot be represented as number.");
          }
        }


        /// <summary>
        /// <see cref="T:C1.FenleVel.Unit"/> structure cannot be created from <see langword="null"/>.
        /// </summary>

        public static string CantBuildUnitFromNull
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Unit structure cannot be created from null.");
          }
        }


        /// <summary>
        /// <see cref="T:C1.FenleVel.Unit"/> structure cannot be created from object of type [{0}].
        /// </summary>

        public static string CantBuildUnitFromType
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Unit structure cannot be created from object of type [{0}].");
          }
        }


        /// <summary>
        /// <see cref="T:C1.FenleVel.Unit"/> is not absolute.
        /// </summary>

        public static string UnitIsNotAbs
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Unit is not absolute.");
          }
        }


        /// <summary>
        /// Cannot convert value to pixels.
        /// </summary>

        public static string CantConvertToPixels
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot convert value to pixels.");
          }
        }


        /// <summary>
        /// Cannot convert value from pixels.
        /// </summary>

        public static string CantConvertFromPixels
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot convert value from pixels.");
          }
        }

        #endregion
      }
    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.Length"/> assembly.
    /// </summary>
    public static class LengthBase
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// <see cref="T:C1.FenleVel.Length"/> cannot be created from an empty string.
        /// </summary>

        public static string EmptyString
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "LengthBase cannot be created from an empty string.");
          }
        }


        /// <summary>
        /// <see cref="T:C1.FenleVel.LengthAbs"/> cannot be created from [{0}].
        /// </summary>

        public static string ParseLengthAbsInvalidString
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "LengthAbs cannot be created from [{0}].");
          }
        }


        /// <summary>
        /// <see cref="T:C1.FenleVel.LengthAbs"/> cannot be created from [{0}], unsupported units [{1}].
        /// </summary>

        public static string ParseLengthAbsUnsupportedUnits
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "LengthAbs cannot be created from [{0}], unsupported units [{1}].");
          }
        }


        /// <summary>
        /// <see cref="T:C1.FenleVel.LengthRef"/> cannot be created from string: [{0}].
        /// </summary>

        public static string ParseLengthRefInvalidString
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "LengthRef cannot be created from string: [{0}].");
          }
        }


        /// <summary>
        /// <see cref="T:C1.FenleVel.LengthExp"/> cannot be created from string: [{0}]. Error: [{1}].
        /// </summary>

        public static string ParseLengthExpInvalidString
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "LengthExp cannot be created from string: [{0}]. Error: [{1}].");
          }
        }

        #endregion
      }
    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.Utils"/> assembly.
    /// </summary>
    public static class Utils
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// <see cref="F:C1.FenleVel.UnitTypeEnum.Default"/> cannot be converted to twips.
        /// </summary>

        public static string DefaultToTwips
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "UnitTypeEnum.Default cannot be converted to twips.");
          }
        }


        /// <summary>
        /// Twips cannot be converted to <see cref="F:C1.FenleVel.UnitTypeEnum.Default"/>.
        /// </summary>

        public static string TwipsToDefault
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Twips cannot be converted to UnitTypeEnum.Default.");
          }
        }


        /// <summary>
        /// Unsupported unit of measurement: [{0}].
        /// </summary>

        public static string UnsupportedUnits
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Unsupported unit of measurement: [{0}].");
          }
        }


        /// <summary>
        /// [{0}] cannot be converted to <see cref="T:System.Drawing.GraphicsUnit"/>.
        /// </summary>

        public static string UnitTypeEnumToGraphicsUnit
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "[{0}] cannot be converted to GraphicsUnit.");
          }
        }


        /// <summary>
        /// [{0}] cannot be converted to <see cref="T:C1.FenleVel.UnitTypeEnum"/>.
        /// </summary>

        public static string GraphicsUnitToUnitTypeEnum
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "[{0}] cannot be converted to UnitTypeEnum.");
          }
        }

        #endregion
      }
    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.RenderObject"/> assembly.
    /// </summary>
    public static class RenderObject
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings
        /// <summary>
        /// [{0}] cannot be used as a coordinate of an object because it uses 'auto' in the expression.
        /// </summary>

        public static string InvalidCoordWithAuto
        {
          get
          {
            // The escaped single quotes produce plain ' characters in the text.
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "[{0}] cannot be used as a coordinate of an object because it uses \'auto\' in the expression.");
          }
        }


        /// <summary>
        /// <see cref="P:C1.FenleVel.RenderObject.KeepTogether"/> property cannot be set to the current object.
        /// </summary>

        public static string CantBeKeepTogetherWithSelf
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "KeepTogether property cannot be set to the current object.");
          }
        }


        /// <summary>
        /// Object assigned to <see cref="P:C1.FenleVel.RenderObject.KeepTogether"/> property must have the same parent as the current object.
        /// </summary>

        public static string KeepTogetherObjectsShouldHaveSameParent
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Object assigned to KeepTogether property must have the same parent as the current object.");
          }
        }


        /// <summary>
        /// <see cref="P:C1.FenleVel.RenderObject.Width"/> and <see cref="P:C1.FenleVel.RenderObject.Height"/> parameters of <see cref="M:C1.FenleVel.RenderObject.CalcSize(C1.FenleVel.Unit,C1.FenleVel.Unit,C1.FenleVel.ICalcSizeHandler)"/> method should be specified in absolute units or as <see cref="P:C1.FenleVel.Unit.Auto"/>.
        /// </summary>

        public static string InvalidParameterForCalcSize
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Width and Height parameters of CalcSize(...) method should be specified in absolute units or as auto.");
          }
        }


        /// <summary>
        /// <see cref="T:C1.FenleVel.RenderObject"/> [{0}] has no fragments.
        /// </summary>

        public static string ObjectHasNoFragments
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "RenderObject [{0}] has no fragments.");
          }
        }


        /// <summary>
        /// To calculate the auto sizes of object add it to the document.
        /// </summary>

        public static string AutoSizeWithNoDocument
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "To calculate the auto sizes of object add it to the document.");
          }
        }


        /// <summary>
        /// Auto sizes cannot be calculated for resolved object.
        /// </summary>
        public static string AutoSizeWithGenerated
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Auto sizes cannot be calculated for resolved object.");
          }
        }

        /// <summary>
        /// Data binding defined for object in cell of table, this data binding was ignored.
        /// </summary>
        public static string DataBindingInCell
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Data binding defined for object in cell of table, this data binding was ignored.");
          }
        }


        /// <summary>
        /// <see cref="T:C1.FenleVel.RenderBarCode"/> BarCodeType cannot be set to None.
        /// </summary>

        public static string InvalidBarCodeNone
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "RenderBarCode.BarCodeType cannot be set to BarCodeType.None.");
          }
        }

        #endregion
      }
    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.NamedCollection"/> assembly.
    /// </summary>
    public static class NamedCollection
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// Item with name [{0}] already exists.
        /// </summary>

        public static string NameAlreadyExists
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Item with name [{0}] already exists.");
          }
        }

        #endregion
      }
    }




    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.C1RichText"/> assembly.
    /// </summary>
    public static class C1RichText
    {
      /// <summary>
      /// Provides access to localizable messages and strings that are used when throwing exception (and indicating errors).
      /// </summary>
      public static class Errors
      {
        #region Plain strings

        /// <summary>
        /// RTF text is not valid.
        /// </summary>

        public static string InvalidRtfText
        {
          get
          {
            return StringsManager.GetString(MethodBase.GetCurrentMethod(), "RTF text is not valid.");
          }
        }

        #endregion
      }
    }





    /// <summary>
    /// Provides access to localizable messages and strings used in the <see cref="T:C1.FenleVel.BarCodeStrings"/> class.
    /// </summary>
    public static class BarCodeStrings
    {
      #region Plain strings

      /// <summary>
      /// BarCode cannot be rendered on the specified device (printer or screen), try increasing SizeOptions.ModuleSize.
      /// </summary>

      public static string ResolutionTooSmall
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "BarCode cannot be rendered on the specified device (printer or screen), try increasing SizeOptions.ModuleSize.");
        }
      }


      /// <summary>
      /// RenderBarCode cannot be used to render barcode [{0}], use RenderBarCodeEx instead.
      /// </summary>

      public static string UnsupportedBarCode
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "RenderBarCode cannot be used to render barcode [{0}], use RenderBarCodeEx instead.");
        }
      }


      /// <summary>
      /// SupplementSpacing should be greater than 0.
      /// </summary>

      public static string SupplementSpacingOutOfRange
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "SupplementSpacing should be greater than 0.");
        }
      }


      /// <summary>
      /// Barcode [{0}] cannot be drawn in specified bounds.
      /// </summary>

      public static string AreaTooSmall
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Barcode [{0}] cannot be drawn in specified bounds.");
        }
      }


      /// <summary>
      /// {0} barcode does not support UseCompatibleBarcodes, please set it to false.
      /// </summary>

      public static string BarCodeNotSupported
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "{0} barcode does not support UseCompatibleBarcodes, please set it to false.");
        }
      }


      /// <summary>
      /// BarHeight should be greater than 0.
      /// </summary>

      public static string BarHeightOutOfRange
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "BarHeight should be greater than 0.");
        }
      }


      /// <summary>
      /// NarrowBarWidth should be greater than 0.
      /// </summary>

      public static string NarrowBarWidthOutOfRange
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "NarrowBarWidth should be greater than 0.");
        }
      }


      /// <summary>
      /// NarrowWideRatio is out of range (should be 0 or between 2 and 3).
      /// </summary>

      public static string NarrowWideRatioOutOfRange
      {
        get
        {
          // The default text says a ratio is valid when it is 0 or between 2 and 3. This string
          // only states that range; any check happens where the text is used.
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "NarrowWideRatio is out of range (should be 0 or between 2 and 3).");
        }
      }


      /// <summary>
      /// Invalid barcode data.
      /// </summary>

      public static string BarCodeErrorInvalidData
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid barcode data.");
        }
      }
      #endregion
    }

  }
}

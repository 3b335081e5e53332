using Evdania.Business.Framework;
using Evdania.Extran.Database;
using System;
using System.ComponentModel; 

namespace Evdania.Extran.Data.DataObjects
{
   /// <summary>
   /// Datenstruktur des ExtranObjektes GipsAdditionalResultDbLoadConfDO
   ///<para>Objekt ist stark typisiert und verfügt über </para><para> - ResultOutputAttribut,</para><para> - DBModelAttribut.</para>
   /// </summary>
   [Serializable]
   [Description("")]
   [ResultOutputAttribute("GipsAdditionalResultDbLoadConf", true)]
   [DBModelAttribute("GipsAdditionalResultDbLoadConf", true)]
   public class GipsAdditionalResultDbLoadConfDO : EvdaniaObjektDO
   {
      #region GipsAdditionalResultDbLoadConfDO Members

      #region GipsAdditionalResultDbLoadConfDO Felder

      /// <summary>
      /// Der Wert von Attribut filePath
      /// </summary>
      protected string m_filePath;

      /// <summary>
      /// Der Wert von Attribut filePath vor einer evt. vorgenommenen Änderung
      /// </summary>
      protected string m_filePathOld;

      /// <summary>
      /// Der Wert von Attribut shouldLoad
      /// </summary>
      protected bool m_shouldLoad;

      /// <summary>
      /// Der Wert von Attribut shouldLoad vor einer evt. vorgenommenen Änderung
      /// </summary>
      protected bool m_shouldLoadOld;

      /// <summary>
      /// Der Wert von Attribut isStandardDb
      /// </summary>
      protected bool m_isStandardDb;

      /// <summary>
      /// Der Wert von Attribut isStandardDb vor einer evt. vorgenommenen Änderung
      /// </summary>
      protected bool m_isStandardDbOld;

      #endregion

      #region GipsAdditionalResultDbLoadConfDO Eigenschaften

      #region Eigenschaften der Reiter des Dialogs

      //--IDialogParameterMetaDataStart--
      //Es können nur Änderungen zu einzeiligen oder Very-User-Attributeigenschaften vorgenommen werden, da der Dialog im Designmodus geöffnet ist.
      //Um alle Änderungen vornehmen zu können, ist die Tastenkombination für "Exit Design Mode" auszulösen.

      

      //--IDialogParameterMetaDataEnd--

      #endregion

      /// <summary>
      /// Return help ID for context help
      /// </summary>
      /// <returns></returns>
      public override int GetHelpId()
      {
         // 0 means no context help topic has been assigned yet.
         return 0; //define string id in ResourceLibrary vs5 project
      }

      #region filePath

      //--EvdaniaPropertyStart- 
      //Das Ändern von Kommentaren sowie Wertzuweisungen bei Very-User-Properties führt zum Überschreiben der geänderten Werte beim Generieren der Datei.
      //Um dies zu verhindern, ist dieser Bereich nicht editierbar gesetzt.
      //Hilfe zu Very-User-Properties erhalten Sie in der Dokumentation unter "Objektstruktur-Designer".
      /// <summary>
      /// Files to be imported as an additional result database
      /// </summary>
      [DBModel(256)]
      [Description("")]
      [EvdaniaMetaData("GipsAdditionalResultDbLoadConfDO_filePath", -1, false, true, true, false, false, 256, true)]
      public string filePath
      {
          get
          {
              return m_filePath;
          }
          set
          {
              // The same setter pattern is used for all three properties: assigning an equal value
              // does nothing, with no modified flag and no events. A real change marks the object
              // modified before the field is written, then raises Started, Changed and Finished in
              // that order, all after the new value is stored.
              bool loc_Modifiziert = false;
              // For strings this compares values and handles null, so setting null over null
              // counts as unchanged, while null and an empty string count as different.
              if (value != m_filePath)
              {
                  // The modified flag is set before the assignment, so code reacting to it still
                  // sees the previous value in the field.
                  SetModified();
                  m_filePath = value;
                  loc_Modifiziert = true;
              }
              if (loc_Modifiziert)
              {
                  // Listeners get the Started notification only after the field already holds the
                  // new value.
                  NotifyPropertyChangedStarted("filePath");
              }
              if (loc_Modifiziert)
              {
                  NotifyPropertyChanged("filePath");
                  NotifyPropertyChangedFinished("filePath");
              }
          }
      }
      //--EvdaniaPropertyEnd-- 

      #endregion filePath

      #region shouldLoad

      //--EvdaniaPropertyStart- 
      //Das Ändern von Kommentaren sowie Wertzuweisungen bei Very-User-Properties führt zum Überschreiben der geänderten Werte beim Generieren der Datei.
      //Um dies zu verhindern, ist dieser Bereich nicht editierbar gesetzt.
      //Hilfe zu Very-User-Properties erhalten Sie in der Dokumentation unter "Objektstruktur-Designer".
      /// <summary>
      /// Flag to indicate that this additional result should be loaded
      /// </summary>
      [DBModel("bool")]
      [Description("")]
      [EvdaniaMetaData("GipsAdditionalResultDbLoadConfDO_shouldLoad", -1, false, true, false, false, false, -1, false)]
      public bool shouldLoad
      {
          get
          {
              return m_shouldLoad;
          }
          set
          {
              bool loc_Modifiziert = false;
              // bool compare; repeated writes of the same flag trigger no save or notification.
              if (value != m_shouldLoad)
              {
                  SetModified();
                  m_shouldLoad = value;
                  loc_Modifiziert = true;
              }
              if (loc_Modifiziert)
              {
                  NotifyPropertyChangedStarted("shouldLoad");
              }
              if (loc_Modifiziert)
              {
                  NotifyPropertyChanged("shouldLoad");
                  NotifyPropertyChangedFinished("shouldLoad");
              }
          }
      }
      //--EvdaniaPropertyEnd-- 

      #endregion shouldLoad

      #region isStandardDb

      //--EvdaniaPropertyStart- 
      //Das Ändern von Kommentaren sowie Wertzuweisungen bei Very-User-Properties führt zum Überschreiben der geänderten Werte beim Generieren der Datei.
      //Um dies zu verhindern, ist dieser Bereich nicht editierbar gesetzt.
      //Hilfe zu Very-User-Properties erhalten Sie in der Dokumentation unter "Objektstruktur-Designer".
      /// <summary>
      /// Flag to indicate that this additonal result is a standard or a user result database
      /// </summary>
      [DBModel("bool")]
      [Description("")]
      [EvdaniaMetaData("GipsAdditionalResultDbLoadConfDO_isStandardDb", -1, false, true, false, false, false, -1, false)]
      public bool isStandardDb
      {
          get
          {
              return m_isStandardDb;
          }
          set
          {
              bool loc_Modifiziert = false;
              if (value != m_isStandardDb)
              {
                  SetModified();
                  m_isStandardDb = value;
                  loc_Modifiziert = true;
              }
              if (loc_Modifiziert)
              {
                  NotifyPropertyChangedStarted("isStandardDb");
              }
              if (loc_Modifiziert)
              {
                  NotifyPropertyChanged("isStandardDb");
                  NotifyPropertyChangedFinished("isStandardDb");
              }
          }
      }
      //--EvdaniaPropertyEnd-- 

      #endregion isStandardDb

      /// <summary>
      /// Gets or sets a value indicating whether ResultOutput
      /// </summary>
      protected override bool ResultOutput
      {
          // Always true, so every instance is also written to the result table named below.
          get { return true; }
      }

      /// <summary>
      /// Gets ResultTable
      /// </summary>
      protected override string ResultTable
      {
          get
          {
              // This name must match the ResultOutputAttribute name on the class.
              return "GipsAdditionalResultDbLoadConf";
          }
      }

      private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
      {
          //--EvdaniaDBInit-- 
          //Die Bereiche für Ein- und Ausgabe-Properties dürfen nicht editiert werden, da sonst die Bindung zur Datenbank nicht mehr besteht. In diesen Bereichen können nur Kommentare geändert werden. 
          //Hilfe zu Ein- und Ausgabe-Properties erhalten Sie in der Dokumentation unter "Objektstruktur-Designer".
          command.Parameters["@Name"].Value = Name;
          command.Parameters["@Id"].Value = Id;
          command.Parameters["@Kommentar"].Value = Kommentar;
          // LastModified goes through the converter with the command, so the value handed to the
          // provider depends on the command it is bound to rather than being a raw DateTime.
          command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
          // Parameter sets differ between statements: "@Original_Id" is only present on commands
          // that match an existing row, so it is filled only when the command defines it, and the
          // lookup key is always the current Id.
          if (command.Parameters.IndexOf("@Original_Id") >= 0)
          {
              command.Parameters["@Original_Id"].Value = Id;
          }
          command.ExecuteNonQuery();
      }

      /// <summary>
      /// Gets a value indicating whether ModelOutput
      /// </summary>
      protected override bool ModelOutput
      {
          // Always true, so every instance is written to the model table as well.
          get { return true; }
      }

      private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
      {
          //--EvdaniaDBInit-- 
          //Die Bereiche für Ein- und Ausgabe-Properties dürfen nicht editiert werden, da sonst die Bindung zur Datenbank nicht mehr besteht. In diesen Bereichen können nur Kommentare geändert werden. 
          //Hilfe zu Ein- und Ausgabe-Properties erhalten Sie in der Dokumentation unter "Objektstruktur-Designer".
          command.Parameters["@filePath"].Value = filePath;
          command.Parameters["@shouldLoad"].Value = shouldLoad;
          command.Parameters["@isStandardDb"].Value = isStandardDb;
          command.Parameters["@Name"].Value = Name;
          command.Parameters["@Id"].Value = Id;
          command.Parameters["@Kommentar"].Value = Kommentar;
          command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
          if (command.Parameters.IndexOf("@Original_Id") >= 0)
          {
              command.Parameters["@Original_Id"].Value = Id;
          }
          command.ExecuteNonQuery();
      }

      /// <summary>
      /// Kopiert aktuelle Attribute in alte Attribute
      /// Dies darf nur beim save von einem unmodifizierten Objekt erfolgen
      /// </summary>
      protected override void Copy2Old()
      {
          // Snapshots the editable fields so that CopyFromOld can undo later edits; Id and
          // LastModified are not part of the snapshot.
          m_filePathOld = m_filePath;
	      m_shouldLoadOld = m_shouldLoad;
	      m_isStandardDbOld = m_isStandardDb;
	      m_NameOld = m_Name;

m_KommentarOld = m_Kommentar;
      }

      /// <summary>
      /// Überträgt Attribute aus alten Attributen
      /// </summary>
      protected override void CopyFromOld()
      {
          // Restoring goes through the property setters, so each field that differs from its saved
          // value calls SetModified and raises change notifications; fields that already equal
          // their saved value stay silent. Id and LastModified are not restored.
          filePath = m_filePathOld;
	      shouldLoad = m_shouldLoadOld;
	      isStandardDb = m_isStandardDbOld;
	      Name = m_NameOld;

Kommentar = m_KommentarOld;
      }

      /// <summary>
      /// Erstellt SQL Anweisung, deren Ausführung die Modellierungsobjekte in
      /// die Datenbank penetriert
      /// </summary>
      /// <typeparam name="DBAttributeTyp">DBAttributeTyp, für den das SQL erstellt werden soll</typeparam>
      /// <param name="command">SQLCommand, dessen Eigenschaften gesetzt werden sollen (Parameter)</param>
      protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
      {
          // ResultOutputAttribut
          if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
          {
              ExecuteDbCommandResult(command);
              return;
          }
          // DBModelAttribut
          ExecuteDbCommandStamm(command);
      }

      #endregion GipsAdditionalResultDbLoadConfDO Eigenschaften

      #endregion GipsAdditionalResultDbLoadConfDO Members
   }
}

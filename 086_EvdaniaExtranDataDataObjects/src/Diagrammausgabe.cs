/*
 * Diagrammausgabe is a persisted object, with a node flag IstKnoten, that refers to an
 * ExtranParametersatzDO by name. The name string Parametersatz and the object ParametersatzRef are
 * kept in step. Setting the name resolves the object through SetReferenceName, and setting the
 * object updates the name through SetReference; both paths then rerun the non-optional reference
 * rule. DeleteOrphaned removes every instance whose reference is null.
 * EqualityComparerDiagrammausgabe compares instances by Name and IstKnoten only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;

using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    [Serializable]
    [Description("Enthält im Name die Bezeichnungen eines Objektes, für das eine Diagrammausgabe erfolgen soll.")]
    [ResultOutput("Diagrammausgabe", true)]
    [DBModel("Diagrammausgabe", true)]
    public class Diagrammausgabe : EvdaniaObjektDO
    {
        protected bool m_IstKnoten;
        protected bool m_IstKnotenOld;
        protected string m_Parametersatz;
        protected string m_ParametersatzOld;
        /// <summary>
        /// This holds the object resolved from m_Parametersatz. It has no *Old snapshot; restoring
        /// Parametersatz resolves it again.
        /// </summary>
        private ExtranParametersatzDO m_ParametersatzRef;

        public static ValidationRule<Diagrammausgabe> ruleDiagrammausgabeParametersatzRef;

        static Diagrammausgabe()
        {
            // The rule validates m_ParametersatzRef with a single error-level CheckReference
            // marked Optional = false, so an unresolved reference fails validation.
            ruleDiagrammausgabeParametersatzRef = new ValidationRule<Diagrammausgabe>(
                entity => ruleDiagrammausgabeParametersatzRef.Validate<ExtranParametersatzDO>(entity, entity.m_ParametersatzRef),
                new CheckElement[]
                {
                    new CheckReference
                    {
                        Reference = "Parametersatz",
                        Typ = ValidationType.Error,
                        Optional = false,
                        Category = "",
                        ErrorNumber = ""
                    }
                },
                "ruleDiagrammausgabeParametersatzRef".GetHashCode(),
                "Parametersatz");
        }

        public Diagrammausgabe()
        {
        }

        /// <summary>
        /// Matching objects are collected into a list first and then deleted one by one. When no
        /// instance has a null reference, nothing is deleted.
        /// </summary>
        public static void DeleteOrphaned(EvdaniaSystem evdaniaSystem)
        {
            List<Diagrammausgabe> orphans = evdaniaSystem.GetList<Diagrammausgabe>(z => z.ParametersatzRef is null);
            foreach (IBusinessEntity orphan in orphans)
            {
                evdaniaSystem.Delete(orphan);
            }
        }

        public override int GetHelpId()
        {
            return 0;
        }

        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("Diagrammausgabe_IstKnoten", -1, false, true, true, false, false, -1, true)]
        public bool IstKnoten
        {
            get { return m_IstKnoten; }
            set
            {
                bool changed = false;
                if (value != m_IstKnoten)
                {
                    SetModified();
                    m_IstKnoten = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("IstKnoten");
                    NotifyPropertyChanged("IstKnoten");
                    NotifyPropertyChangedFinished("IstKnoten");
                }
            }
        }

        [ResultOutput(30)]
        [DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("Diagrammausgabe_Parametersatz", -1, false, false, false, false, true, 30, true)]
        public string Parametersatz
        {
            get { return m_Parametersatz; }
            set
            {
                bool changed = false;
                // Trimming happens only when a system is attached and its TrimEnd flag is set. For
                // example, "PS1  " becomes "PS1", which then equals a stored "PS1", so it counts
                // as no change.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }
                if (value != m_Parametersatz)
                {
                    SetModified();
                    m_Parametersatz = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Parametersatz");
                }
                // Resolving and validating run even when the name is unchanged, so assigning the
                // same name again refreshes the reference and the rule result.
                this.SetReferenceName<ExtranParametersatzDO>(ref m_ParametersatzRef, m_Parametersatz);
                ruleDiagrammausgabeParametersatzRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Parametersatz");
                    // ParametersatzRef is announced as well, because resolving a new name can
                    // replace the referenced object.
                    NotifyPropertyChanged("ParametersatzRef");
                    NotifyPropertyChangedFinished("Parametersatz");
                }
            }
        }

        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public ExtranParametersatzDO ParametersatzRef
        {
            get { return m_ParametersatzRef; }
            set
            {
                // Change is detected by object identity, not by Equals.
                bool changed = !ReferenceEquals(value, m_ParametersatzRef);
                if (changed)
                {
                    NotifyPropertyChangedStarted("ParametersatzRef");
                }
                // The old name is saved because SetReference may rewrite m_Parametersatz. The
                // comparison afterwards decides whether Parametersatz also needs a change
                // notification.
                string oldParametersatz = m_Parametersatz;
                SetReference<ExtranParametersatzDO>(ref m_ParametersatzRef, ref m_Parametersatz, value);
                ruleDiagrammausgabeParametersatzRef.IsValid(this);
                if (changed)
                {
                    // Unlike the name setter, SetModified runs here only after the reference has
                    // been swapped, and only when the object identity changed.
                    SetModified();
                    NotifyPropertyChanged("ParametersatzRef");
                    NotifyPropertyChangedFinished("ParametersatzRef");
                    if (oldParametersatz != m_Parametersatz)
                    {
                        NotifyPropertyChanged("Parametersatz");
                    }
                }
            }
        }

        protected override bool ResultOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return "Diagrammausgabe"; }
        }

        protected override bool ModelOutput
        {
            get { return true; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@IstKnoten"].Value = IstKnoten;
            command.Parameters["@Parametersatz"].Value = Parametersatz;
            if (ParametersatzRef is null)
            {
                command.Parameters["@ParametersatzRef"].Value = DBNull.Value;
            }
            else
            {
                command.Parameters["@ParametersatzRef"].Value = ParametersatzRef.Id;
            }
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            command.Parameters["@Id"].Value = Id;
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// This fills the same parameters as ExecuteDbCommandResult.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@IstKnoten"].Value = IstKnoten;
            command.Parameters["@Parametersatz"].Value = Parametersatz;
            if (ParametersatzRef is null)
            {
                command.Parameters["@ParametersatzRef"].Value = DBNull.Value;
            }
            else
            {
                command.Parameters["@ParametersatzRef"].Value = ParametersatzRef.Id;
            }
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            command.Parameters["@Id"].Value = Id;
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// ParametersatzRef is not copied. CopyFromOld restores it indirectly, because the
        /// Parametersatz setter resolves the name again.
        /// </summary>
        protected override void Copy2Old()
        {
            m_IstKnotenOld = m_IstKnoten;
            m_ParametersatzOld = m_Parametersatz;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        protected override void CopyFromOld()
        {
            IstKnoten = m_IstKnotenOld;
            Parametersatz = m_ParametersatzOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }

        /// <summary>
        /// ResultOutputAttribute selects the result routine, and any other type argument selects
        /// the Stamm routine.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            ExecuteDbCommandStamm(command);
        }

        public override void CheckReferences()
        {
            base.CheckReferences();
            // Resolving the stored name again lets a reference that was missing earlier be found
            // now, and the rule call refreshes its validation result.
            this.SetReferenceName<ExtranParametersatzDO>(ref m_ParametersatzRef, m_Parametersatz);
            ruleDiagrammausgabeParametersatzRef.IsValid(this);
        }
    }

    /// <summary>
    /// Id, Parametersatz and Kommentar do not affect equality. Both arguments to Equals must be
    /// non-null, because Name is read from each.
    /// </summary>
    public class EqualityComparerDiagrammausgabe : EqualityComparer<Diagrammausgabe>
    {
        public EqualityComparerDiagrammausgabe()
        {
        }

        public override bool Equals(Diagrammausgabe x, Diagrammausgabe y)
        {
            return x.Name == y.Name && x.IstKnoten == y.IstKnoten;
        }

        public override int GetHashCode(Diagrammausgabe obj)
        {
            // Equal objects always produce equal sums, as GetHashCode requires. A null Name
            // contributes 0. In .NET, a bool's hash is 1 for true and 0 for false, so two objects
            // named "K1" that differ only in IstKnoten get hashes one apart.
            return (obj.Name?.GetHashCode() ?? 0) + obj.IstKnoten.GetHashCode();
        }
    }
}

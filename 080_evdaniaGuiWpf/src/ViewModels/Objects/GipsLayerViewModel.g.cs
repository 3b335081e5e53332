using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Gips.Interface;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using System;
using System.CodeDom.Compiler;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    [GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
    internal partial class GipsLayerViewModel
    {
        public System.Int16 ColorIndex
        {
            get
            {
                return EvdaniaObjekt.ColorIndex;
            }
            set
            {
                if( this.EvdaniaObjekt.ColorIndex != value)
                {
                    NotifyPropertyChangeStarted("ColorIndex");
                    this.EvdaniaObjekt.ColorIndex = value;
                    this.OnPropertyChanged("ColorIndex");
                    NotifyPropertyChangeFinished("ColorIndex");
                }
            }
        }

        public System.Int16 Transparency
        {
            get
            {
                return EvdaniaObjekt.Transparency;
            }
            set
            {
                if( this.EvdaniaObjekt.Transparency != value)
                {
                    NotifyPropertyChangeStarted("Transparency");
                    this.EvdaniaObjekt.Transparency = value;
                    this.OnPropertyChanged("Transparency");
                    NotifyPropertyChangeFinished("Transparency");
                }
            }
        }

        public System.Boolean OnOff
        {
            get
            {
                return EvdaniaObjekt.OnOff;
            }
            set
            {
                if( this.EvdaniaObjekt.OnOff != value)
                {
                    NotifyPropertyChangeStarted("OnOff");
                    this.EvdaniaObjekt.OnOff = value;
                    this.OnPropertyChanged("OnOff");
                    NotifyPropertyChangeFinished("OnOff");
                }
            }
        }

        public System.Boolean Freeze
        {
            get
            {
                return EvdaniaObjekt.Freeze;
            }
            set
            {
                if( this.EvdaniaObjekt.Freeze != value)
                {
                    NotifyPropertyChangeStarted("Freeze");
                    this.EvdaniaObjekt.Freeze = value;
                    this.OnPropertyChanged("Freeze");
                    NotifyPropertyChangeFinished("Freeze");
                }
            }
        }

        public System.Boolean Locked
        {
            get
            {
                return EvdaniaObjekt.Locked;
            }
            set
            {
                if( this.EvdaniaObjekt.Locked != value)
                {
                    NotifyPropertyChangeStarted("Locked");
                    this.EvdaniaObjekt.Locked = value;
                    this.OnPropertyChanged("Locked");
                    NotifyPropertyChangeFinished("Locked");
                }
            }
        }

        public System.String LineType
        {
            get
            {
                return EvdaniaObjekt.LineType;
            }
            set
            {
                if( this.EvdaniaObjekt.LineType != value)
                {
                    NotifyPropertyChangeStarted("LineType");
                    this.EvdaniaObjekt.LineType = value;
                    this.OnPropertyChanged("LineType");
                    NotifyPropertyChangeFinished("LineType");
                }
            }
        }

        public System.Boolean CreateOnDemand
        {
            get
            {
                return EvdaniaObjekt.CreateOnDemand;
            }
            set
            {
                if( this.EvdaniaObjekt.CreateOnDemand != value)
                {
                    NotifyPropertyChangeStarted("CreateOnDemand");
                    this.EvdaniaObjekt.CreateOnDemand = value;
                    this.OnPropertyChanged("CreateOnDemand");
                    NotifyPropertyChangeFinished("CreateOnDemand");
                }
            }
        }

        public Gips.Interface.Gips7Classes Objekttyp
        {
            get
            {
                return EvdaniaObjekt.Objekttyp;
            }
            set
            {
                if( this.EvdaniaObjekt.Objekttyp != value)
                {
                    NotifyPropertyChangeStarted("Objekttyp");
                    this.EvdaniaObjekt.Objekttyp = value;
                    this.OnPropertyChanged("Objekttyp");
                    NotifyPropertyChangeFinished("Objekttyp");
                }
            }
        }

        public System.String DisplayText
        {
            get
            {
                return EvdaniaObjekt.DisplayText;
            }
            set
            {
                if( this.EvdaniaObjekt.DisplayText != value)
                {
                    NotifyPropertyChangeStarted("DisplayText");
                    this.EvdaniaObjekt.DisplayText = value;
                    this.OnPropertyChanged("DisplayText");
                    NotifyPropertyChangeFinished("DisplayText");
                }
            }
        }

        public System.DateTime LastModified
        {
            get
            {
                return EvdaniaObjekt.LastModified;
            }
            set
            {
                if( this.EvdaniaObjekt.LastModified != value)
                {
                    NotifyPropertyChangeStarted("LastModified");
                    this.EvdaniaObjekt.LastModified = value;
                    this.OnPropertyChanged("LastModified");
                    NotifyPropertyChangeFinished("LastModified");
                }
            }
        }

        public Evdania.Business.Framework.BaseEntity.ERecordState StateModelDB
        {
            get
            {
                return EvdaniaObjekt.StateModelDB;
            }
        }

        public System.String Objektart
        {
            get
            {
                return EvdaniaObjekt.Objektart;
            }
        }

        public Evdania.Business.Framework.AcceptPendingChangeHandler PendingChange
        {
            get
            {
                return EvdaniaObjekt.PendingChange;
            }
            set
            {
                if( this.EvdaniaObjekt.PendingChange != value)
                {
                    NotifyPropertyChangeStarted("PendingChange");
                    this.EvdaniaObjekt.PendingChange = value;
                    this.OnPropertyChanged("PendingChange");
                    NotifyPropertyChangeFinished("PendingChange");
                }
            }
        }
    }
}

/*
 * Signals that an element has incomplete master data; the message is built on each read from
 * localized resource strings and optionally names the element and property.
 */
using System;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
    public class GipsLaengsschnittStammdatenException : Exception
    {
        public string ElementName { get; private set;}
        public string PropertyName { get; private set;}
        /// <summary>
        /// Both arguments are optional, and base() sets no message text because the Message
        /// override supplies it.
        /// </summary>
        public GipsLaengsschnittStammdatenException(string elementName = null, string propertyName = null)
            : base()
        {
            
            this.ElementName = elementName;
            this.PropertyName = propertyName;
        }
        public override string Message
        {
            get
            {
                string message = "";
                if(ElementName == null && PropertyName == null)
                {
                    message = Resources.GipsLaengsschnittLauncher_ElementMitUnvollstaendigenDaten;
                }
                else if(PropertyName == null)
                {
                    message = Resources.Name + ":" + ElementName + " " + Resources.GipsLaengsschnittLauncher_ElementMitUnvollstaendigenDaten;
                }
                else
                {
                    // Also reached when ElementName is null but PropertyName is set; concatenating
                    // null adds nothing, so the element part is empty.
                    message =  Resources.Name + ":" + ElementName + " " +  Resources.Eigenschaft + ":" + PropertyName + "  " + Resources.GipsLaengsschnittLauncher_ElementMitUnvollstaendigenDaten;
                }
                return message;
            }
        }
        /// <summary>
        /// Returns only Message, without the type name and stack trace the base Exception.ToString
        /// would add.
        /// </summary>
        public override string ToString()
        {
            return Message;
        }

    }
}

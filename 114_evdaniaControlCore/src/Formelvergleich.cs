/*
 * Lists each formula element of the control parameters' interpreter next to its algebraic
 * rendering. Compare yields one Vergleich per BerechnetesElementFormel in ElementListe order, with
 * the stored Formeltext as Old and GetAlgebraicText() as New.
 */
using System.Collections.Generic;
using System.Linq;
using evdania.Control.Core.Model;

namespace evdania.Control.Core
{
    public class Formelvergleich
    {
        #region private member

        private readonly ControlParameter _controlParameter;

        #endregion

        #region Constructor

        public Formelvergleich(ControlParameter controlParameter)
        {
            _controlParameter = controlParameter;
        }
        #endregion

        #region Public methods

        public List<Vergleich> Compare()
        {
            List<Vergleich> liste = new List<Vergleich>();
            foreach(var formel in _controlParameter.Regelinterpreter.ElementListe.OfType<BerechnetesElementFormel>())
            {
                Vergleich v = new Vergleich { Old = formel.Formeltext };
                // Only UPN-entered formulas are scanned: Elemente gets each element token's name
                // plus a space (tokens A, B give "A B "), and any undefined token sets Error.
                // Other formulas keep Elemente null and Error false.
                if (formel.FormeleingabeArt == BerechnetesElementFormel.EFormeleingabeArt.UPN)
                {
                    foreach (var token in formel.TokenListe)
                    {
                        if (token.Typ == FreieFormelToken.EToken.ELEMENT)
                        {
                            v.Elemente += token.Element.Name + " ";
                        }

                        if (token.Typ == FreieFormelToken.EToken.UNDEFINIERT)
                        {
                            v.Error = true;
                        }
                    }
                }
                
                v.New = formel.GetAlgebraicText();
                liste.Add(v);
            }

            return liste;
        }

        #endregion

        #region Public classes

        public class Vergleich
        {
            #region Public properties

            public string Old { get; set; }

            public string New { get; set; }

            public string Elemente { get; set; }

            public bool Error { get; set; }
            #endregion
        }

        #endregion
    }
}

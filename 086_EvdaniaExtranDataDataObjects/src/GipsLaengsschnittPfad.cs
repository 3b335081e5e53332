using Evdania.Basestructures;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Enthält die Kanten und Knoten für den eingestellten Längsschnittpfad des Stringergebnisses und
    /// ermöglicht die Reversion der Reihenfolge und die Zusammenfassung der Haltungen und Schächte bei der Bearbeitung.
    /// </summary>
    public class GipsLaengsschnittPfad
    {
        #region Properties and fields

        /// <summary>Liste von Haltungsnamen, die den des Pfad definieren</summary>
        private ObservableCollection<String> _kantenliste;

        /// <summary>Liste von Knotennamen (Schächten), die den des Pfad definieren</summary>
        private ObservableCollection<String> _knotenliste;

        /// <summary>Liste von Haltungsnamen, die den des Pfad definieren</summary>
        public IReadOnlyList<String> Kantenliste => _kantenliste;

        /// <summary>Liste von Knotennamen (Schächten), die den des Pfad definieren</summary>
        public IReadOnlyList<String> Knotenliste => _knotenliste;
        #endregion

        #region Public Functions

        /// <summary>
        /// Erstellt einen neuen Pfad.
        /// </summary>
        public GipsLaengsschnittPfad()
        {
            _kantenliste = new ObservableCollection<String>();
            // Every single insert, remove or replace raises Changed, so one edit such as a merge
            // can raise it several times.
            _kantenliste.CollectionChanged += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
            _knotenliste = new ObservableCollection<string>();
            _knotenliste.CollectionChanged += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Stringdarstellung der Pfaddefinition
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A path with n links is expected to hold n+1 nodes; anything else can throw while
            // indexing.
            if (!Empty)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < CountLinks; i++)
                {
                    sb.Append("(");
                    sb.Append(_knotenliste[i]);
                    sb.Append(")-");
                    sb.Append(_kantenliste[i]);
                    sb.Append("-");
                }
                sb.Append("(");
                // Closing node; e.g. nodes A,B and link h gives "(A)-h-(B)".
                sb.Append(_knotenliste[CountLinks]);
                sb.Append(")");
                return sb.ToString();
            }
            else
            {
                return "-";
            }
        }

        /// <summary>
        /// Gibt an, ob der Pfad gesetzt ist.
        /// </summary>
        public bool Empty
        {
            get
            {
                return Kantenliste.Count == 0 && Knotenliste.Count == 0;
            }
        }

        /// <summary>
        /// Name des ersten Knotens des Pfades. Ist der Pfad invalide, liefert die Methode eine ArgumentOutOfRangeException
        /// </summary>
        public string FirstNode => _knotenliste[0];

        /// <summary>
        /// Name des letzten Knotens des Pfades. Ist der Pfad invalide, liefert die Methode eine ArgumentOutOfRangeException
        /// </summary>
        public string LastNode => _knotenliste[CountLinks];

        /// <summary>
        /// Name der ersten Haltung des Pfades. Ist der Pfad invalide oder leer, liefert die Methode eine ArgumentOutOfRangeException
        /// </summary>
        public string FirstLink => _kantenliste[0];

        /// <summary>
        /// Name der letzten Haltung des Pfades. Ist der Pfad invalide oder leer, liefert die Methode eine ArgumentOutOfRangeException
        /// </summary>
        public string LastLink => _kantenliste[CountLinks - 1];

        /// <summary>
        /// Reihenfolge der Links und der Knoten umdrehen
        /// </summary>
        public void ReverseLinks()
        {
            // Both lists are reversed so that link i still lies between node i and node i+1.
            _kantenliste.ReverseInPlace();
            _knotenliste.ReverseInPlace();
        }

        /// <summary>
        /// Löscht alle Einträge aus dem Pfad, dessen Werte damit Default-Werte sind.
        /// </summary>
        public void RemoveAllLinks()
        {
            _kantenliste.Clear();
            _knotenliste.Clear();
        }

        /// <summary>
        /// Löscht das erste bzw. letzte Element aus dem Pfad
        /// </summary>
        /// <param name="first">True, wenn das erste Element gelöscht werden soll, </param>
        /// <returns></returns>
        public bool RemoveLink(bool first)
        {
            bool retValue = false;
            if (!Empty)
            {
                retValue = true;
                // The last link is removed together with both end nodes, so the path becomes Empty
                // rather than a lone node.
                if (CountLinks == 1)
                {
                    _kantenliste.Clear();
                    _knotenliste.Clear();
                }
                else if (first)
                {
                    _kantenliste.RemoveAt(0);
                    _knotenliste.RemoveAt(0);
                }
                else
                {
                    // The node is removed first, while CountLinks still has its old value.
                    _knotenliste.RemoveAt(CountLinks);
                    _kantenliste.RemoveAt(CountLinks - 1);
                }
            }
            return retValue;
        }

        /// <summary>
        /// Fügt den ersten Link in den Pfad ein. Hier muß ja der Start- und der Endknoten manuell gesetzt werden.
        /// </summary>
        /// <param name="knotenFrom"></param>
        /// <param name="kante"></param>
        /// <param name="knotenTo"></param>
        public void AddFirstLink(string knotenFrom, string kante, string knotenTo)
        {
            _knotenliste.Add(knotenFrom);
            _kantenliste.Add(kante);
            _knotenliste.Add(knotenTo);
        }

        /// <summary>
        /// Fügt eine Kante ans Ende der Kantenliste an.
        /// </summary>
        /// <param name="kante"></param>
        public void AddLink(string kante)
        {
            _kantenliste.Add(kante);
        }

        /// <summary>
        /// Adds only a node; the caller must keep n links with n+1 nodes.
        /// </summary>
        public void AddNode(string knoten)
        {
            _knotenliste.Add(knoten);
        }

        /// <summary>
        /// Fügt einen Link an den Pfad an.
        /// </summary>
        /// <param name="first">Anfügen am Anfang oder am Ende</param>
        /// <param name="knoten"></param>
        /// <param name="kante"></param>
        public void AddLink(bool first, string knoten, string kante)
        {
            if (first)
            {
                // At the front the node goes in as the new start node; at the end it goes in as
                // the new last node.
                _knotenliste.Insert(0, knoten);
                _kantenliste.Insert(0, kante);
            }
            else
            {
                _knotenliste.Add(knoten);
                _kantenliste.Add(kante);
            }
        }

        /// <summary>
        /// Liegt ein Link vor, so liefert diese Methode die Knoten- und die Kantennamen.
        /// </summary>
        /// <param name="first">True, wenn der erste Link als "Schwanz" gefordert wird</param>
        /// <param name="knoten">liefert den entsprechenden Knoten</param>
        /// <param name="kante">liefert die entsprechende Kante</param>
        /// <returns></returns>
        public bool GetTail(bool first, ref string knoten, ref string kante)
        {
            bool retValue = false;
            if (first)
            {
                string t = "";
                retValue = GetLink(0, ref knoten, ref kante, ref t);
            }
            else
            {
                string t = "";
                // For the end, the tail node is the link's end node and the link's start node is
                // discarded.
                retValue = GetLink(CountLinks - 1, ref t, ref kante, ref knoten);
            }
            return retValue;
        }

        /// <summary>
        /// Liefert den entsprechenden Link. Der Link ist ab der nullten Pos zählend.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="knotenFrom"></param>
        /// <param name="kante"></param>
        /// <param name="knotenTo"></param>
        /// <returns></returns>
        public bool GetLink(Int32 index, ref string knotenFrom, ref string kante, ref string knotenTo)
        {
            bool retValue = false;
            // Negative indexes are not caught here and throw.
            if ((!Empty) && (index < CountLinks))
            {
                retValue = true;
                knotenFrom = _knotenliste[index];
                kante = _kantenliste[index];
                knotenTo = _knotenliste[index + 1];
            }
            return retValue;
        }

        /// <summary>
        /// Prüft den Pfad auf vorhandene Haltungen oder Knoten
        /// </summary>
        /// <param name="kanten">True, wenn die Haltungsnamen geprüft werden sollen, False wenn die Knotennamen geprüft werden sollen</param>
        /// <param name="pread">Hier wird die Prüffunktion zur Verfügung gestellt, die eine Kante/Knoten/Whatever auf die Gültigkeit prüft</param>
        /// <param name="message">Falls die Prüfung nicht true liefert, stehen hier die ungültigen Teile</param>
        /// <returns></returns>
        public bool CheckParts(Boolean kanten, Func<String, bool> pread, ref String message)
        {
            //Alle Teile werden mit Hilfe der Funktion pread geprüft,
            //die ungültigen Teile werden gesammelt
            bool retValue = true;
            StringBuilder sb = new StringBuilder();

            // Every part is tested; message gets the failed names separated by commas and is left
            // unchanged when all pass.
            IReadOnlyList<String> parts = (kanten) ? Kantenliste : Knotenliste;

            foreach (string part in parts)
            {
                if (!pread(part))
                {
                    if (retValue)
                    {
                        retValue = false;
                    }
                    else
                    {
                        sb.Append(", ");
                    }
                    sb.Append(part);
                }
            }
            if (!retValue)
            {
                message = sb.ToString();
            }
            return retValue;

        }
        #endregion

        #region Private functions
        /// <summary>
        /// Anzahl der Links die in diesem Pfad enthalten sind
        /// </summary>
        public int CountLinks => Kantenliste.Count;

        /// <summary>
        /// Wenn true, dann ist der Pfad in sich Schlüssig
        /// </summary>
        private bool Valid => Empty || Kantenliste.Count + 1 == Knotenliste.Count;

        /// <summary>
        /// Passt den Pfad an, nachdem die Bearbeitung in der Exis eine Zusammenlegung von zwei Haltungen erfolgt
        /// hat.
        /// </summary>
        /// <remarks>
        /// Das alte Vorgehen (Zusammenlegung des löschanfälligeren Elementes auf das mit weniger Löschwahrschein-
        /// lichkeit wird nicht mehr funktionieren, dann bleibt der Grafikpfad sonst nicht konsistent)
        /// </remarks>
        /// <param name="haltung1"></param>
        /// <param name="schacht"></param>
        /// <param name="haltung2"></param>
        /// <param name="haltungNeu"></param>
        public void HaltungenZusammenfassen(string haltung1, string schacht, string haltung2, string haltungNeu)
        {
            try
            {

                int i = _kantenliste.IndexOf(haltung1);
                int j = _kantenliste.IndexOf(haltung2);
                // Does nothing unless both pipes are in the path.
                if ((i == -1) || (j == -1))
                    return;

                int k = Math.Min(i, j);

                _kantenliste.Remove(haltung1);
                _kantenliste.Remove(haltung2);
                _kantenliste.Insert(k, haltungNeu);
                // Removes the first node with that name; any exception, e.g. from a Changed
                // handler, is ignored and can leave the lists partly changed.
                _knotenliste.Remove(schacht);
            }
            catch (Exception) { }
        }

        public bool TryHaltungenZusammenfassen(MergePipesArgs args, out GipsLaengsschnittPfad aktualisierterPfad)
        {
            aktualisierterPfad = null;
            if (args == null
                || !Valid
                || Empty
                || String.IsNullOrEmpty(args.Haltung1)
                || String.IsNullOrEmpty(args.Haltung2)
                || String.IsNullOrEmpty(args.HaltungNeu)
                || String.IsNullOrEmpty(args.SchachtRemoved))
            {
                return false;
            }
            // Wir durchlaufen den Grafikpfad, und sichern im Falle einer Übereinstimmung die neuen Haltung und den entsprechenden Schacht.
            // Im Anschluss erstellen wir einen neuen GipsLaengsschnitt, bei dem wir validieren, ob es zu keinen Komplikationen bzgl. des
            // Knoten - Kanten Verhältnisses kommt.
            List<string> kanten = new List<string>();
            // The new lists are built apart from the current ones, so this path stays unchanged
            // and raises no Changed.
            List<string> knoten = new List<string>() { _knotenliste[0] };
            bool changed = false;
            for (int i = 0; i < _kantenliste.Count;)
            {
                // Accepts both orders and a pipe already renamed to HaltungNeu, so applying the
                // same merge again still matches; the shared node must be SchachtRemoved.
                bool replace = i + 1 < _kantenliste.Count
                    && _knotenliste[i + 1] == args.SchachtRemoved
                    && ((_kantenliste[i] == args.Haltung1 && (_kantenliste[i + 1] == args.Haltung2 || _kantenliste[i + 1] == args.HaltungNeu))
                    || ((_kantenliste[i] == args.Haltung2 || _kantenliste[i] == args.HaltungNeu) && _kantenliste[i + 1] == args.Haltung1));
                if (replace)
                {
                    kanten.Add(args.HaltungNeu);
                    // Skips both links and the removed node; e.g. A-h1-S-h2-B with S removed gives
                    // A-hNeu-B.
                    knoten.Add(_knotenliste[i + 2]);
                    i += 2;
                    changed = true;
                }
                else
                {
                    kanten.Add(_kantenliste[i]);
                    knoten.Add(_knotenliste[i + 1]);
                    i++;
                }
            }
            if (!changed)
            {
                return false;
            }
            aktualisierterPfad = CreatePfad(knoten, kanten);
            return true;
        }

        public bool TryHaltungTeilen(SplitPipeArgs args, out GipsLaengsschnittPfad aktualisierterPfad)
        {
            aktualisierterPfad = null;
            // Aktualisiert den Grafikpfad mit Hinblick auf die evtl. Bearbeitung der Exis und gibt einen neuen Pfad zurück
            // bzw. null wenn es keine Änderungen gab
            if (args == null
                 || !Valid
                 || Empty
                 || string.IsNullOrEmpty(args.HaltungNeu1)
                 || string.IsNullOrEmpty(args.HaltungNeu2)
                 || string.IsNullOrEmpty(args.SchachtNeu)
                 || string.IsNullOrEmpty(args.SchachtOben)
                 || string.IsNullOrEmpty(args.SchachtUnten))
            {
                return false;
            }
            // Wir durchlaufen den Grafikpfad, und sichern im Falle einer Übereinstimmung die neuen Haltung und den entsprechenden Schacht.
            // Im Anschluss erstellen wir einen neuen GipsLaengsschnitt, bei dem wir validieren, ob es zu keinen Komplikationen bzgl. des
            // Knoten - Kanten Verhältnisses kommt.
            List<string> kanten = new List<string>();
            // As with the merge, a new path is returned and this one stays as it is.
            List<string> knoten = new List<string>() { _knotenliste[0] };
            bool changed = false;
            for (int i = 0; i < _kantenliste.Count; i++)
            {
                string kante = _kantenliste[i];
                string vonKnoten = _knotenliste[i];
                string zuKnoten = _knotenliste[i + 1];

                // Also matches a link already named HaltungNeu1, so the same split can be applied
                // again.
                bool replaceKante = kante == args.Haltung || kante == args.HaltungNeu1;
                bool inFliessrichtung = vonKnoten == args.SchachtOben && zuKnoten == args.SchachtUnten;
                bool gegenFliessrichtung = vonKnoten == args.SchachtUnten && zuKnoten == args.SchachtOben;
                if (replaceKante && (inFliessrichtung || gegenFliessrichtung))
                {
                    // The part order follows the path direction: against the flow HaltungNeu2
                    // comes first, so each part stays next to its own end node.
                    kanten.Add(inFliessrichtung ? args.HaltungNeu1 : args.HaltungNeu2);
                    knoten.Add(args.SchachtNeu);
                    kanten.Add(inFliessrichtung ? args.HaltungNeu2 : args.HaltungNeu1);
                    knoten.Add(zuKnoten);
                    changed = true;
                }
                else
                {
                    kanten.Add(kante);
                    knoten.Add(zuKnoten);
                }
            }
            if (!changed)
            {
                return false;
            }
            aktualisierterPfad = CreatePfad(knoten, kanten);
            return true;
        }

        private static GipsLaengsschnittPfad CreatePfad(IReadOnlyList<string> knoten, IReadOnlyList<string> kanten)
        {
            GipsLaengsschnittPfad neuerPfad = new GipsLaengsschnittPfad();
            //ein neuer Grafikpfad muß ja mindestens eine Haltung enthalten,
            //wenn der Pfad größere Ausmaße als 0 aufweist.
            if (kanten.Count == 0)
            {
                // A path with no links stays Empty, even if nodes were given.
                return neuerPfad;
            }

            //der erste Link muß gesondert hinzugefügt werden, weil der Startknoten sonst fehlt
            neuerPfad.AddFirstLink(knoten[0], kanten[0], knoten[1]);
            //alle weiteren Links werden ohne Inkonsistenzprüfung hinzugefügt
            for (int i = 1; i < kanten.Count; i++)
            {
                // Node i+1 ends link i; knoten must hold one entry more than kanten.
                neuerPfad.AddLink(false, knoten[i + 1], kanten[i]);
            }
            return neuerPfad;
        }

        #endregion

        public event EventHandler Changed;

        public void RenameKante(string oldName, string newName)
        {
            // IndexOf returns -1 for an unknown name, so the setter throws; only the first match
            // is renamed.
            _kantenliste[_kantenliste.IndexOf(oldName)] = newName;
        }

        public void RenameKnoten(string oldName, string newName)
        {
            _knotenliste[_knotenliste.IndexOf(oldName)] = newName;
        }

        public bool Check(ExtranSystem extranSystem)
        {
            bool flipped = true;
            // Sonderfall, der keine endgültige Aussage zulässt
            if (Kantenliste.Count != Knotenliste.Count - 1)
            {
                // Lists that don't fit together count as passing; only a consistent path is
                // compared with the network.
                return true;
            }

            for (int i = 0; i < Kantenliste.Count; i++)
            {
                if (i == 0)
                {
                    // Erste Haltung muss geprüft werden
                    KanteDO kante = extranSystem.GetByName<KanteDO>(_kantenliste[0]);
                    if (kante == null)
                    {
                        return false;
                    }
                    // If the first pipe runs toward the start node, the whole path is checked
                    // against the flow; otherwise every link must run in flow direction.
                    if (kante.SchachtUnten == _knotenliste[0])
                    {
                        // Reihenfolge war nicht korrekt
                        flipped = false;
                    }
                }
                KanteDO k = extranSystem.GetByName<KanteDO>(_kantenliste[i]);
                if (k == null)
                {
                    return false;
                }
                if (flipped)
                {
                    if (k.SchachtOben != _knotenliste[i] || k.SchachtUnten != _knotenliste[i + 1])
                    {
                        return false;
                    }
                }
                else
                {
                    if (k.SchachtOben != _knotenliste[i + 1] || k.SchachtUnten != _knotenliste[i])
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public void Repair(ExtranSystem extranSystem)
        {
            bool flipped = true;
            // Sonderfall, der keine endgültige Aussage zulässt
            if (Kantenliste.Count != Knotenliste.Count - 1)
            {
                return;
            }
            // Copies are iterated while the original lists get inserts, so the loop indexes stay
            // those of the original path.
            List<string> knoten = new List<string>(Knotenliste);
            List<string> kanten = new List<string>(Kantenliste);
            for (int i = 0; i < kanten.Count; i++)
            {
                if (i == 0)
                {
                    // Erste Haltung muss geprüft werden
                    KanteDO kante = extranSystem.GetByName<KanteDO>(kanten[0]);
                    if (kante == null)
                    {
                        return;
                    }
                    if (kante.SchachtUnten == knoten[0])
                    {
                        // Richtig herum
                        flipped = false;
                    }
                    else if (kante.SchachtOben == knoten[0])
                    {
                        // Falsch herum
                    }
                    else
                    {
                        // If the first pipe touches neither end at the start node, the direction
                        // is taken from the last pipe and the last node instead.
                        KanteDO kante1 = extranSystem.GetByName<KanteDO>(kanten.Last());
                        if (kante1 == null)
                        {
                            return;
                        }
                        if (kante1.SchachtOben == knoten.Last())
                        {
                            // Richtig herum am Ende
                            flipped = false;
                        }
                        else if (kante1.SchachtUnten == knoten.Last())
                        {
                            // Falsch herum am Ende
                            flipped = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                KanteDO k = extranSystem.GetByName<KanteDO>(kanten[i]);
                if (k == null)
                {
                    return;
                }
                if (flipped)
                {
                    if (k.SchachtUnten != knoten[i + 1])
                    {
                        // Prüfung, ob vorige Haltung unterhalb um eins geflippt
                        KnotenDO s = extranSystem.GetByName<KnotenDO>(k.SchachtUnten);
                        if (s != null)
                        {
                            // Inserts only when exactly one pipe fills the gap; zero or several
                            // matches leave the path as it is.
                            List<KanteDO> prev = extranSystem.GetList<KanteDO>((KanteDO ent) => ent.SchachtOben == k.SchachtUnten && ent.SchachtUnten == knoten[i + 1]);
                            if (prev.Count == 1)
                            {
                                // Positions come from IndexOf on the live lists, which already
                                // contain earlier inserts and use the first match of a duplicated
                                // name.
                                _kantenliste.Insert(_kantenliste.IndexOf(k.Name) + 1, prev[0].Name);
                                _knotenliste.Insert(_knotenliste.IndexOf(knoten[i + 1]), k.SchachtUnten);
                            }
                        }
                    }
                }
                else
                {
                    if (k.SchachtOben != knoten[i + 1])
                    {
                        KnotenDO s = extranSystem.GetByName<KnotenDO>(k.SchachtOben);
                        if (s != null)
                        {
                            List<KanteDO> prev = extranSystem.GetList<KanteDO>((KanteDO ent) => ent.SchachtUnten == k.SchachtOben && ent.SchachtOben == knoten[i + 1]);
                            if (prev.Count == 1)
                            {
                                _kantenliste.Insert(_kantenliste.IndexOf(k.Name) + 1, prev[0].Name);
                                _knotenliste.Insert(_knotenliste.IndexOf(knoten[i + 1]), k.SchachtOben);
                            }
                        }
                    }
                }
            }
        }
    }
}

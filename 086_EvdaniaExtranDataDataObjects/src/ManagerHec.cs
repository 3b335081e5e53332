/*
 * Moves network model data between a model database file and lists of interface objects. Write
 * converts each object into a model entity, validates the model, fills in edge geometry and saves
 * it; Read opens a database and converts each entity back, returning the list and the validation
 * messages. Both first match the key XML from the constructor against a fixed key table and run an
 * encrypt-and-read-back test through the GetValueString callback; the outcome decides whether
 * object ids and creator entries are kept. After Write or Read, StartTrans, Add, Remove, Change
 * and then CommitTrans or AbortTrans edit the open model.
 */
namespace Evdania.Extran.Data.DataObjects
{
    using Evdania.Basestructures;
    using Evdania.Business.Framework;
    using Evdania.Extran.Data.HECDataObjects;
    using NetTopologySuite.Geometries;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Xml;

    public class ManagerHec : IHEConnect
    {
        /// <summary>
        /// Model system created by Write or Read; the transaction methods require it.
        /// </summary>
        private ExtranSystem _system;

        /// <summary>
        /// Interface objects of the last Write or Read; ConvertMeldung looks up message sources
        /// here by id.
        /// </summary>
        private List<EvdaniaObjektDOHec> _list;

        /// <summary>
        /// Callback that gets an encrypted string and is expected to return its plain text; Write
        /// and Read call it unconditionally, so it must be set before them.
        /// </summary>
        private GetValue _getValueString;

        /// <summary>
        /// Set only by a successful StartTrans; Add, Remove and Change do nothing while it is
        /// false.
        /// </summary>
        private bool _startTransaction = false;

        /// <summary>
        /// Passed to OpenModelDatabase in Read; defaults to true.
        /// </summary>
        public bool QuestionOnOpen
        {
            set
            {
                this._questionOnOpen = value;
            }

            get
            {
                return this._questionOnOpen;
            }
        }

        public GetValue GetValueString
        {
            set
            {
                this._getValueString = value;
            }
        }

        /// <summary>
        /// Known public keys as modulus and exponent pairs. The index of the entry matching the key
        /// XML is stored as CreatorIdx. Index 0, which also results when nothing matches or the key
        /// is empty, is accepted only with the creator name TestApp.
        /// </summary>
        private pkey[] _pkeies = new pkey[] {
            new pkey("uNKRsQFLNE6aA4EIAtG73B4XLkiWnGzkTVvwULpNVrSgQE8TtcbJvhF2kdaOREb0i4qKWXEzCdQDr7x+OWBDUQ==", "AQAB"),
            new pkey("ph4yv23/Pum5pYKlUcEnWdsadOGIEk0ThMe52WdowVo0HYwuZtxH8/3oTZsaGPG86NbtbqPoZPJ2g4uQ0l2vBw==", "AQAB"),
            new pkey("wh5dGVLYcHOFxK00W2xsxUIhThN0lpx18W8CBfFcN8hE2kFLv+6x/7v55TXxFz5HCZewIEplwTwuh00SobuYpw==", "AQAB"),
            new pkey("ur36O4x4L1BQKFUClgGPOSJSTRg7JwOmtScM5IDTnzq26tkcVk7tFzDDCBKFUisDw39Sa6NrVIAqE+lK07BHww==", "AQAB"),
            new pkey("2vBKDAnerMSCeXNDql9WPeuFvw5bnTlbt3QJJ9mp+IYIbPECtRtKYGrQNgh3nQVderMxA+2vgBktksju4/xwdw==", "AQAB"),
            new pkey("mbVrD3vRwLRjwQuNNpoOncQwH5FshnzFetg1UZ4qCHDQFDGeByL9JcxmDBLep5bCus7kUV+TAPUrybbCbxAkSw==", "AQAB"),
            new pkey("wySDyu5uc3ZqcR5QTmRMyruuqOM3cJljfWeqAEG76SWQt/QfEJ7y26DrHrTqeCrTr4qgAWXv65tYObpKVT8KYQ==", "AQAB"),
            new pkey("tW3OU6vs/bW1VL1xrR3M3xkASp8MF4MzZkYuIxqego9t3z5hS5lwmjVAMmyuRhiSjJPGH0eusbekPF7+OyCsuw==", "AQAB"),
            new pkey("yF44IGOPqpnYYPKJ1Rjb9J0OBSKcShoAA6YpXIjqWHWJ8TDnhp3MHDMV1HVaK8UenkJaEdCMbt/cXc15NMMP6Q==", "AQAB"),
            new pkey("z+dl2uHt5mH3KS5MfNKfNWorZj/9JREtcobDVEJDJCIbxP991dVQ2W57knbEkF+nzUvxpL2h0ScqNf0LafKh5Q==", "AQAB"),
            new pkey("vcUBd8pYKMsFQcJmRyOwunw7jMRnoh/djwOba12pgNoNeyR1JnGwFe7Rc/3o28QiD/ei5RO+gmLxG1Fc5/9r7Q==", "AQAB"),
            new pkey("3xURtuHSpWn6i685lwgInvpP/2OirtO6e6K/MCaNIrk93oNq/cWincyaf29nQsGtiRUXAzRN6U3pagIy4Uw3FQ==", "AQAB"),
            new pkey("s7MaSuV+YS18AkEzJytnfjuqaV/qn3lrEhbYS2HVHBCSmdNqvGTkCvZg/iSqk9YW9XxkFXHcuVwu/pkzx1tbVw==", "AQAB"),
            new pkey("z+PW9I9I2xa5y1BtcQk14XR4uhgp2itp+O3DqLuM/3hf71+ltV/N3mNWiSvD2BHNcujCTYIp7k/jP+vlry9+Aw==", "AQAB"),
            new pkey("2BSheOmCH8p4AlN7bnlrayvJj+ajpCNfwyTAMQtG0SRl2BGoHcnZAO1ansXWrOEdOk0SG2+L5A6K/NSQuDyDVQ==", "AQAB"),
            new pkey("wlh+RemKJ9gYcH32QUwAE4CMMSNcgxE7bb96LgQsDltLBYve40OdbjUMK9jJyJZChTAyV/QIr9ixoeCHQIvO7Q==", "AQAB"),
            new pkey("0cEdTj3tVL+u4o+gCXFno7z9lzf+UCJOQESjUiTx2KWH4E41hoitmCCBRYw5T94xlEs2WYJoK3AK8DoZgumIKw==", "AQAB"),
            new pkey("lRnvZWAlsw8eP7YHuEB1IQ6b0HTlbeJtjGyBpQlhoOYdoTBq88GFvy0FWZpSbrnd7HRlanX6LA2UC5f7SO//5Q==", "AQAB"),
            new pkey("2w+DWeXut6TJbP4KdG3dE4JH2fp52owwGEs7c/UDTQTLt4huBhh0tTd0zWJ5S2p6pObUpA5WPgnTJ+Td4LS+DQ==", "AQAB"),
            new pkey("tmD8TNLtZnTt5UbK4rOCAOz5gZvGsKGbggD+juMdGgugKqxRB9DdC+UE8KeZxhsJlIwyUugdmQQeCX2+ROTkPQ==", "AQAB"),
            new pkey("53rdaCI2+D4ef2snDFVnVab+jrP/pl6iXsp7BeqtfQ33yc0J+EHt13rbmasKRoos2whS5q96Gaa3EvBfcLd19w==", "AQAB"),
            new pkey("yMkAyqHjyCdCBwh4t7AYq+/3ApRWxUX+5u5hw7C1VvRrZZ0k26o9Iqzt/sS/PHT519UYZpWULd7g+8b9lErJvw==", "AQAB"),
            new pkey("yO/t61+OhIFpeOahldPVUOfsuTcFpX2mMINcGdJI1/EI+owPMdyfbk2DBEDJo+tHWDVfcHprHDjJ6eC8EfM4oQ==", "AQAB"),
            new pkey("t0PG0ZGl3LBMcBE/XcToTXD/lky4a0cNMC7fHugJCib/QTxMNL0/Da0uvLztBOfaDyXhemTjFs2f3kvf6ifG1w==", "AQAB"),
            new pkey("qE6lyE9YxmORpnFIS1ntr7/kwrZvwt7hTCwdZFUQi1018+rny3/FN4bWWgRS3+rrp3crUurFTM5HDE9rKN6ANQ==", "AQAB"),
            new pkey("sR1TKBY39bLR2Dpb6hRVsHjchAuodpGHCCfXtmKHI4JiT08i74gq9D6d0K3XqFH1jcW7TGg++mU5KXWvZIJBTQ==", "AQAB"),
            new pkey("0ETK/nB2734O2WdPF2RGKtRbfgJwMayhmAoLQYW1NWCO67HBp5VhLPyyUYjJHcBH4eKErm6rgLV2C/g8N8LNOw==", "AQAB"),
            new pkey("o9egzfii9uVt3FaAUEjwsCbmZ7h35OlNbiq/dHwxzkmERBm8u6szMxKkBAGvi8oGNcBne0Fjw5pzGIlpZTI8YQ==", "AQAB"),
            new pkey("+b0GZMsGc+FcKtaDAM3D9GD4m7hz5tgy5XQranzup1qv4XHgyRxkzZKB5j1MbXbwnoU8WLRrVRO32H9PNrlMOw==", "AQAB"),
            new pkey("xMoi55SDWUybNzmeWSOOpSCXr0Yru0o+6lwJlPy7ZWMCMIehDtgc1UEQd7pKp0OuOcikJmZYQ/sBzvjk3O7Zew==", "AQAB")
        };
        /// <summary>
        /// Key XML; when empty, key matching is skipped and Encrypt returns the text of a default
        /// Guid.
        /// </summary>
        private string _guid = "";
        private string _creatorName = "";

        private bool _questionOnOpen = true;

        /// <summary>
        /// guid is parsed as XML whose root's first two children hold modulus and exponent, and it
        /// is imported as an RSA key in Encrypt.
        /// </summary>
        public ManagerHec(string guid, string creatorName)
        {
            this._guid = guid;
            this._creatorName = creatorName;
        }

        public string GetName()
        {
            return "";
        }

        /// <summary>
        /// Probes the lock by trying to set it: returns true with the lock's message when setting
        /// fails, otherwise releases the lock it just took and returns false.
        /// </summary>
        public bool IsLocked(string path, out string message)
        {
            message = "";
            Database.DatabaseLock databaseTool = new Database.DatabaseLock(path);
            if (!databaseTool.Set())
            {
                message = databaseTool.GetMessage();
                return true;
            }
            databaseTool.Release();
            return false;
        }

        /// <summary>
        /// Writes the given objects into a new model database at path and sorts the caller's list
        /// in place. When the key and callback checks pass, each converted object receives its new
        /// entity id; otherwise its Id is set to 0. If the key XML cannot be parsed, listMeldungen
        /// is an empty list and nothing is written.
        /// </summary>
        public void Write(string path, List<EvdaniaObjektDOHec> list, out List<ValidationResult> listMeldungen)
        {
            bool isOk = true;
            this._list = list;
            this._list.Sort((x, y) => SerializeXml.Compare(x, y));
            this._system = new ExtranSystem();
            int i = 0;

            XmlDocument xmlDocument = new XmlDocument();
            try
            {
                if (!string.IsNullOrEmpty(this._guid))
                {
                    xmlDocument.LoadXml(this._guid);
                    // Keys are tried in order; isOk ends false if none matches, and i keeps the
                    // index of the match.
                    for (int idx = 0; idx < this._pkeies.Count(); idx++)
                    {
                        isOk = false;
                        pkey keyCounter = this._pkeies.ElementAt(idx);
                        // Expects the root element's first child to hold the modulus and its
                        // second the exponent; any other shape throws into the catch below.
                        if (keyCounter.modulus == xmlDocument.ChildNodes[0].ChildNodes[0].InnerText && keyCounter.exponent == xmlDocument.ChildNodes[0].ChildNodes[1].InnerText)
                        {
                            isOk = true;
                            i = idx;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                listMeldungen = new List<ValidationResult>();
                return;
            }

            // test writing
            Random random = new Random();
            // Two random numbers, each padded to at least nine digits, form the plain text, so the
            // callback must return an 18- to 20-digit string unchanged.
            string testWrite = random.Next().ToString("000000000");
            testWrite += random.Next().ToString("000000000");
            if (!_getValueString(Encrypt(testWrite)).Equals(testWrite))
            {
                isOk = false;
            }

            // The database is created even if the checks failed; only the creator variables depend
            // on isOk.
            this._system.CreateModelDatabase(path, _guid, true);
            if (isOk)
            {
                this._system.SetVariable("CreatorIdx", i.ToString());
                this._system.SetVariable("CreatorName", this._creatorName);
            }

            // The callback must also map the encrypted literal creatorName to the name given to
            // the constructor.
            if (_getValueString(Encrypt("creatorName")) != this._creatorName)
            {
                isOk = false;
            }

            // This runs after the database was created; an i of 0 covers an empty key, no match
            // and the first table entry.
            if (i == 0 && this._creatorName != "TestApp")
            {
                throw (new Exception("wrong creatorname"));
            }

            // Validation is off during the bulk insert and turned back on for a single ValidateAll
            // afterwards.
            this._system.DoValidation = false;

            // Die Längen-Exakt Werte für die Rohre sammeln
            // Die Rohre werden in der Geometry für die Darstellung und die Berechnung der Anwendung iterativ verkürzt.
            // Die Längen-Exakt wird eine konstante Länge für das Rohr, die abweicht vom Wert der Haltung LaeageEx - Wert.
            Dictionary<RohrDO, double> laengeExWerte = new Dictionary<RohrDO, double>();

            foreach (EvdaniaObjektDOHec dobj in this._list)
            {
                // Objects that cannot be converted yield null and keep their Id.
                EvdaniaObjektDO obj = ConvertAndAdd(dobj, this._system);
                if (dobj is RohrHec rohrHec && obj is RohrDO rohrDO && rohrHec.LaengeEx.HasValue)
                {
                    // Each converted pipe is a newly created entity, so each key is added only
                    // once.
                    laengeExWerte.Add(rohrDO, rohrHec.LaengeEx.Value);
                }

                if (obj != null)
                {
                    // An Id of 0 tells the caller that no model id was assigned; when the checks
                    // pass, the new entity's id replaces it.
                    dobj.Id = 0; // marker to add new
                    if (isOk)
                    {
                        dobj.Id = obj.Id;
                    }
                }
            }

            this._system.DoValidation = true;
            this._system.ValidateAll(); // before Geometry and  SaveModelDatabase
            // Runs after validation and puts the collected exact lengths back onto pipes whose
            // geometry is rebuilt.
            this.SetGeometry(laengeExWerte);
            this.CheckAbflussparameter();
            listMeldungen = this.ConvertMeldungen(this._system.Validator.GetList());

            isOk = this._system.SaveModelDatabase();
            // If the model database still reports a lock, the system's own lock is released before
            // closing.
            if (IsLocked(this._system.ModelDatabaseName, out string message))
            {
                this._system.ReleaseDatabaseLock();
            }

            this._system.CloseModelDatabase();

            // SaveModelDatabase returns true when the save failed.
            if (isOk)
            {
                throw (new Exception("Saving the model database failed."));
            }
        }

        /// <summary>
        /// Rebuilds geometry only for edges without one or with fewer than three points; edges with
        /// three or more points keep their shape. With laengeExWerte, a rebuilt pipe gets its exact
        /// length back, e.g. a pipe read with LaengeEx 12.5 ends with Laenge 12.5. CommitTrans
        /// passes nothing, so no lengths are restored there.
        /// </summary>
        private void SetGeometry(Dictionary<RohrDO, double> laengeExWerte = null)
        {
            IEnumerable<KanteDO> edges = this._system.GetEnum<KanteDO>();
            foreach (KanteDO edge in edges)
            {
                if (edge.Geometry != null && edge.Geometry?.NumPoints >= 3)
                {
                    continue;
                }

                edge.UpdateGeometry();
                if (edge is RohrDO rohr && laengeExWerte != null && laengeExWerte.ContainsKey(rohr))
                {
                    rohr.Laenge = laengeExWerte[rohr];
                }
            }
        }

        /// <summary>
        /// check if Abflussparameter exists if one is given in fläche.
        /// </summary>
        private void CheckAbflussparameter()
        {
            List<FlaecheDO> flaechen = this._system.GetList<FlaecheDO>();
            foreach (FlaecheDO flaeche in flaechen)
            {
                // Only surfaces whose parameter set is not yet linked are handled; linked ones are
                // left untouched.
                if (flaeche.ParametersatzRef == null)
                {
                    if (!string.IsNullOrEmpty(flaeche.Parametersatz))
                    {
                        // Looks the set up by the name stored on the surface; a missing one is
                        // created carrying only that name.
                        AbflussParameterDO absparam = this._system.GetByName<AbflussParameterDO>(flaeche.Parametersatz);
                        if (absparam == null)
                        {
                            // create an Abflussparameter to avoid not N=numeric question and do not switch to GGI
                            absparam = new AbflussParameterDO() { Name = flaeche.Parametersatz };
                            this._system.AddNew(absparam);
                        }

                        // The set and the surface are validated again here because ValidateAll in
                        // Write ran before this step.
                        absparam.Validate();
                    }

                    flaeche.Validate();
                }
            }
        }

        /// <summary>
        /// Encrypts the UTF-16 code units of stridx with the RSA key from the key XML, using PKCS#1
        /// v1.5 padding, and packs the cipher bytes back into a string at two bytes per char. The
        /// cipher is as long as the imported key's modulus, so the string has half that many chars.
        /// An 18-digit test string becomes 36 input bytes. An empty key or any exception yields the
        /// default Guid text instead.
        /// </summary>
        private string Encrypt(string stridx)
        {
            try
            {
                if (string.IsNullOrEmpty(this._guid))
                {
                    return new Guid().ToString();
                }

                RSACryptoServiceProvider sa = new RSACryptoServiceProvider(512); // use 512 is made to compatible with sis otherwise 2048 would be good
                // Import private / public keys
                sa.FromXmlString(this._guid);
                // Two bytes per char, copied in memory order.
                byte[] inbuf = new byte[stridx.Length * 2];

                Buffer.BlockCopy(stridx.ToCharArray(), 0, inbuf, 0, inbuf.Length);

                // Encrypt.
                byte[] buf = sa.Encrypt(inbuf, false);

                char[] achar = new char[buf.Length / 2];
                Buffer.BlockCopy(buf, 0, achar, 0, buf.Length);
                return new string(achar);
            }
            catch (Exception)
            {
                return new Guid().ToString();
            }
        }

        /// <summary>
        /// Opens the database at path and converts every entity whose class is marked as an
        /// interface class into a new list. If the key or callback checks fail, each returned
        /// object gets Id 0 and a random name, and listMeldungen stays empty. A malformed key XML
        /// returns an empty list before the database is opened.
        /// </summary>
        public void Read(string path, out List<EvdaniaObjektDOHec> list, out List<ValidationResult> listMeldungen)
        {
            bool isOk = true;
            this._list = list = new List<EvdaniaObjektDOHec>();
            listMeldungen = new List<ValidationResult>();
            int i = 0;

            XmlDocument xmlDocument = new XmlDocument();
            try
            {
                if (!string.IsNullOrEmpty(this._guid))
                {
                    xmlDocument.LoadXml(this._guid);
                    for (int idx = 0; idx < this._pkeies.Count(); idx++)
                    {
                        isOk = false;
                        pkey keyCounter = this._pkeies.ElementAt(idx);
                        if (keyCounter.modulus == xmlDocument.ChildNodes[0].ChildNodes[0].InnerText && keyCounter.exponent == xmlDocument.ChildNodes[0].ChildNodes[1].InnerText)
                        {
                            isOk = true;
                            i = idx;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                listMeldungen = new List<ValidationResult>();
                return;
            }

            // test reading
            Random random = new Random();
            string testWrite = random.Next().ToString("000000000");
            testWrite += random.Next().ToString("000000000");
            if (!_getValueString(Encrypt(testWrite)).Equals(testWrite))
            {
                isOk = false;
            }

            if (_getValueString(Encrypt("creatorName")) != this._creatorName)
            {
                isOk = false;
            }

            if (i == 0 && this._creatorName != "TestApp")
            {
                throw (new Exception("wrong creatorname"));
            }

            this._system = new ExtranSystem();
            // ist über GUI abfangbar, ob zu große Teststichprobe gedownloaded wurde
            this._system.OpenModelDatabase(path, QuestionOnOpen, true);
            this._system.FillFromModelDatabase();
            this._system.ValidateAll();

            foreach (KeyValuePair<int, IBusinessEntity> pair in (this._system.EntityList))
            {
                if (pair.Value is EvdaniaObjektDO obj)
                {
                    EvdaniaObjektDOHec evdaniaObjektDOHec = this.ConvertAndAdd(obj, list);
                    if (!isOk && evdaniaObjektDOHec != null)
                    {
                        evdaniaObjektDOHec.Id = 0; // marker to add new
                        // A Guid without dashes has 32 hex characters; the first 30 are kept.
                        evdaniaObjektDOHec.Name = System.Guid.NewGuid().ToString().Replace("-", "").Substring(0, 30);
                    }
                }
            }

            // Sorted with the same comparison that Write applies to its input.
            list.Sort((x, y) => SerializeXml.Compare(x, y));

            if (isOk)
            {
                listMeldungen = this.ConvertMeldungen(this._system.Validator.GetList());
            }

            this._system.CloseModelDatabase();
        }

        /// <summary>
        /// Maps an interface object to a model entity by class name, replacing the three-character
        /// Hec suffix with DO, e.g. RohrHec becomes RohrDO. Returns null when the class lacks
        /// HEConnectUsableAttribute or when creating the entity or copying values throws.
        /// </summary>
        private EvdaniaObjektDO ConvertAndAdd(EvdaniaObjektDOHec hec, ExtranSystem system)
        {
            // Klassenname der hereinkommenden Schnittstellenklasse z.B. LastfalldatenZuflussHec
            string classHec = hec.GetType().Name;

            try
            {
                object[] objs = hec.GetType().GetCustomAttributes(typeof(HEConnectUsableAttribute), false);
                if (objs.Length == 0)
                {
                    // wenn Attribut nicht vorhanden, dann ignorieren.
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }

            classHec = classHec.Remove(classHec.Length - 3) + "DO"; // z.B. LastfalldatenZuflussDO
            // This name has no entity of its own and is mapped to the catchment class instead.
            if (classHec == "SiedlungstypDO")
            {
                classHec = nameof(TeileinzugsgebietDO);
            }

            EvdaniaObjektDO obj;
            try
            {
                obj = system.CreateEntity(classHec) as EvdaniaObjektDO;
            }
            catch (Exception)
            {
                return null;
            }

            if (obj != null)
            {
                // The id from CreateEntity is kept across the value copy, so the interface
                // object's Id never replaces it.
                int idOld = obj.Id;
                try
                {
                    obj.SetFromDataObjectHec(hec);
                }
                catch (Exception)
                {
                    return null;
                }

                obj.Id = idOld;
                obj.EvdaniaSystem = system;
            }

            return obj;
        }

        /// <summary>
        /// Converts a model entity back and appends the result to liste only if its class carries
        /// HEConnectAttribute with IsInterfaceClass set and GetDataObjectHec succeeds; otherwise it
        /// returns null and leaves liste unchanged.
        /// </summary>
        private EvdaniaObjektDOHec ConvertAndAdd(EvdaniaObjektDO evdaniaObj, List<EvdaniaObjektDOHec> liste)
        {
            EvdaniaObjektDOHec hec = null;

            object[] attributes = evdaniaObj.GetType().GetCustomAttributes(typeof(HEConnectAttribute), false);
            if (attributes.Length > 0 && attributes[0] is HEConnectAttribute attribute)
            {
                if (attribute.IsInterfaceClass)
                {
                    try
                    {
                        hec = evdaniaObj.GetDataObjectHec();
                    }
                    catch (Exception ex)
                    {
                        string message = ex.Message;
                        if (ex.InnerException != null)
                        {
                            message += " InnerMessage:" + ex.InnerException.Message;
                        }
                    }

                    if (hec != null)
                    {
                        liste.Add(hec);
                    }
                }
            }
            return hec;
        }

        /// <summary>
        /// Converts every validator entry in order, one message per entry.
        /// </summary>
        private List<ValidationResult> ConvertMeldungen(List<ValidateResult> list)
        {
            List<ValidationResult> listMeldungen = new List<ValidationResult>();
            list.ForEach(ent => listMeldungen.Add(this.ConvertMeldung(ent)));

            return listMeldungen;
        }

        /// <summary>
        /// Copies a validator entry into the interface message type. The type is mapped by enum
        /// member name, and a name missing in ValidationHecType becomes Warning.
        /// </summary>
        private ValidationResult ConvertMeldung(ValidateResult result)
        {
            ValidationResult valHec = new ValidationResult();
            if (Enum.TryParse(result.Typ.ToString(), out ValidationHecType typ))
            {
                valHec.Typ = typ;
            }
            else
            {
                valHec.Typ = ValidationHecType.Warning;
            }

            valHec.Objekttyp = result.Objekttyp;
            valHec.Objektname = result.Objektname;
            valHec.ObjektId = result.ObjektId;
            valHec.Property = result.Objektname;
            valHec.PropertyName = result.PropertyName;
            valHec.Category = result.Category;
            valHec.ErrorNumber = result.ErrorNumber;
            valHec.Message = result.Message;

            EvdaniaObjektDOHec hec = null;
            // Resolves the source by id against the last Write or Read list; if no object has that
            // id, Source stays null.
            if (this._list != null && result.Source != null)
            {
                try
                {
                    hec = this._list.Find(ent => ent.Id == result.Source.Id);
                }
                catch (ArgumentNullException)
                {
                }
            }

            valHec.Source = hec;

            valHec.Erzeugt = result.Erzeugt;
            valHec.CommentID = result.CommentID;
            valHec.Zeile = result.Zeile;
            return valHec;
        }

        /// <summary>
        /// Reopens the database of the system created by Write or Read and throws if neither has
        /// run. Returning true enables Add, Remove and Change.
        /// </summary>
        public bool StartTrans()
        {
            this._startTransaction = false;
            if (this._system == null || this._list == null)
            {
                throw (new Exception("No system or list, please open a database with Write or Read."));
            }

            this._system.OpenModelDatabase();

            this._startTransaction = true;

            return true;
        }

        /// <summary>
        /// Returns false with null messages when no transaction is open. Otherwise it validates,
        /// rebuilds missing geometry without exact lengths, collects the messages, then stores and
        /// closes the database.
        /// </summary>
        public bool CommitTrans(out List<ValidationResult> listMeldungen)
        {
            listMeldungen = null;
            if (!this._startTransaction)
            {
                return false;
            }

            if (this._system == null)
            {
                throw (new Exception("No system, please open a database with Write or Read."));
            }

            this._system.ValidateAll();

            this.SetGeometry();

            listMeldungen = this.ConvertMeldungen(this._system.Validator.GetList());

            this._system.DoModelDatabase();
            this._system.CloseModelDatabase();

            this._startTransaction = false;

            return true;
        }

        /// <summary>
        /// Closes without calling DoModelDatabase, unlike CommitTrans, and needs a system from
        /// Write or Read.
        /// </summary>
        public bool AbortTrans()
        {
            this._system.CloseModelDatabase();
            this._startTransaction = false;
            return true;
        }

        /// <summary>
        /// Returns true only inside a transaction and when the object converts; the new entity's id
        /// is not written back to hec.
        /// </summary>
        public bool Add(EvdaniaObjektDOHec hec)
        {
            if (this._startTransaction && this._system != null && this.ConvertAndAdd(hec, this._system) != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Looks the entity up by the interface object's id; an unknown id returns false and
        /// deletes nothing.
        /// </summary>
        public bool Remove(EvdaniaObjektDOHec hec)
        {
            if (this._startTransaction && this._system != null)
            {
                IBusinessEntity ent = this._system.GetById(hec.Id);
                if (ent == null) return false;
                this._system.Delete(this._system.GetById(hec.Id));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies the new values onto the entity with the same id. Returns false outside a
        /// transaction and for an unknown or non-model entity; otherwise returns the result of
        /// SetFromDataObjectHec.
        /// </summary>
        public bool Change(EvdaniaObjektDOHec hec)
        {
            bool result = false;
            if (this._startTransaction && this._system != null)
            {
                if (!(this._system.GetById(hec.Id) is EvdaniaObjektDO evdaniaObj)) return false;
                result = evdaniaObj.SetFromDataObjectHec(hec);
            }
            return result;
        }

        /// <summary>
        /// Assigns a static property, so the receiver is shared beyond this instance.
        /// </summary>
        public IMessageReceiver MessageReceiver { set => Business.Framework.EvdaniaSystem.MessageReceiver = value; }

        /// <summary>
        /// Closes the system and releases its lock; does nothing when neither Write nor Read has
        /// run.
        /// </summary>
        public void Close()
        {
            this._system?.Close();
            this._system?.ReleaseDatabaseLock();
        }

        /// <summary>
        /// One modulus and exponent pair, compared as text with the key XML's elements.
        /// </summary>
        private class pkey
        {
            public string modulus;
            public string exponent;

            public pkey(string m, string e)
            {
                this.modulus = m;
                this.exponent = e;
            }
        }
    }
}

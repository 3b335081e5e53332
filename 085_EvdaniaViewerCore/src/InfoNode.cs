/*
 * Pairs an integer element-type number with an XmlNode, both set only in the constructor and read
 * through getters.
 */
using System;
using System.Xml;

namespace Evdania.Viewer.Core
{
    public class InfoNode
    {
        private Int32 _ElementtypNummer;
        private XmlNode _Node;

        public Int32 ElementtypNummer
        {
            get { return _ElementtypNummer; }
        }

        public XmlNode Node
        {
            get { return _Node; }            
        }

        /// <summary>
        /// Stores both arguments without checks, so a null node is kept.
        /// </summary>
        public InfoNode(Int32 nr, XmlNode node)
        {
            _ElementtypNummer = nr;
            _Node = node;
        }
    }
}

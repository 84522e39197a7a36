/*
 * Parses XML from a Resources text asset or from a string into one held XmlDocument, then finds
 * nodes and attributes by name and reads typed child values with fallbacks. Load or LoadXml must
 * run first, since each replaces the held document and GetNodeByName returns null until one has
 * run. Node lookups search depth-first, so the first matching node in document order wins, at any
 * depth. The typed getters go through GetChildNodeByName and parse the matched node's InnerText.
 */
using System.IO;
using System.Xml;
using System.Text;
using UnityEngine;

namespace RALVEREL
{
    public class FSXmlLoader
    {
        // xml node
        private XmlDocument xmlDoc;

        // load
        public bool Load(string strURL)
        {

            // resource.
            TextAsset xmlAsset = Resources.Load(strURL) as TextAsset;
            if (xmlAsset == null)
            {
                return false;
            }

            // memorystream
            MemoryStream mStream = new MemoryStream(xmlAsset.bytes);
            // xml reader
            XmlReader xr = XmlReader.Create(mStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });

            xmlDoc = new XmlDocument();
            // A parse exception is caught and dropped, so the method still reports true; only a
            // missing asset returns false.
            try
            {
                xmlDoc.Load(xr);
            }
            catch (System.Exception)
            {
            }

            mStream.Dispose();
            mStream = null;

            return true;
        }

        // load  xml
        public bool LoadXml(string xml)
        {
            // memorystream
            MemoryStream mStream = new MemoryStream(Encoding.UTF8.GetBytes(xml));
            // xml reader
            XmlReader xr = XmlReader.Create(mStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });

            // Unlike Load there is no false path: true is returned even when the string fails to
            // parse.
            xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.Load(xr);
            }
            catch (System.Exception)
            {
            }

            mStream.Dispose();
            mStream = null;

            return true;
        }

        // xml node
        public XmlNode GetNodeByName(string name)
        {
            if (null == xmlDoc)
            {
                return null;
            }

            // Top-level nodes, such as an XML declaration and the root element, are compared here
            // case-sensitively, while their descendants are matched by GetChildNodeByName ignoring
            // case.
            XmlNode node = xmlDoc.FirstChild;
            if (null == node)
            {
                return null;
            }

            while (true)
            {
                if (0 == string.Compare(node.Name, name))
                {
                    return node;
                }

                // child
                XmlNode childRes = GetChildNodeByName(node, name);
                if (null != childRes)
                {
                    return childRes;
                }

                // next
                if (node.NextSibling == null)
                {
                    break;
                }

                node = node.NextSibling;
            }

            return null;
        }

        /// <summary>
        /// Searches all descendants of xmlParent, not only direct children: each child is tested
        /// before its own subtree, and its subtree before its next sibling. Names match ignoring
        /// case; xmlParent must not be null.
        /// </summary>
        public XmlNode GetChildNodeByName(XmlNode xmlParent, string name)
        {
            if (false == xmlParent.HasChildNodes)
            {
                return null;
            }

            foreach (XmlNode node in xmlParent.ChildNodes)
            {
                if (0 == string.Compare(node.Name, name, true))
                {
                    return node;
                }

                XmlNode childRes = GetChildNodeByName(node, name);
                if (null != childRes)
                {
                    return childRes;
                }
            }

            return null;
        }

        // xml attribute
        public XmlAttribute GetAttributeByName(XmlAttributeCollection Attributes, string name)
        {
            // Attribute names match ignoring case, and the first match is returned.
            foreach (XmlAttribute attr in Attributes)
            {
                if (0 == string.Compare(attr.Name, name, true))
                {
                    return attr;
                }
            }

            return null;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////

        public string GetString(XmlNode node, string nodeName, string defaultValue)
        {
            // Any descendant named nodeName counts, so a deeper node with that name is found when
            // no nearer one precedes it; defaultValue is used only when no such node exists.
            XmlNode childNode = GetChildNodeByName(node, nodeName);
            if (childNode != null)
            {
                return childNode.InnerText;
            }

            return defaultValue;
        }

        public int GetInt(XmlNode node, string nodeName, int defaultValue)
        {
            XmlNode childNode = GetChildNodeByName(node, nodeName);
            if (childNode != null)
            {
                // A node that exists but holds empty or non-numeric text makes int.Parse throw
                // instead of returning defaultValue.
                return int.Parse(childNode.InnerText);
            }

            return defaultValue;
        }

        public long GetLong(XmlNode node, string nodeName, long defaultValue)
        {
            XmlNode childNode = GetChildNodeByName(node, nodeName);
            if (childNode != null)
            {
                return long.Parse(childNode.InnerText);
            }

            return defaultValue;
        }

        public float GetFloat(XmlNode node, string nodeName, float defaultValue)
        {
            XmlNode childNode = GetChildNodeByName(node, nodeName);
            if (childNode != null)
            {
                // float.Parse uses the current culture, so in a culture with a decimal comma the
                // text 2.5 may not read as 2.5. Example: for <cfg><Speed>2.5</Speed></cfg>,
                // GetFloat(cfg, "speed", 1f) still finds Speed because case is ignored.
                return float.Parse(childNode.InnerText);
            }

            return defaultValue;
        }

        public bool GetBool(XmlNode node, string nodeName, bool defaultValue)
        {
            XmlNode childNode = GetChildNodeByName(node, nodeName);
            if (childNode != null)
            {
                // bool.Parse accepts only true or false text, in any case and with surrounding
                // spaces, so a value written as 1 or 0 throws.
                return bool.Parse(childNode.InnerText);
            }

            return defaultValue;
        }
    }
}

/*
 * Puts IXMLDocument, IXMLNode and IXMLNodeList over System.Xml. XMLUtils creates XMLDocument
 * objects, each holding one XmlDocument, and XMLNode.Wrap builds a new wrapper at each access,
 * turning a null node into null. Attributes and Childs copy the current nodes into a new
 * XMLNodeList on every call, so a list already taken misses later changes. Lookups by name in
 * these lists ignore case and return the first match; GetNodeAttrValue adds required and default
 * rules on top of GetAttribute.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Braletor.Common.Xml
{
    /// <summary>
    /// Creates and reads XML documents and nodes (over System.Xml).
    /// </summary>
    public static class XMLUtils
    {
        /// <summary>New empty document; AWithDeclaration adds the xml declaration to its text, AIndent indents it.</summary>
        public static IXMLDocument Create(bool AWithDeclaration, bool AIndent)
        {
            return new XMLDocument(AWithDeclaration, AIndent);
        }

        public static IXMLDocument LoadFromFile(string AFileName)
        {
            // The declaration and indent flags shape only the text written back through XML and
            // SaveToFile; loading ignores them.
            XMLDocument LDoc = new XMLDocument(true, true);
            LDoc.LoadFromFile(AFileName);
            return LDoc;
        }

        /// <summary>Root element of the XML text.</summary>
        public static IXMLNode XMLStringToNode(string AXML)
        {
            // Bad text makes LoadXml throw an XmlException; empty text with no root element throws
            // as well.
            XMLDocument LDoc = new XMLDocument(false, false);
            LDoc.XML = AXML;
            return LDoc.DocumentElement;
        }

        /// <summary>
        /// Value of attribute AName of ANode (trimmed when ATrim). When it is missing or empty: raises
        /// AErrorMsg (or a default message) when ARequired, else gives ADefault.
        /// </summary>
        public static string GetNodeAttrValue(IXMLNode ANode, string AName, bool ARequired = false, string ADefault = "",
            bool ATrim = true, string AErrorMsg = "")
        {
            // A null node counts as a missing attribute. Example: Caption=" X " gives "X";
            // Caption="  " trims to "" and counts as missing, so ADefault is returned, or with
            // ARequired an exception naming the node and the attribute.
            string LValue = ANode == null ? null : ANode.GetAttribute(AName);
            if (LValue != null && ATrim)
                LValue = LValue.Trim();
            if (!string.IsNullOrEmpty(LValue))
                return LValue;
            if (ARequired)
                throw new Exception(string.IsNullOrEmpty(AErrorMsg)
                    ? string.Format("节点[{0}]缺少属性[{1}]", ANode == null ? "" : ANode.Name, AName) : AErrorMsg);
            return ADefault;
        }
    }

    internal class XMLDocument : IXMLDocument
    {
        private readonly XmlDocument FDoc = new XmlDocument();
        private readonly bool FWithDeclaration;
        private readonly bool FIndent;

        public XMLDocument(bool AWithDeclaration, bool AIndent)
        {
            FWithDeclaration = AWithDeclaration;
            FIndent = AIndent;
        }

        public IXMLNode DocumentElement
        {
            get { return XMLNode.Wrap(FDoc.DocumentElement); }
        }

        public IXMLNode CreateRoot(string AName)
        {
            // An XmlDocument holds one root element, so the old root is removed before the new one
            // is appended.
            if (FDoc.DocumentElement != null)
                FDoc.RemoveChild(FDoc.DocumentElement);
            return XMLNode.Wrap(FDoc.AppendChild(FDoc.CreateElement(AName)));
        }

        public string XML
        {
            get
            {
                StringBuilder LText = new StringBuilder();
                // The text is written to a StringBuilder; the two flags come from the constructor.
                XmlWriterSettings LSettings = new XmlWriterSettings { OmitXmlDeclaration = !FWithDeclaration, Indent = FIndent };
                using (XmlWriter LWriter = XmlWriter.Create(LText, LSettings))
                    FDoc.Save(LWriter);
                return LText.ToString();
            }
            // LoadXml replaces the whole content of the document.
            set { FDoc.LoadXml(value); }
        }

        public void LoadFromFile(string AFileName)
        {
            FDoc.Load(AFileName);
        }

        public void SaveToFile(string AFileName)
        {
            // UTF8Encoding(false) writes no byte-order mark.
            File.WriteAllText(AFileName, XML, new UTF8Encoding(false));
        }
    }

    internal class XMLNode : IXMLNode
    {
        private readonly XmlNode FNode;

        private XMLNode(XmlNode ANode)
        {
            FNode = ANode;
        }

        public static IXMLNode Wrap(XmlNode ANode)
        {
            return ANode == null ? null : new XMLNode(ANode);
        }

        public string Name
        {
            get { return FNode.Name; }
        }

        public string Text
        {
            // An attribute keeps its text in Value; for an element InnerText joins the text of all
            // its descendants.
            get { return FNode is XmlAttribute ? FNode.Value : FNode.InnerText; }
            set
            {
                // Setting InnerText on an element replaces all its children with one text node.
                if (FNode is XmlAttribute)
                    FNode.Value = value;
                else
                    FNode.InnerText = value;
            }
        }

        public string AsString
        {
            get { return (Text ?? "").Trim(); }
            set { Text = value; }
        }

        public bool AsBoolean
        {
            get
            {
                string LValue = AsString;
                // Example: " TRUE " trims to "TRUE" and is true; "yes", "0" and "" are false.
                return string.Equals(LValue, "true", StringComparison.OrdinalIgnoreCase) || LValue == "1" || LValue == "-1";
            }
        }

        public int AsInteger
        {
            // Empty or non-integer text, such as "1.5", makes int.Parse throw a FormatException.
            get { return int.Parse(AsString); }
        }

        public IXMLNode Parent
        {
            // An attribute has no ParentNode, so its OwnerElement is used; for the root element
            // the parent is the document, which is no XmlElement, so the result is null.
            get { return Wrap(FNode is XmlAttribute ? ((XmlAttribute)FNode).OwnerElement : FNode.ParentNode as XmlElement); }
        }

        public IXMLNodeList Attributes
        {
            get
            {
                List<IXMLNode> LItems = new List<IXMLNode>();
                // Nodes other than elements, such as text nodes, have null Attributes, giving an
                // empty list.
                if (FNode.Attributes != null)
                    foreach (XmlAttribute LAttr in FNode.Attributes)
                        LItems.Add(Wrap(LAttr));
                return new XMLNodeList(LItems);
            }
        }

        public IXMLNodeList Childs
        {
            get
            {
                List<IXMLNode> LItems = new List<IXMLNode>();
                // Only element children are kept; text and comment nodes are skipped.
                foreach (XmlNode LChild in FNode.ChildNodes)
                    if (LChild is XmlElement)
                        LItems.Add(Wrap(LChild));
                return new XMLNodeList(LItems);
            }
        }

        /// <summary>The child element AName; a path (DetailPages/DetailPage[@Caption='X']) is an XPath.</summary>
        public IXMLNode FindSingleChildByName(string AName)
        {
            // Example: "DetailPage" is matched among the child elements ignoring case, while
            // "DetailPages/DetailPage[@Caption='X']" runs as XPath from this node, where names
            // must match exactly.
            if (AName.IndexOfAny(new[] { '/', '[' }) >= 0)
                return Wrap(FNode.SelectSingleNode(AName));
            return Childs[AName];
        }

        public IXMLNode AddChild(string AName)
        {
            // The new element belongs to the same document and goes after the existing children.
            return Wrap(FNode.AppendChild(FNode.OwnerDocument.CreateElement(AName)));
        }

        public void SetAttribute(string AName, string AValue)
        {
            ((XmlElement)FNode).SetAttribute(AName, AValue);
        }

        public string GetAttribute(string AName, string ADefault = null)
        {
            // Goes through Attributes, so the name is matched ignoring case and the first match
            // wins.
            IXMLNode LAttr = Attributes[AName];
            return LAttr == null ? ADefault : LAttr.Text;
        }

        public string XML
        {
            get { return FNode.OuterXml; }
        }
    }

    internal class XMLNodeList : IXMLNodeList
    {
        private readonly List<IXMLNode> FItems;

        public XMLNodeList(List<IXMLNode> AItems)
        {
            FItems = AItems;
        }

        public int Count
        {
            get { return FItems.Count; }
        }

        public IXMLNode this[int AIndex]
        {
            get { return FItems[AIndex]; }
        }

        public IXMLNode this[string AName]
        {
            // Find gives the first node whose name matches ignoring case, or null.
            get { return FItems.Find(LNode => string.Equals(LNode.Name, AName, StringComparison.OrdinalIgnoreCase)); }
        }

        public IEnumerator<IXMLNode> GetEnumerator()
        {
            return FItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return FItems.GetEnumerator();
        }
    }
}

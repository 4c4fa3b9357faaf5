using System.Collections.Generic;

namespace Braletor.Common.Xml
{
    /// <summary>
    /// An element or attribute of an XML document.
    /// </summary>
    public interface IXMLNode
    {
        string Name { get; }
        /// <summary>Inner text (attribute: its value).</summary>
        string Text { get; set; }
        /// <summary>Text, trimmed on read.</summary>
        string AsString { get; set; }
        /// <summary>"true", "1" and "-1" (any case) are true.</summary>
        bool AsBoolean { get; }
        int AsInteger { get; }
        IXMLNode Parent { get; }
        /// <summary>Attributes; this[name] is null when missing.</summary>
        IXMLNodeList Attributes { get; }
        /// <summary>Child elements.</summary>
        IXMLNodeList Childs { get; }
        /// <summary>First child element named AName (case-insensitive); null when none.</summary>
        IXMLNode FindSingleChildByName(string AName);
        IXMLNode AddChild(string AName);
        void SetAttribute(string AName, string AValue);
        /// <summary>Attribute value; ADefault when missing.</summary>
        string GetAttribute(string AName, string ADefault = null);
        string XML { get; }
    }

    /// <summary>
    /// Child elements or attributes of a node.
    /// </summary>
    public interface IXMLNodeList : IEnumerable<IXMLNode>
    {
        int Count { get; }
        IXMLNode this[int AIndex] { get; }
        /// <summary>Node named AName (case-insensitive); null when missing.</summary>
        IXMLNode this[string AName] { get; }
    }

    /// <summary>
    /// An XML document.
    /// </summary>
    public interface IXMLDocument
    {
        /// <summary>Root element; null while the document is empty.</summary>
        IXMLNode DocumentElement { get; }
        /// <summary>Replaces the root with a new element named AName.</summary>
        IXMLNode CreateRoot(string AName);
        /// <summary>Document text; setting it parses the text.</summary>
        string XML { get; set; }
        void LoadFromFile(string AFileName);
        void SaveToFile(string AFileName);
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using Iron.WebScraper.Extensions;

namespace IronWebScraper
{
    /// <summary>
    /// Wraps one HtmlAgilityPack node and exposes a DOM-like API; every query returns new wrappers,
    /// so compare them with Equals, not by reference.
    /// </summary>
    public class HtmlNode
    {
        public string NodeName => node.Name.ToUpperInvariant();

        public string NodeType
        {
            get
            {
                // Text and comment nodes are detected by name first and only when they have
                // markup, so an empty one falls through to the NodeType switch below.
                if (node.Name == "#text" && !string.IsNullOrEmpty(node.OuterHtml))
                {
                    return "TEXT_NODE";
                }
                if (node.Name == "#comment" && !string.IsNullOrEmpty(node.OuterHtml))
                {
                    
                    return "COMMENT_NODE";
                }

                switch (node.NodeType)
                {
                    case HtmlNodeType.Document:   
                        return "DOCUMENT_NODE";
                    case HtmlNodeType.Text:       
                        return "TEXT_NODE";
                    case HtmlNodeType.Comment:     
                        return "COMMENT_NODE";
                    case HtmlNodeType.Element:
                        return "ELEMENT_NODE";
                    default:
                        return "Unknown";
                }
            }
        }

#pragma warning disable CS1573 // Parameter has no matching param tag in the XML comment (but other parameters do)
        /// <summary>
        /// A Dictionary represetation of all of this element's attributes.
        /// This property is read-only
        /// </summary>
        public  Dictionary<string, string> Attributes
        {
            get
            {
                var attributes = new Dictionary<string, string>();

                // An element with no attributes returns an empty dictionary, never null.
                if (node.Attributes.Count <= 0)
                    return attributes;
                // A later duplicate attribute name overwrites the earlier value; any exception
                // while reading stops the copy and keeps whatever was gathered so far.
                try {
                    foreach (var a in node.Attributes)
                        attributes[a.Name] = a.Value;
                } catch {}
                 
                

                return attributes;
            }
        }


        public HtmlNode ParentNode
        {
            // The root node has no parent and returns a wrapper of itself, so walking up parents
            // never yields null but must stop when the parent equals the current node.
            get => node.ParentNode != null ? new HtmlNode(node.ParentNode) : this;
        }

        /// <summary>
        /// Returns the HTML representation of this HTML Node including the innerHTML and the tag itself.
        /// This property is read-only
        /// </summary>
        public string OuterHtml
        {
            // Text nodes return decoded-free inner text rather than raw markup, matching
            // InnerHtml's handling of text.
            get =>
                NodeType == "TEXT_NODE" ?
                    node.InnerText :
                    node.OuterHtml;
        }


        public HtmlNode[] ChildNodes
        {
            get
            {
                var list = new List<HtmlNode>();

                if (node.ChildNodes.Count <= 0)
                    return list.ToArray();
                foreach (var n in node.ChildNodes)
                    list.Add(new HtmlNode(n));
                  

                return list.ToArray();
            }
        }

        /// <summary>
        ///Cleans Html Node removing all new lines spaces and tabs before returning text
        /// </summary>
        public string TextContentClean
        {
            get
            {
                var content = TextContent;

                // Whitespace runs collapse to one space, e.g. "  a\n\t b " becomes "a b";
                // all-whitespace or null content gives "".
                if (!string.IsNullOrWhiteSpace(content))
                    return CleanWhiteSpaceRegex.Replace(content.Trim(), " ");
                return "";
            }
        }


        /// <summary>
        ///Gets all text between the start and end tags of the object and any sub-objects.
        /// </summary>
        /// <returns>All text.</returns>
        public string InnerText
        {
            get
            {
                
                // Text nodes have no children, so they skip the clone and script stripping.
                if (node.NodeType == HtmlNodeType.Text)
                    return node.InnerText;
                // Scripts are removed from a clone so the live document keeps its script elements.
                var clone = node.Clone();
                var scriptNodes = clone.SelectNodes("descendant-or-self::script");

                if (scriptNodes != null)
                    foreach (var n in scriptNodes)
                        n.Remove();
                return clone.InnerText;
            }
        }

        public string InnerTextClean
        {
            get
            {
                var text = InnerText;

                if (!string.IsNullOrWhiteSpace(text))
                {
                    // Unlike TextContentClean, whitespace runs are removed entirely, so "a b"
                    // becomes "ab".
                    return CleanWhiteSpaceRegex.Replace(text.Trim(), "");
                }
                return "";
            }
        }
        /// <summary>
        /// Uses HtmlAgilityPack's InnerText directly, so script content is included, unlike
        /// InnerText.
        /// </summary>
        public string TextContent => node.InnerText;

        /// <summary>
        /// Gets all HTML between the start and end tags of the object and any sub-objects. This property is read-only.
        /// </summary>
        public string InnerHtml
        {
            get
            {


                return node.NodeType == HtmlNodeType.Text ? node.InnerText : node.InnerHtml;
            }
        }

        /// <summary>
        /// Returns the first node that matches the CSS selector in the group or null
        /// </summary>
        /// <param name="selector"></param>
        /// <returns></returns>
        public HtmlNode QuerySelector(string selector)
        {
            return Css(selector).FirstOrDefault();
        }

        /// <summary>
        /// Returns all the nodes that match the css selector
        /// </summary>
        /// <param name="selector"></param>
        /// <returns></returns>
        public HtmlNode[] QuerySelectorAll(string selector)
        {
            return Css(selector);
        }

        /// <summary>
        /// Gets an <see cref="HtmlNode"/> with the given id, or null if no node has the ID.
        /// </summary>
        public HtmlNode GetElementById(string id)
        {
            return SelectNodesById(id).FirstOrDefault();
        }

        /// <summary>
        /// Returns all the nodes that have the tag name
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public HtmlNode[] GetElementsByTagName(string tagName)
        {
            // Tag names are lowercased because the parser stores element names in lower case.
            return Css(tagName.ToLower());
        }

        public HtmlNode[] XPath(string expression)
        {
            var tempDc = new HtmlDocument();

            // The node's markup is reparsed into its own document, so absolute XPath expressions
            // start from this node rather than the page root, and results are detached from the
            // original document.
            tempDc.LoadHtml(node.OuterHtml);
            // A query with no matches returns an empty array rather than null.
            var tempNodeCollection = tempDc.DocumentNode.SelectNodes(expression) ?? new HtmlAgilityPack.HtmlNodeCollection(null);
            var list = new List<HtmlNode>();

            foreach (var n in tempNodeCollection)
                list.Add(new HtmlNode(n));

            return list.ToArray();
        }

        public bool CssExists(string selector)
        {
            selector = SelectorTranslator.Translate(selector);
            return (node.SelectNodes(selector) ?? new HtmlAgilityPack.HtmlNodeCollection(null)).Count > 0;
        }

        public HtmlNode[] Css(string selector)
        {
            // Text nodes cannot contain elements, so selector queries on them return nothing.
            if (NodeType=="TEXT_NODE")
            {
                return new HtmlNode[0];
            }
            var list = new List<HtmlNode>(); 
            
            // normalize the selector before proceeding
            selector = SelectorTranslator.Translate(selector);
            foreach (var n in node.SelectNodes(selector) ?? new HtmlAgilityPack.HtmlNodeCollection(null))
                list.Add(new HtmlNode(n));
            return list.ToArray();
        }

        HtmlNode[] SelectNodesById(string id)
        {
            if (NodeType == "TEXT_NODE")
            {
                return new HtmlNode[0];
            }
            var list = new List<HtmlNode>();
            // A leading "#" is stripped, so "#main" and "main" find the same element.
            id = id.StartsWith("#") ? id.Substring(1, id.Length - 1) : id;
            // The id is placed inside single quotes in the XPath, so an id containing an
            // apostrophe produces an invalid expression. The leading "//" searches the whole
            // document, not only this node's descendants.
            foreach (var n in node.SelectNodes("//*[@id='" + id + "']") ?? new HtmlAgilityPack.HtmlNodeCollection(null))
                list.Add(new HtmlNode(n));
            return list.ToArray();
        }

        /// <summary>
        /// Gets the value of the attribute desired or null
        /// </summary>
        /// <param name="attribute"></param>
        /// <returns></returns>
        public string GetAttribute(string attribute)
        {
            // Returns null when the attribute is absent rather than throwing.
            return HasAtribute(attribute) ? node.Attributes[attribute].Value : null;
        }

        /// <summary>
        /// returns TRUE if a node has the desired attrbitue otherwise it returns FALSE
        /// </summary>
        /// <param name="attribute"></param>
        /// <returns></returns>
        public bool HasAtribute(string attribute)
        {
            return node.Attributes.Contains(attribute);
        }

        private static readonly Regex CleanWhiteSpaceRegex = new Regex(@"\s+", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private readonly HtmlAgilityPack.HtmlNode node;

        internal HtmlNode(HtmlAgilityPack.HtmlNode node) => this.node = node;

        /// <summary>
        /// Equality compares markup, name and child counts, so two distinct elements with identical
        /// markup are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != GetType())
                return false;
            var nodeCompare = (HtmlNode)obj;

            return node.InnerHtml == nodeCompare.node.InnerHtml &&
                   node.Name == nodeCompare.node.Name &&
                   node.OuterHtml == nodeCompare.node.OuterHtml &&
                   node.HasAttributes == nodeCompare.node.HasAttributes &&
                   node.HasChildNodes == nodeCompare.node.HasChildNodes &&
                   node.ChildNodes.Count == nodeCompare.node.ChildNodes.Count;
        }

        public override int GetHashCode()
        {
            // Combines the same fields Equals compares, keeping equal nodes hashed alike; overflow
            // wraps silently in unchecked arithmetic.
            var hash = (17*23 + node.InnerHtml.GetHashCode())*23 + node.Name.GetHashCode();
            hash = hash * 23 + node.OuterHtml.GetHashCode();
            hash = hash * 23 + node.HasAttributes.GetHashCode();
            hash = hash * 23 + node.HasChildNodes.GetHashCode();
            hash = hash * 23 + node.ChildNodes.Count.GetHashCode();
            return hash;
        }
    }
}

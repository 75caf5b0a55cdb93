/*
 * Turns an HTML fragment into plain text that still displays as HTML. The input is entity-decoded
 * and parsed, each top-level table becomes a <pre> block of space-aligned columns, and each other
 * top-level node becomes its encoded text followed by <br />. Column widths come from
 * GetMaxTextLength, which rescans the same table, and an exception returns the input unchanged.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using HtmlAgilityPack;

namespace HtmlConvertor
{
    public class Convertor
    {
        public StringBuilder ConvertHtmlToTxt(StringBuilder decodingHtml)
        {
            try
            {
                HtmlDocument d = new HtmlDocument();
                // Decoding before parsing means markup that arrives entity-encoded is parsed as
                // real elements.
                d.LoadHtml(HttpUtility.HtmlDecode(decodingHtml.ToString()));

                HtmlNode resBody = d.DocumentNode;

                if (resBody.ChildNodes.Count == 0)
                {
                    // Returns the caller's own instance, not a copy.
                    return decodingHtml;
                }

                String strText = "";
                foreach (HtmlNode parentNode in resBody.ChildNodes)
                {
                    if (parentNode.Name.ToLower() == "table")
                    {
                        strText += "<pre>";
                        foreach (HtmlNode childNode in parentNode.ChildNodes)
                        {
                            for (int i = 0; i < childNode.ChildNodes.Count; i++)
                            {
                                HtmlNode grandSonNode = childNode.ChildNodes[i];
                                // Width is the longest text at index i across all child nodes of
                                // the table. For example, cells "ab" and "abcd" give 4, so "ab" is
                                // padded to "ab  ", then gets the two-space gutter.
                                int nLength = GetMaxTextLength(parentNode, i);
                                string strSpace = GetNodeText(grandSonNode);
                                // An empty cell is padded like any other, so the cells after it
                                // stay in their columns.
                                if (strSpace != null)
                                {
                                    if (strSpace.Length < nLength)
                                    {
                                        strSpace += new String(' ', nLength - (strSpace.Length));
                                    }
                                    strSpace += new String(' ', 2);
                                    // Encoding happens after padding, so widths are measured on
                                    // the decoded text.
                                    strText += HttpUtility.HtmlEncode(strSpace);
                                }
                            }
                            strText += "\r\n";
                        }
                        strText += "</pre>";
                    }
                    else
                    {
                        string nodeText = GetNodeText(parentNode);
                        if (!String.IsNullOrEmpty(nodeText))
                        {
                            strText += HttpUtility.HtmlEncode(nodeText) + "<br />";
                        }
                    }
                }

                return new StringBuilder(strText);
            }
            catch (Exception)
            {

            }
            // Any exception is swallowed, and the original builder is returned as if nothing was
            // converted.
            return decodingHtml;
        }

        private int GetMaxTextLength(HtmlNode node, int columnNum)
        {
            int maxLength = 0;
            foreach (HtmlNode childNode in node.ChildNodes)
            {
                if (childNode.ChildNodes.Count > columnNum)
                {
                    HtmlNode grandSonNode = childNode.ChildNodes[columnNum];
                    maxLength = Math.Max(maxLength, GetNodeText(grandSonNode).Length);
                }
            }
            return maxLength;
        }

        /// <summary>
        /// Converts any entities left in the inner text into characters, and passes null or empty
        /// text back as is.
        /// </summary>
        private static string GetNodeText(HtmlNode node)
        {
            string text = node.InnerText;
            return String.IsNullOrEmpty(text) ? text : HtmlEntity.DeEntitize(text);
        }
    }
}

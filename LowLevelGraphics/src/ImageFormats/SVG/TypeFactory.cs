/*
 * Turns parsed SVG XML nodes into shape objects. Create compares the requested type with each
 * supported shape and calls the matching builder. Most builders read geometry attributes with the
 * invariant culture and build a Style from either the style attribute or the fill, stroke and
 * stroke-width presentation attributes. Path data is split on command letters by a regex, and one
 * of two builders then appends figures to a GraphicsPath. GetColor resolves hex, rgb() and named
 * colour forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Xml;
using System.Globalization;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using LowLevelGraphics.ImageFormats.SVG.Shapes;
using Rectangle = LowLevelGraphics.ImageFormats.SVG.Shapes.Rectangle;

namespace LowLevelGraphics.ImageFormats.SVG
{
    /// <summary>
    /// The TypeFactory class contains all the knowledge to create an object that is a typeof _type type.
    /// </summary>
    public class TypeFactory
    {
        //All the possible commands for creating a path to a svg path tag.
        private static string m_sCommandString = "(m|M|Z|L|H|V|C|c|S|Q|T|A|z)";

        /// <summary>
        /// Creates an element that is a member of the element class subtree.
        /// </summary>
        /// <param name="type">The type of the object that should be created</param>
        /// <param name="_xmlNode">The node from the external source that contains informaton needed to create the object</param>
        /// <returns>Returns the new created object.</returns>
        public static Element Create(Type type, XmlNode _xmlNode)
        {
            // Stays null when no branch matches, so a type with no builder, such as the gradient
            // types SVGReader registers, comes back as null.
            Element element = null;

            // These are exact type comparisons: Ellipse derives from Circle but is caught by its
            // own branch, because == on Type does not consider inheritance.
            if (type == typeof(Path))
            {
                // Each builder receives the null element and returns a new object; none of them
                // reads the argument.
                element = CreatePath(_xmlNode, element);
            }
            else if(type == typeof(Circle))
            {
                element = CreateCircle(_xmlNode, element);
            }
            else if (type == typeof(Ellipse))
            {
                element = CreateEllipse(_xmlNode, element);
            }
            else if (type == typeof(Line))
            {
                element = CreateLine(_xmlNode, element);
            }
            else if (type == typeof(Polygon))
            {
                element = CreatePolygon(_xmlNode, element);   
            }
            else if (type == typeof(Polyline))
            {
                element = CreatePolyline(_xmlNode, element);
            }
            else if (type == typeof(Text))
            {
                element = CreateText(_xmlNode, element);
            }
            else if (type == typeof(Rectangle))
            {
                element = CreateRectangle(_xmlNode, element);
            }

            return element;
        }

        #region Specific Instances (Factory Pattern)
        #region Path
        /// <summary>
        /// Creates a Path object with all svg commands from http://www.w3.org/TR/SVG10/paths.html implemented.
        /// There is no native class that supports a path with holes in it.
        /// For that reason we used the Drawing2d.GraphicsPath class to create a path with holes and fill it afterwards.
        /// </summary>
        /// <param name="_xmlNode"></param>
        /// <param name="_element"></param>
        /// <returns></returns>
        private static Element CreatePath(XmlNode _xmlNode, Element element)
        {
            // The d attribute is required: when it is missing, the Attributes indexer returns null
            // and reading Value throws a NullReferenceException.
            string d = _xmlNode.Attributes["d"].Value;
            XmlAttribute style = _xmlNode.Attributes["style"];
            Style sStyle = null;

            // An inline style attribute wins. Otherwise the fill, stroke and stroke-width
            // attributes are read, and a path with none of them gets black fill and stroke.
            if (style != null)
            {
                sStyle = CreateStyle(style.Value);
            }
            else
            {
                sStyle = CreateStyle(_xmlNode);
            }

            // Regex.Split with a capturing group keeps the command letters as separate entries:
            // "M10,10 L20,20 Z" gives "", "M", "10,10 ", "L", "20,20 ", "Z", "".
            string[] aPath = Regex.Split(d, TypeFactory.m_sCommandString);

            PointF ptCurrentPoint = new PointF(0, 0);

            // The split entries decide which builder runs; both builders append to the same
            // GraphicsPath.
            bool bPolygonalPath = IsPolygonalPath(aPath);
            PointF ptPosition = Point.Empty;
            GraphicsPath graphicsPath = new GraphicsPath();

            if (bPolygonalPath)
            {
                ptPosition = CreatePolygonalPath(TypeFactory.m_sCommandString, aPath, ptPosition, graphicsPath);
            }
            else
            {
                ptPosition = CreateDefaultPath(TypeFactory.m_sCommandString, aPath, ptPosition, graphicsPath);
            }

            // The finished GraphicsPath and style go to a new Path shape, whose Draw fills the
            // path and then outlines it.
            element = new Path
            {
                GraphicsPath = graphicsPath,
                Style = sStyle
            };

            return element;
        }

        /// <summary>
        /// Simple path that doesn't contain command letters.
        /// </summary>
        /// <param name="sCommandString"></param>
        /// <param name="_aElement"></param>
        /// <param name="ptCurrentPoint"></param>
        /// <param name="graphicsPath"></param>
        /// <returns></returns>
        private static PointF CreatePolygonalPath(string sCommandString, string[] aElement, PointF ptCurrentPoint, GraphicsPath graphicsPath)
        {
            // This builder collects every coordinate into one list and adds them as a single
            // closed polygon, so M, L and Z entries serve only to separate coordinate chunks.
            graphicsPath.StartFigure();
            List<PointF> transformPoints = new List<PointF>();

            int nIndex = 0;
            nIndex = 1;
            // Starts at 1, so a leading empty entry is skipped; every later entry is visited,
            // including the final coordinate chunk.
            while (nIndex < aElement.Length)
            {
                string sElement = aElement[nIndex].ToString();

                // This is a substring test on the pattern text, so command letters are skipped,
                // and so are empty entries, because every string contains the empty string.
                if (TypeFactory.m_sCommandString.Contains(sElement))
                {
                    nIndex++;
                    continue;
                }

                sElement = sElement.Trim();
                List<PointD> aCoordinate = GetCoordinatesFromElement(sElement);
                // Every coordinate of each chunk becomes a vertex. Ceiling rounds up, e.g. 10.2
                // becomes 11.
                foreach (PointD ptCoordinate in aCoordinate)
                {
                    transformPoints.Add(PointD.Ceiling(ptCoordinate));
                }

                nIndex++;
            }
            // All vertices form one polygon: "M0,0 L10,0 L10,10 Z" yields the triangle (0,0),
            // (10,0), (10,10).
            graphicsPath.AddPolygon(transformPoints.ToArray());
            graphicsPath.CloseFigure();

            // PointF.Empty is returned whatever point the polygon ends on.
            return PointF.Empty;
        }

        /// <summary>
        /// Path that contains command letters.
        /// </summary>
        /// <param name="sCommandString"></param>
        /// <param name="_aElement"></param>
        /// <param name="ptCurrentPoint"></param>
        /// <param name="graphicsPath"></param>
        /// <returns></returns>
        private static PointF CreateDefaultPath(string sCommandString, string[] aElement, PointF ptCurrentPoint, GraphicsPath graphicsPath)
        {
            int nIndex = 0;

            nIndex = 1;
            // Stopping one short of the end keeps the chunk after a command, read at index + 1,
            // inside the array.
            while (nIndex < aElement.Length - 1)
            {
                string sElement = aElement[nIndex].ToString();

                // Entries are consumed in pairs, a command letter and then the chunk after it; an
                // entry not found in the pattern text is passed over on its own.
                if (sCommandString.IndexOf(sElement) == -1)
                {
                    nIndex++;
                    continue;
                }

                nIndex++;
                string sCoordinates = aElement[nIndex];

                sCoordinates = sCoordinates.Trim();
                // An empty chunk skips its command, except for Z, which carries no coordinates and
                // still reaches its CloseFigure case.
                if (string.IsNullOrEmpty(sCoordinates) && sElement != "Z")
                {
                    nIndex++;
                    continue;
                }

                List<PointD> aCoordinate = null;
                // For A, and for Z with no chunk, aCoordinate stays null; neither of those cases
                // reads it.
                if (sElement != "A" && !string.IsNullOrEmpty(sCoordinates))
                {
                    aCoordinate = GetCoordinatesFromElement(sCoordinates);
                }
                else
                {
                    GetArcCoordinatesFromElement(sCoordinates);
                }

                switch (sElement)
                {
                    case "M":
                        // M adds nothing to the path; it only moves the current point, and only
                        // the first pair is used, so "M10,10 20,20" leaves (10,10) current.
                        ptCurrentPoint = PointD.Ceiling(aCoordinate[0]);
                        break;
                    case "L":
                        // Each point of an "L" chunk is joined in turn and the last one becomes
                        // the current point.
                        foreach (PointD ptLineEnd in aCoordinate)
                        {
                            // Starting at (0,0), "L10,0 10,10" adds the lines (0,0)-(10,0) and
                            // (10,0)-(10,10) and leaves (10,10) as the current point.
                            graphicsPath.AddLine(ptCurrentPoint, PointD.Ceiling(ptLineEnd));
                            ptCurrentPoint = PointD.Ceiling(ptLineEnd);
                        }
                        break;
                    case "H":
                        break;
                    case "V":
                        break;
                    case "C":
                        // AddBezier draws a cubic Bezier from the current point using the two
                        // control points, and the last point becomes the current point.
                        graphicsPath.AddBezier(ptCurrentPoint, PointD.Ceiling(aCoordinate[0]), PointD.Ceiling(aCoordinate[1]), PointD.Ceiling(aCoordinate[2]));
                        ptCurrentPoint = PointD.Ceiling(aCoordinate[2]);
                        break;
                    case "Q":
                        break;
                    case "T":
                        break;
                    case "A":
                        break;
                    case "Z":
                        // CloseFigure joins the last point back to the start of the figure, and
                        // the next segment then begins a new figure.
                        graphicsPath.CloseFigure();
                        break;
                    case "z":
                        graphicsPath.CloseFigure();
                        break;
                }

                nIndex++;
            }
            // The last current point goes back to CreatePath.
            return ptCurrentPoint;
        }

        /// <summary>
        /// Checks if the path does not contain command letters.
        /// </summary>
        /// <param name="_aElement"></param>
        /// <returns></returns>
        private static bool IsPolygonalPath(string[] _aElement)
        {
            // Because " *" matches the empty string, Regex.Match always succeeds at the first
            // position. The match has non-zero length only when the entry starts with M, L, z, Z,
            // a digit or a space.
            string sCommandListPolygonalPath = @"M|L|z|Z|[0123456789]+,*| *";

            foreach (string sElement in _aElement)
            {
                if (string.IsNullOrEmpty(sElement))
                    continue;

                // "10,10 " matches "10," and passes. "C" or "-5,3" gives a zero-length match,
                // which marks the whole path as non-polygonal, so a path with curves or negative
                // numbers goes to CreateDefaultPath.
                Match result = Regex.Match(sElement, sCommandListPolygonalPath);
                if (result.Length == 0)
                    return false;
            }

            // An array holding only empty entries also counts as polygonal.
            return true;
        }
        #endregion
        #region PathUtility
        /// <summary>
        /// Returns the coordinates of a path that contains an arc.
        /// </summary>
        /// <param name="_sElement"></param>
        /// <returns></returns>
        public static List<PointD> GetArcCoordinatesFromElement(string _sElement)
        {
            return null;
        }

        /// <summary>
        /// Returns the coordinates of a path.
        /// 
        /// Use at least one form of whitespace (<10D>20, or a tab) to separate all coordinate points.
        /// If you reach the end of the line and use this form, do not include a space. (?)
        /// If you do not have a number in front of a command, the command from previous set is 
        /// used as default. You must always separate values distinctly.
        /// </summary>
        /// <param name="_sElement"></param>
        /// <returns></returns>
        public static List<PointD> GetCoordinatesFromElement(string _sElement)
        {
            // Numbers are parsed with the invariant culture, so a dot is the decimal separator
            // whatever the machine locale.
            List<PointD> aCoordinates = new List<PointD>();

            PointD ptCoordinates = PointD.Empty;

            string[] aSplittedCoordinates = null;
            string sXValue = string.Empty;
            string sYValue = string.Empty;

            // Tokens are split on spaces with empty ones dropped, and each "x,y" token becomes one
            // point: "10,20 30.5,40" gives (10, 20) and (30.5, 40).
            foreach (string sElementToken in _sElement.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // At the first token without a comma, the whole input string goes to
                // GetCoordinatesFromElementWithoutComma, and its result replaces every point
                // collected so far.
                if (sElementToken.Contains(","))
                {
                    // Only the first two comma parts are used, so "1,2,3" yields (1, 2).
                    aSplittedCoordinates = sElementToken.Split(',');
                    sXValue = aSplittedCoordinates[0];
                    sYValue = aSplittedCoordinates[1];
                    ptCoordinates = new PointD(double.Parse(sXValue, CultureInfo.InvariantCulture), double.Parse(sYValue, CultureInfo.InvariantCulture));
                    aCoordinates.Add(ptCoordinates);
                }
                else
                {
                    aCoordinates = GetCoordinatesFromElementWithoutComma(_sElement);
                    break;
                }
            }

            return aCoordinates;
        }

        /// <summary>
        /// Returns the coordinates of a path that does not use comma notation.
        /// </summary>
        /// <param name="_sElement"></param>
        /// <returns></returns>
        public static List<PointD> GetCoordinatesFromElementWithoutComma(string _sElement)
        {
            List<PointD> aCoordinates = new List<PointD>();

            string[] aSplittedCoordinates = _sElement.Split(' ');
            string sXValue = string.Empty;
            string sYValue = string.Empty;

            // Values are read as x, y pairs, with the index advanced twice per point: "0 0 5 5"
            // gives (0, 0) and (5, 5).
            for (int nIndex = 0; nIndex < aSplittedCoordinates.Length; nIndex++)
            {
                sXValue = aSplittedCoordinates[nIndex];
                nIndex++;
                sYValue = aSplittedCoordinates[nIndex];
                aCoordinates.Add(new PointD(double.Parse(sXValue, CultureInfo.InvariantCulture), double.Parse(sYValue, CultureInfo.InvariantCulture)));
            }

            return aCoordinates;
        }
        #endregion
        #region Style
        /// <summary>
        /// Builds a Style from the fill, stroke and stroke-width presentation attributes of the
        /// node.
        /// </summary>
        private static Style CreateStyle(XmlNode _node)
        {
            string sFillColor = string.Empty;
            string sStrokeColor = string.Empty;
            string sStrokeWidth = string.Empty;
            Style style = new Style();
            // Counts how many of the three attributes were present, for the black default below.
            int nProperiesFound = 0;

            if (HasAttribute(_node, "fill"))
            {
                sFillColor = _node.Attributes["fill"].Value;
                style.FillColor = GetColor(sFillColor);
                nProperiesFound++;
            }
            if (HasAttribute(_node, "stroke"))
            {
                sStrokeColor = _node.Attributes["stroke"].Value;
                style.StrokeColor = GetColor(sStrokeColor);
                nProperiesFound++;
            }
            if (HasAttribute(_node, "stroke-width"))
            {
                sStrokeWidth = _node.Attributes["stroke-width"].Value;
                // The width is parsed as a plain number with the invariant culture, so "2.5" gives
                // 2.5.
                style.StrokeWidth = float.Parse(sStrokeWidth, CultureInfo.InvariantCulture);
                nProperiesFound++;
            }

            // With none of the three attributes present, fill and stroke become black. If any one
            // is present, the others keep their defaults, so a node with only stroke="red" gets a
            // transparent fill.
            if (nProperiesFound == 0)
            {
                style.FillColor = Color.Black;
                style.StrokeColor = Color.Black;
            }

            return style;
        }

        /// <summary>
        /// The Attributes indexer returns null for a name the node does not have.
        /// </summary>
        public static bool HasAttribute(XmlNode _node, string _sAttributeName)
        {
            XmlAttribute attribute = _node.Attributes[_sAttributeName];
            return attribute != null;
        }

        //Creates a style Object form a style string.
        private static Style CreateStyle(string _sStyle)
        {
            // Parses a declaration list of the form "key: value; key: value" into a new Style;
            // keys it does not recognise leave the defaults in place.
            Style style = new Style();
            string[] aStyle = _sStyle.Split(';');
            List<KeyValuePair<string, string>> aKeyValuePair = new List<KeyValuePair<string, string>>();

            foreach (string sStyle in aStyle)
            {
                Color color = Color.Transparent;

                // Blank entries, such as the one after a trailing ";", are skipped.
                if (string.IsNullOrEmpty(sStyle.Trim()))
                    continue;

                // Each entry is split at ":", the trimmed first part is the key and the trimmed
                // second part is the value; an entry without a colon throws when part 1 is read.
                string[] sKey = sStyle.Split(':');

                string sKeyName = sKey[0].Trim();
                string sValue = sKey[1].Trim();
                aKeyValuePair.Add(new KeyValuePair<string, string>(sKeyName, sValue));

                if (sKeyName == "fill")
                {
                    color = GetColor(sValue);
                    style.FillColor = color;
                }
                else if (sKeyName == "fill-rule")
                {
                    // fill-rule gives EvenOdd only for the exact text "evenodd", the lowercased
                    // enum name; any other value gives NonZero.
                    style.FillRule = (sValue == FillRule.EvenOdd.ToString().ToLower()) ? FillRule.EvenOdd : FillRule.NonZero;
                }
                else if (sKeyName == "fill-opacity")
                {
                    // "0.5" parses to 0.5 with the invariant culture.
                    style.FillOpacity = float.Parse(sValue, CultureInfo.InvariantCulture);
                }
                else if (sKeyName == "stroke")
                {
                    style.StrokeColor = GetColor(sValue);
                }
                else if (sKeyName == "stroke-width")
                {
                    // A value containing "px" loses its last two characters before parsing, so
                    // "2.5px" gives 2.5.
                    if (sValue.Contains("px"))
                    {
                        string sNumberValue = sValue.Substring(0, sValue.Length - 2);
                        style.StrokeWidth = float.Parse(sNumberValue, CultureInfo.InvariantCulture);
                        System.Diagnostics.Debug.WriteLine(string.Format("px in stroke-width: {0}", style.StrokeWidth));
                        continue;
                    }

                    // Without "px", the value is converted to double and then truncated to an int,
                    // so "2.7" gives a width of 2.
                    style.StrokeWidth = (int)Convert.ToDouble(sValue, CultureInfo.InvariantCulture);
                    continue;
                }
                else if (sKeyName == "stroke-linecap")
                {
                    LineCap lineCap = LineCap.AnchorMask;
                    // Any value other than "butt" has its first letter capitalised and is parsed
                    // as a LineCap name: "round" gives LineCap.Round and "square" gives
                    // LineCap.Square. A name that matches no LineCap member makes Enum.Parse
                    // throw. For "butt", style.LineCap keeps its default.
                    if (sValue != "butt")
                    {
                        sValue = sValue.Substring(0, 1).ToUpper() + sValue.Substring(1, sValue.Length - 1);
                        lineCap = (LineCap)Enum.Parse(typeof(LineCap), sValue);
                        style.LineCap = lineCap;
                    }
                    else
                    {
                        lineCap = LineCap.DiamondAnchor;
                    }
                }
                else if (sKeyName == "stroke-linejoin")
                {
                }
                else if (sKeyName == "stroke-opacity")
                {
                }
            }

            return style;
        }

        private static Color GetColor(string sValue)
        {
            // Any form not handled below comes back Transparent, which is also how "none" is
            // returned.
            Color color = Color.Transparent;
            if (sValue.StartsWith("#"))
            {
                string sHexValue = string.Empty;
                // Three-digit shorthand is expanded by doubling each digit, so "#f80" becomes
                // "#ff8800".
                if (sValue.Length == 4)
                {
                    Match result = Regex.Match(sValue, "#[0-9a-fA-F]");
                    if (result.Success)
                    {
                        sHexValue = sValue.Substring(1, sValue.Length - 1);
                        sHexValue = string.Format("{0}{0}{1}{1}{2}{2}", sHexValue[0], sHexValue[1], sHexValue[2]);
                    }
                }
                else
                {
                    // Other lengths are passed on unchanged, so "#ff8800" reaches FromHtml as is.
                    sHexValue = sValue.Substring(1, sValue.Length - 1);
                }
                // ColorTranslator.FromHtml turns "#rrggbb" into an opaque colour.
                color = ColorTranslator.FromHtml("#" + sHexValue);
            }
            else if (sValue.StartsWith("rgb"))
            {
                if (sValue.Contains("%"))
                {
                }
                else
                {
                    // The "rgb" text and both parentheses are removed and the rest is split on
                    // commas: "rgb(255, 0, 0)" gives 255, 0 and 0, which is opaque red.
                    // Convert.ToInt32 accepts the surrounding spaces, and a component outside 0 to
                    // 255 makes Color.FromArgb throw.
                    sValue = sValue.Replace("rgb", "");
                    sValue = sValue.Replace("(", "");
                    sValue = sValue.Replace(")", "");
                    string[] sRGB = sValue.Split(',');
                    int nRed = Convert.ToInt32(sRGB[0]);
                    int nGreen = Convert.ToInt32(sRGB[1]);
                    int nBlue = Convert.ToInt32(sRGB[2]);
                    color = Color.FromArgb(nRed, nGreen, nBlue);
                }
            }
            else
            {
                if (sValue != "none")
                {
                    // Any other value is looked up as a colour name through
                    // ColorFunctions.GetKnownColorByName.
                    KnownColor knownColor = ColorFunctions.GetKnownColorByName(sValue);
                    color = Color.FromKnownColor(knownColor);
                }
            }

            return color;
        }

        #endregion
        #region Circle
        /// <summary>
        /// Creates a Circle with all attributes to render the object.
        /// </summary>
        /// <param name="_xmlNode"></param>
        /// <param name="_element"></param>
        /// <returns></returns>
        private static Element CreateCircle(XmlNode _xmlNode, Element _element)
        {
            // cx and cy are the centre, not a corner; Circle.Draw subtracts the radius from them
            // to find the bounding box.
            float fLeftTopPositionX = float.Parse(_xmlNode.Attributes["cx"].Value, CultureInfo.InvariantCulture);
            float fLeftTopPositionY = float.Parse(_xmlNode.Attributes["cy"].Value, CultureInfo.InvariantCulture);
            float fRadius = float.Parse(_xmlNode.Attributes["r"].Value, CultureInfo.InvariantCulture);

            Circle circle = new Circle(fLeftTopPositionX, fLeftTopPositionY, fRadius);

            XmlAttribute xmlAttribute = _xmlNode.Attributes["style"];
            if (xmlAttribute != null)
            {
                Style style = CreateStyle(xmlAttribute.Value);
                circle.Style = style;
            }

            // The fill attribute is applied after the style attribute, so fill="red" overrides a
            // fill set inside style.
            if (_xmlNode.Attributes["fill"] != null)
            {
                circle.Style.FillColor = GetColor(_xmlNode.Attributes["fill"].Value);
            }

            return circle;
        }

        #endregion
        #region Ellipse
        private static Element CreateEllipse(XmlNode _xmlNode, Element _element)
        {
            // All four attributes are required: a missing one makes the indexer return null and
            // the Value access throw.
            float fPositionX = float.Parse(_xmlNode.Attributes["cx"].Value, CultureInfo.InvariantCulture);
            float fPositionY = float.Parse(_xmlNode.Attributes["cy"].Value, CultureInfo.InvariantCulture);
            float fRadiusX = float.Parse(_xmlNode.Attributes["rx"].Value, CultureInfo.InvariantCulture);
            float fRadiusY = float.Parse(_xmlNode.Attributes["ry"].Value, CultureInfo.InvariantCulture);

            // The style attribute is read when present; otherwise the presentation attributes are.
            Ellipse ellipse = new Ellipse(fPositionX, fPositionY, fRadiusX, fRadiusY);
            XmlAttribute xmlAttribute = _xmlNode.Attributes["style"];
            ellipse.Style = xmlAttribute != null ? CreateStyle(xmlAttribute.Value) : CreateStyle(_xmlNode);

            return ellipse;
        }
        #endregion
        #region Polygon
        private static Element CreatePolygon(XmlNode _xmlNode, Element _element)
        {
            // The style attribute is used when present; otherwise the fill, stroke and
            // stroke-width attributes are read.
            Polygon polygon = new Polygon();
            string sStyle;
            
            XmlAttribute style = _xmlNode.Attributes["style"];
            Style sStyleObject = null;
            if(style != null)
            {
                sStyle = _xmlNode.Attributes["style"].Value;
                sStyleObject = CreateStyle(sStyle);
            }
            else
            {
                sStyleObject = CreateStyle(_xmlNode);
            }

            polygon.Style = sStyleObject;

            // points goes through the same parser as path chunks, so "0,0 10,0 10,10" gives three
            // vertices.
            string sPoints = _xmlNode.Attributes["points"].Value;
            List<PointD> points = GetCoordinatesFromElement(sPoints);
            polygon.Points = points;

            return polygon;
        }
        #endregion
        #region Polyline
        private static Element CreatePolyline(XmlNode _xmlNode, Element _element)
        {
            // Like the polygon, a polyline falls back to presentation attributes when no style
            // attribute is given.
            XmlAttribute xmlAttribute = _xmlNode.Attributes["style"];
            Style style = xmlAttribute != null ? CreateStyle(xmlAttribute.Value) : CreateStyle(_xmlNode);

            // "0,0 5,5 10,0" gives three points, which Polyline.Draw joins as two segments.
            string sPoints = _xmlNode.Attributes["points"].Value;
            List<PointD> points = GetCoordinatesFromElement(sPoints);

            Polyline polyline = new Polyline()
            {
                Points = points,
                Style = style
            };

            return polyline;
        }
        #endregion
        #region Text
        private static Element CreateText(XmlNode _xmlNode, Element _element)
        {
            Text text = new Text();

            return text;
        }
        #endregion
        #region Line
        private static Element CreateLine(XmlNode _xmlNode, Element _element)
        {
            // x1, y1, x2 and y2 are all required and parsed with the invariant culture, so "0.5"
            // means one half on any machine locale.
            string x1 = _xmlNode.Attributes["x1"].Value;
            float sX1 = float.Parse(x1, CultureInfo.InvariantCulture);

            string y1 = _xmlNode.Attributes["y1"].Value;
            float sY1 = float.Parse(y1, CultureInfo.InvariantCulture);

            string x2 = _xmlNode.Attributes["x2"].Value;
            float sX2 = float.Parse(x2, CultureInfo.InvariantCulture);

            string y2 = _xmlNode.Attributes["y2"].Value;
            float sY2 = float.Parse(y2, CultureInfo.InvariantCulture);

            Line line = new Line(sX1, sY1, sX2, sY2);

            // Without a style attribute the presentation attributes are used.
            XmlAttribute xmlAttribute = _xmlNode.Attributes["style"];
            Style style = xmlAttribute != null ? CreateStyle(xmlAttribute.Value) : CreateStyle(_xmlNode);
            line.Style = style;

            return line;
        }
        #endregion
        #region Rectangle
        private static Element CreateRectangle(XmlNode _xmlNode, Element _element)
        {
            // x and y default to 0 when absent; width and height are required.
            float x = HasAttribute(_xmlNode, "x") ? float.Parse(_xmlNode.Attributes["x"].Value, CultureInfo.InvariantCulture) : 0;
            float y = HasAttribute(_xmlNode, "y") ? float.Parse(_xmlNode.Attributes["y"].Value, CultureInfo.InvariantCulture) : 0;
            float width = float.Parse(_xmlNode.Attributes["width"].Value, CultureInfo.InvariantCulture);
            float height = float.Parse(_xmlNode.Attributes["height"].Value, CultureInfo.InvariantCulture);

            // -1 marks an absent rx or ry, and Rectangle.Draw takes its rounded branch only when
            // one of them exceeds 1.
            float rx = -1;
            if (HasAttribute(_xmlNode, "rx"))
            {
                rx = float.Parse(_xmlNode.Attributes["rx"].Value, CultureInfo.InvariantCulture);
            }
            float ry = -1;

            if (HasAttribute(_xmlNode, "ry"))
            {
                ry = float.Parse(_xmlNode.Attributes["ry"].Value, CultureInfo.InvariantCulture);
            }

            Rectangle rectangle = new Rectangle(x, y, width, height, rx, ry);
            // Only the style attribute is read here; fill and stroke attributes on the node are
            // not consulted.
            if (HasAttribute(_xmlNode, "style"))
            {
                string sStyle = _xmlNode.Attributes["style"].Value;
                Style style = CreateStyle(sStyle);
                rectangle.Style = style;
            }

            return rectangle;
        }
        #endregion
        #endregion
    }
}

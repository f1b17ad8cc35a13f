/*
 * Reads an SVG file into a 1024 by 768 bitmap. Create clears the shared static element list and
 * loads the XML with no resolver for external resources. It then walks every element node in
 * document order and asks TypeFactory to build an object for each tag name found in the lookup
 * table. Finally it paints the collected shapes onto a white background. The list is static, so
 * each Create call discards the elements left from the previous one.
 */
using System;
using System.Collections.Generic;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Xml;
using LowLevelGraphics.ImageFormats.SVG;
using LowLevelGraphics.ImageFormats.SVG.Shapes;

namespace LowLevelGraphics.ImageFormats
{
  public class SVGReader : AbstractImageFormat
  {
    /// <summary>
    /// Shared by Create, CreateSVG and Draw, and cleared at the start of each Create.
    /// </summary>
    protected static List<Element> m_aElement = new List<Element>();

    public static UnsafeBitmap Create(string _sFileName)
    {
      m_aElement.Clear();

      XmlDocument xmlDocument = new XmlDocument();
      xmlDocument.XmlResolver = null;
      xmlDocument.Load(_sFileName);
      XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(xmlDocument.NameTable);
      xmlNamespaceManager.AddNamespace("def", "http://www.w3.org/2000/svg");

      Dictionary<string, System.Type> aType = InitializeTypeDictionary();
      CreateSVG(xmlDocument, aType);

      // The output size is fixed at 1024 by 768 whatever size the SVG declares; anything drawn
      // outside that area does not appear in the bitmap.
      Bitmap bitmap = new Bitmap(1024, 768);
      DrawToBitmap(bitmap);

      return new UnsafeBitmap(bitmap);
    }

    private static void CreateSVG(XmlDocument xmlDocument, Dictionary<string, System.Type> aType)
    {
      XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//*");
      string sElementName = string.Empty;
      System.Type type;
      LowLevelGraphics.ImageFormats.SVG.Element element;

      foreach (XmlNode xmlNode in xmlNodeList)
      {
        sElementName = xmlNode.Name;
        // Tag names are matched exactly and case-sensitively against the full node name, so a
        // prefixed name such as "svg:rect" is skipped.
        if (aType.ContainsKey(sElementName))
        {
          type = aType[sElementName];
          element = LowLevelGraphics.ImageFormats.SVG.TypeFactory.Create(type, xmlNode);

          // A null result from a tag TypeFactory does not build, such as a gradient, is still
          // added; Draw passes over it because null is not a Shape.
          m_aElement.Add(element);
          Debug.WriteLine(type.Name);
        }
        else
          Debug.WriteLine(string.Format("Element {0} skipped", sElementName));
      }
    }

    /// <summary>
    /// Maps tag names to types; which of them actually produce an object is decided in
    /// TypeFactory.Create.
    /// </summary>
    private static Dictionary<string, System.Type> InitializeTypeDictionary()
    {
      return new Dictionary<string, System.Type>()
      {
        { "path", typeof(LowLevelGraphics.ImageFormats.SVG.Shapes.Path) },
        { "circle", typeof(LowLevelGraphics.ImageFormats.SVG.Shapes.Circle) },
        { "line", typeof(LowLevelGraphics.ImageFormats.SVG.Shapes.Line) },
        { "ellipse", typeof(LowLevelGraphics.ImageFormats.SVG.Shapes.Ellipse) },
        { "text", typeof(LowLevelGraphics.ImageFormats.SVG.Shapes.Text) },
        { "polygon", typeof(LowLevelGraphics.ImageFormats.SVG.Shapes.Polygon) },
        { "polyline", typeof(LowLevelGraphics.ImageFormats.SVG.Shapes.Polyline) },
        { "linearGradient", typeof(LowLevelGraphics.ImageFormats.SVG.LinearGradient) },
        { "radialGradient", typeof(LowLevelGraphics.ImageFormats.SVG.RadialGradient) },
        { "rect", typeof(LowLevelGraphics.ImageFormats.SVG.Shapes.Rectangle) }
      };
    }

    public static void Draw(Graphics g, Bitmap bitmap)
    {
      // The whole bitmap is painted white first, and the shapes are then drawn in document order,
      // so later elements cover earlier ones.
      g.FillRectangle(Brushes.White, new RectangleF(0, 0, bitmap.Width, bitmap.Height));
      foreach (Element element in m_aElement)
      {
        if (element is Shape)
          (element as Shape).Draw(g);
      }
    }

    public static void DrawToBitmap(Bitmap bitmap)
    {
      Graphics g = Graphics.FromImage(bitmap);
      Draw(g, bitmap);
    }

    public override string Extension
    {
      get
      {
        return "svg";
      }
    }

    /// <summary>
    /// Writing SVG is not supported; Save reports this by returning false.
    /// </summary>
    public override bool Save(string _sFileName)
    {
      return false;
    }
  }
}

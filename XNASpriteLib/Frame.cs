namespace XNASpriteLib
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.IO;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;


    /// <summary>
    /// A Frame is a texture, an anchor, and optionally an array of registration points.
    /// </summary>
    public class Frame
    {
        readonly Rectangle rect;
        readonly Vector2 anchor;
        RegistrationPoint[] registrationPoint;
        Texture2D texture;


        /// <summary>
        /// Instantiates a Frame based on an anchor and a rectangle in environment space.
        /// </summary>
        /// <param name="anchor">The anchor's location.</param>
        /// <param name="rect">The rectangle's location and size.</param>
        public Frame(Vector2 anchor, Rectangle rect)
        {
            this.anchor = anchor;
            this.rect = rect;
        }


        /// <summary>
        /// Instantiates a Frame based on an XML node.
        /// </summary>
        /// <param name="node">The XML node, including the image attribute and anchor and rectangle child nodes.</param>
        /// <param name="graphicsDevice">The GraphicsDevice for the game.</param>
        /// <param name="textureDictionary">A dictionary with image paths as keys and loaded Texture2Ds as objects. This is an optimization so that an image isn't constantly loaded from disk.</param>
        public Frame(XmlNode node, GraphicsDevice graphicsDevice, Dictionary<string, Texture2D> textureDictionary)
        {
            // Without an image attribute the texture stays null until the Texture setter assigns
            // one.
            if (node.Attributes != null)
            {
                if (node.Attributes["image"] != null)
                {
                    string path = node.Attributes["image"].Value;
                    // Paths are keys exactly as written, so two spellings of one file load it
                    // twice. Frames sharing a dictionary share one Texture2D.
                    if (textureDictionary.ContainsKey(path))
                    {
                        texture = textureDictionary[path];
                    }
                    else
                    {
                        using (FileStream stream = File.OpenRead(path))
                        {
                            texture = Texture2D.FromStream(graphicsDevice, stream);
                        }
                        textureDictionary.Add(path, texture);
                    }
                }
            }

            // Child names match case-insensitively. A repeated child overwrites the earlier value,
            // and unknown children are ignored.
            XmlNode childNode = node.FirstChild;
            while (childNode != null)
            {
                if (childNode.Name.ToLower() == "anchor")
                {
                    // A missing x or y attribute, or text that isn't a number, throws here.
                    anchor = new Vector2(float.Parse(childNode.Attributes["x"].Value), float.Parse(childNode.Attributes["y"].Value));
                }
                else if (childNode.Name.ToLower() == "rectangle")
                {
                    int x, y, w, h;
                    // The non-short-circuit &= runs all four parses so every out value is
                    // assigned. If any parse fails, the rectangle keeps its default of all zeros.
                    bool success = int.TryParse(childNode.Attributes["x"].Value, out x);
                    success &= int.TryParse(childNode.Attributes["y"].Value, out y);
                    success &= int.TryParse(childNode.Attributes["w"].Value, out w);
                    success &= int.TryParse(childNode.Attributes["h"].Value, out h);
                    if (success)
                    {
                        this.rect = new Rectangle(x, y, w, h);
                    }
                }


                childNode = childNode.NextSibling;
            }
        }


        /// <summary>
        /// Calculates the frame's top-left location so that the frame's anchor lies on the given location.
        /// </summary>
        /// <param name="anchorMatch">The location of the anchor.</param>
        /// <returns>The frame's recalculated location.</returns>
        public Vector2 TopLeft(Vector2 anchorMatch)
        {
            // Example: with anchor (8, 16), placing it at (100, 50) gives a top left of (92, 34).
            return anchorMatch - anchor;
        }


        /// <summary>
        /// Gets the frame's anchor, with a location relative to the frame's rectangle.
        /// </summary>
        public Vector2 Anchor
        {
            get { return anchor; }
        }
        /// <summary>
        /// Gets the frame's rectangle.
        /// </summary>
        public Rectangle Rect
        {
            get { return rect; }
        }
        /// <summary>
        /// Gets or sets the texture, where the frame cuts the image from.
        /// </summary>
        public Texture2D Texture
        {
            get { return texture; }
            set { texture = value; }
        }

    }
}

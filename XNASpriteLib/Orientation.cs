/*
 * Holds only a name, set directly or read from the required name attribute of an XML node.
 */
namespace XNASpriteLib
{
    using System;
    using System.Xml;


    class Orientation
    {
        readonly string name;


        public Orientation(string name)
        {
            this.name = name;
        }


        /// <summary>
        /// Throws ArgumentNullException for a null node, and ArgumentException when the node has no
        /// attributes or no name attribute, so an instance loaded from XML takes its name from that
        /// attribute's value.
        /// </summary>
        public Orientation(XmlNode node)
        {
            if (node == null)
            {
                throw new ArgumentNullException("node", "Animation could not be loaded because the XML node was null");
            }
            else if (node.Attributes == null)
            {
                throw new ArgumentException("Animation could not be loaded because the XML node's Attributes are null");
            }
            else
            {
                if (node.Attributes["name"] != null)
                {
                    this.name = node.Attributes["name"].Value;
                }
                else
                {
                    throw new ArgumentException("Animation could not be loaded because the animation does not have a name");
                }
            }
        }


        public string Name
        {
            get { return name; }
        }

    }
}

/*
 * Holds a named animation's frame rate and the name of the animation that follows it. Instances
 * are built either directly or from an XML node whose name attribute is required and whose fps
 * attribute is optional. The XML path falls back to a caller-supplied default rate and names the
 * animation itself as its successor. The direct path leaves the successor null.
 */
namespace XNASpriteLib
{
    using System;
    using System.Xml;
    

    class Animation
    {
        readonly string name;
        readonly double fps;
        readonly string nextAnimationName;


        public Animation(string name, double fps)
        {
            this.name = name;
            this.fps = fps;
            this.nextAnimationName = null;
        }


        public Animation(XmlNode node, double defaultFPS)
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

                if (node.Attributes["fps"] != null)
                {
                    // TryParse writes straight into the readonly field, which a constructor may
                    // do. On failure it leaves 0 there, so the next line replaces it: for example,
                    // fps="fast" with defaultFPS 12 gives 12.
                    if (!Double.TryParse(node.Attributes["fps"].Value, out fps))
                    {
                        fps = defaultFPS;
                    }
                }
                else
                {
                    this.fps = defaultFPS;
                }

                nextAnimationName = Name;
            }
        }


        public string Name
        {
            get { return name; }
        }
        public double FPS
        {
            get { return fps; }
        }
        public string NextAnimationName
        {
            get { return nextAnimationName; }
        }

    }
}

/*
 * Pairs a name with a frame-rate multiplier, set directly or read from an XML node that must carry
 * a name attribute and may carry fpsMultiplier. The XML path treats a missing or unparsable
 * multiplier as 1, which leaves any rate unchanged when multiplied by it.
 */
namespace XNASpriteLib
{
    using System;
    using System.Xml;


    class Set
    {
        readonly string name;
        readonly double fpsMultiplier = 1;


        public Set(string name, double fpsMultiplier)
        {
            this.name = name;
            this.fpsMultiplier = fpsMultiplier;
        }


        public Set(XmlNode node)
        {
            if (node == null)
            {
                throw new ArgumentNullException("node", "State could not be loaded because the XML node was null");
            }
            else if (node.Attributes == null)
            {
                throw new ArgumentException("State could not be loaded because the XML node's Attributes are null");
            }
            else
            {
                if (node.Attributes["name"] != null)
                {
                    this.name = node.Attributes["name"].Value;
                }
                else
                {
                    throw new ArgumentException("State could not be loaded because the state does not have a name");
                }

                if (node.Attributes["fpsMultiplier"] != null)
                {
                    // On failure TryParse leaves 0 in the field, so it is reset to 1: for example,
                    // "0.5" yields 0.5 but "slow" yields 1.
                    if (!Double.TryParse(node.Attributes["fpsMultiplier"].Value, out fpsMultiplier))
                    {
                        fpsMultiplier = 1;
                    }
                }
                else
                {
                    this.fpsMultiplier = 1;
                }
            }
        }


        public string Name
        {
            get { return name; }
        }

        public double FPSMultiplier
        {
            get { return fpsMultiplier; }
        }

    }
}

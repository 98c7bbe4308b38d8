/*
 * A plain container with position and size and no behaviour of its own.
 */
using Microsoft.Xna.Framework;

namespace RENMETIX.XNA.Controls
{
    public class Panel : Container
    {
        public Panel(int x, int y, int w, int h) : base(x, y, w, h) { }
    }
}

/*
 * Cross-fades between two screens. Update adds the elapsed seconds to the progress and passes the
 * completed fraction to both screens' transition updates. It returns false once the target time is
 * reached, resetting the progress to zero. Draw paints the incoming screen and then the outgoing
 * screen, scaling white by the fraction and by its complement.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RENMETIX.XNA
{
    class FadeTransition : ScreenTransition
    {
        float transitionTargetTime;
        float transitionTimeProgress = 0.0f;

        public FadeTransition()
        {
            // Two seconds by default.
            transitionTargetTime = 2;
        }

        public FadeTransition(float theTransitionTime)
        {
            if (theTransitionTime <= 0)
            {
                // A zero or negative time falls back to two seconds, which keeps the fraction from
                // dividing by zero.
                transitionTargetTime = 2;
            }
            else
            {
                transitionTargetTime = theTransitionTime;
            }
        }
        public override void Reset()
        {
            transitionTimeProgress = 0.0f;
        }
        public override bool Update(TimeSpan deltaTime, EnhancedMouseState theMouse, EnhancedKeyboardState theKeyboard, RENMETIX.XNA.Controls.Screen away, RENMETIX.XNA.Controls.Screen toward)
        {
            bool retVal = true;
            transitionTimeProgress += (float)deltaTime.TotalSeconds;
            if (transitionTimeProgress >= transitionTargetTime)
            {
                // On the completing frame the screens' updates are skipped and the caller receives
                // false.
                transitionTimeProgress = 0.0f;
                retVal = false;
            }
            if (retVal)
            {
                away.UpdateTransitionAway(deltaTime, theMouse, theKeyboard, transitionTimeProgress / transitionTargetTime);
                toward.UpdateTransitionToward(deltaTime, theMouse, theKeyboard, transitionTimeProgress / transitionTargetTime);
            }

            return retVal;
        }

        public override void Draw(SpriteBatch spriteBatch, TimeSpan deltaTime, RENMETIX.XNA.Controls.Screen away, RENMETIX.XNA.Controls.Screen toward)
        {
            // The incoming screen is drawn first and the outgoing one over it. For example, at 0.5
            // s of 2 s they are tinted 0.25 and 0.75 white.
            toward.Draw(spriteBatch, Microsoft.Xna.Framework.Color.Multiply(Color.White, transitionTimeProgress / transitionTargetTime));
            away.Draw(spriteBatch, Microsoft.Xna.Framework.Color.Multiply(Color.White, 1.0f - (transitionTimeProgress / transitionTargetTime)));
        }
    }
}

/*
 * Base screen state: a drawable component that sums its own run time, updates and draws a list of
 * child components, and sets Finished when Back is released. Subclasses override the transition
 * flags, the default phone control layout and the orientation that transition code reads.
 */
#region Using Statements

using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GauntletFramework.StateManagment.Loading;
using GauntletFramework.Input;

#endregion

namespace GauntletFramework.StateManagment
{
    public class State : DrawableGameComponent
    {
        protected delegate bool TimerEvent();

        /// <summary>
        /// Set when the state should end; the Back button, menu back actions and finished
        /// transitions set it.
        /// </summary>
        public bool Finished = false;

        protected bool UpdateChildren = true;
        protected bool DrawChildren = true;

        protected List<DrawableGameComponent> ChildList;

        /// <summary>
        /// Seconds accumulated from frame times in Update.
        /// </summary>
        public float RunTime = 0;

        protected IDictionary<string, TimedEvent> TimerList;
        public bool ContentLoaded = false;

        public State() : base(StaticGame.Game)
        {
            ChildList = new List<DrawableGameComponent>();
            RunTime = 0;
            
            // Runs inside the constructor, before any subclass constructor body has run.
            this.Initialize();
        }

        public virtual bool StartTransition { get { return true; } }

        public virtual bool EndTransition { get { return true; } }

        public virtual PhoneInputState DefaultPhoneInputState 
        { 
            get { return PhoneInputState.PhoneControlNone; }
        }

        public virtual GameOrientation GameOrientation
        {
            get { return GameOrientation.Both; }
        }

        //called first to load any needed content
        public virtual void LoadContent()
        {
            // Marks content loaded after the component's own LoadContent.
            base.LoadContent();

            ContentLoaded = true;
        }

        public virtual void Awakened()
        {

        }

        public override void Update(GameTime gameTime)
        {
            //add time to our internal timer;
            RunTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

            base.Update(gameTime);

            //update children
            if (UpdateChildren)
            {
                // Iterates a copy so a child may add to or remove from ChildList during its
                // update.
                var old = new List<DrawableGameComponent>(ChildList);
                foreach (DrawableGameComponent C in old)
                {
                    C.Update(gameTime);
                }
            }

            var input = StaticGame.BasicInput;

            if (input.ButtonBack == AdvancedButtonState.Released)
            {
                Finished = true;
            }
        }

        //called fourth to draw itself
        //called fifth to have its children drawn
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            //draw children
            if (this.DrawChildren)
            {
                foreach (DrawableGameComponent hold in ChildList)
                {
                    hold.Draw(gameTime);
                }
            }
        }
    }

}

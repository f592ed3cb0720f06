/*
 * Animated component holding named sprite-sheet animations, one of which is current; SetAnimation
 * selects and restarts one by name, and Update advances it by elapsed seconds.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

#endregion

namespace GauntletFramework.SpriteManagment
{
    public class Sprite : DrawableGameComponent
    {

        public Dictionary<string, SpriteSheetAnimation> AnimationList;

        public SpriteSheetAnimation Current;

        public Sprite() : base(StaticGame.Game)
        {

            AnimationList = new Dictionary<string, SpriteSheetAnimation>();
        }

        public string GetAnimationName()
        {
            var MyName = "";

            try
            {
                // Reverse lookup: the first key whose animation is Current; when none matches,
                // First throws and the empty name is returned.
                MyName = (from x in AnimationList
                          where x.Value == Current
                          select x).First().Key;
            }
            catch (Exception)
            {
                return MyName;
            }

            return MyName;
        }

        public void SetAnimation(string name)
        {

            try
            {
                // An unknown name throws KeyNotFoundException, which is swallowed, leaving Current
                // unchanged.
                Current = AnimationList[name];
                // Clears Finished so a reused animation plays again.
                Current.Finished = false;
            }
            catch (Exception)
            {
                
            }

            return;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // Current must be set before the first Update.
            Current.Update((float)gameTime.ElapsedGameTime.TotalSeconds);
        }
    }
}

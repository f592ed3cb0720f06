/*
 * A loading state whose worker counts Progress from 0 up to Total, one step every 100 ms. With
 * Total at 100 it ends after about ten seconds. Draw adds a second Progress / Total readout at
 * (100, 100) on top of the centred one drawn by StateLoading.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GauntletFramework.StateManagment.Loading;
using GauntletFramework.StateManagment.Menu.Menus;
using System.Threading;

namespace GauntletFramework.Games.TestGame1
{
    public class Test1Load : StateLoading
    {
        public Test1Load()
        {
            Total = 100;
        }

        protected override void LoadingFunction()
        {
            // Reads Total on the worker thread, which starts once the state is pushed.
            while (Progress < Total)
            {
                Thread.Sleep(100);
                Progress++;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            SpriteBatch SB = StaticGame.SpriteBatch;

            SB.DrawString(LoadFont, Progress + " / " + Total, new Vector2(100, 100), Color.White);


        }
    }
}

/*
 * Redirects drawing into one RenderTarget2D and later restores the targets bound before it. A
 * static flag pairs the calls. A second SetRenderTarget before UnSetRenderTarget is ignored, and
 * so is an UnSet with nothing set, so redirections never nest.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace GauntletFramework
{
    public static class RenderTargetManager
    {
        private static bool RenderTargetOn = false;
        private static RenderTargetBinding[] RenderList;

        public static void SetRenderTarget(RenderTarget2D Target)
        {
            if (RenderTargetOn)
            {
                return;
            }

            RenderTargetOn = true;
            // Saved before switching so UnSetRenderTarget can rebind exactly these targets.
            RenderList = StaticGame.GraphicsDevice.GetRenderTargets();

            StaticGame.GraphicsDevice.SetRenderTarget(Target);
            // Starts each redirected target fully transparent: red .5, alpha 0.
            StaticGame.GraphicsDevice.Clear(new Color(.5f, 0, 0, 0));
        }
        public static void UnSetRenderTarget()
        {
            if (!RenderTargetOn)
            {
                return;
            }

            RenderTargetOn = false;
            StaticGame.GraphicsDevice.SetRenderTargets(RenderList);
        }

    }
}

// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices, which MonoGame does not have.
// The project's files keep their using line for it but call nothing from it, so the namespace
// is declared empty.
namespace Microsoft.Xna.Framework.GamerServices
{
}

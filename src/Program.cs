#region Using Statements
#endregion

namespace GauntletFramework
{
#if WINDOWS || XBOX
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main(string[] args)
		{
			using (GNTMainGame game = new GNTMainGame())
			{
				game.Run();
			}
		}
	}
#endif
}

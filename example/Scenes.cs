namespace Example
{
	/// <summary>
	/// The scenes by build index: 0 the intro, 1 the menu ("OptionsReggie"), 2 "ResultsARoni",
	/// 3 to 5 the arenas, 6 and 10 to 13 the challenges, 19 training.
	/// </summary>
	public static class Scenes
	{
		public static void Register()
		{
			Intro.Register();
			Menu.Register();
			Results.Register();
			Arena.Register();
			Challenges.Register();
		}
	}
}

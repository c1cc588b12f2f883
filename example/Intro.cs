namespace Example
{
	public static class Intro
	{
		public static void Register()
		{
		}
	}
}

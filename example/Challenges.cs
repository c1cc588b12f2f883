namespace Example
{
	public static class Challenges
	{
		public static void Register()
		{
		}
	}
}

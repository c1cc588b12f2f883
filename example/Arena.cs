namespace Example
{
	public static class Arena
	{
		public static void Register()
		{
		}
	}
}

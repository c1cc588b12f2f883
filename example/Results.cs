namespace Example
{
	public static class Results
	{
		public static void Register()
		{
		}
	}
}

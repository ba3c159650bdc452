namespace Tools
{
	public static class String
	{
		// the lines of a text file (\r\n, \r or \n), empty lines kept so that line indexes hold
		public static string[] GetStringLines(string text)
		{
			if (text == null)
				return null;
			return text.Split(new string[] { "\r\n", "\r", "\n" }, System.StringSplitOptions.None);
		}
	}
}

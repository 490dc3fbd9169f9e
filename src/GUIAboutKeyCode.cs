public partial class GUIAbout
{
	// The key code of an email for a product: each of its 32 characters mixes the codes of all the
	// characters of the email and the product name, looked up in AsciiChars, and is written back
	// through the same table as a digit or a capital letter.
	public static string generatePassword(object email, string product)
	{
		string source = email + "/" + product;
		int mixed = 7;
		string password = string.Empty;
		for (int position = 0; position < 32; position++)
		{
			foreach (char character in source)
			{
				mixed = (mixed * 31 + AsciiChars.IndexOf(character) + position) % 1000003;
			}
			int digit = mixed % 36;
			password += AsciiChars[digit < 10 ? 48 + digit : 55 + digit];
		}
		return password;
	}
}

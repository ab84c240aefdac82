using UnityEngine;

/// <summary>
/// Keeps text together with form strings, and splits words on the characters in separators.
/// </summary>
class ArabicText : MonoBehaviour
{
	#region Member Fields
	private string 	text 	= null;
	private string	init 	= null;
	private string	mid 	= null;
	private string	last 	= null;
    private string	alefs   = null;
    private string	las     = null;
    /// <summary>
    /// By default only a space separates words.
    /// </summary>
    public string separators = " ";
	#endregion

	/// <summary>
	/// Number of presentation forms of each letter from hamza (U+0621) to yeh (U+064A); 4 for the
	/// letters that join on both sides, 2 for those that join only to the letter before, 0 for
	/// the codes in between that are no letters.
	/// </summary>
	private const string formCounts = "12222424244444222244444444" + "000000" + "4444444224";

	public void Refix()
	{
		if (init == null)
			BuildForms();

		string[] words = text.Split(separators.ToCharArray());
		for (int w = 0; w < words.Length; w++)
			words[w] = RefixWord(words[w]);
		text = string.Join(separators.Substring(0, 1), words);
		GetComponent<TextMesh>().text = text;
	}

	public void Start()
    {
		text = GetComponent<TextMesh>().text;
		Refix();
    }

	/// <summary>
	/// Fills the form strings: for each letter its initial, middle and last forms (the letter
	/// itself where it has none), and the lam-alef letters.
	/// </summary>
	private void BuildForms()
	{
		char[] i = new char[formCounts.Length], m = new char[formCounts.Length], l = new char[formCounts.Length];
		int isolated = 0xFE80;
		for (int c = 0; c < formCounts.Length; c++)
		{
			int count = formCounts[c] - '0';
			char letter = (char)(0x0621 + c);
			l[c] = count > 1 ? (char)(isolated + 1) : letter;
			i[c] = count > 2 ? (char)(isolated + 2) : letter;
			m[c] = count > 2 ? (char)(isolated + 3) : letter;
			isolated += count;
		}
		init = new string(i);
		mid = new string(m);
		last = new string(l);
		alefs = "\u0622\u0623\u0625\u0627";
		las = "\uFEF5\uFEF7\uFEF9\uFEFB";
	}

	private int FormCount(char letter)
	{
		int c = letter - 0x0621;
		return (c >= 0 && c < formCounts.Length) ? formCounts[c] - '0' : 0;
	}

	private string RefixWord(string word)
	{
		System.Text.StringBuilder result = new System.Text.StringBuilder();
		bool joinsBefore = false;
		for (int k = 0; k < word.Length; k++)
		{
			char letter = word[k];
			int count = FormCount(letter);
			if (count == 0)
			{
				result.Append(letter);
				joinsBefore = false;
				continue;
			}

			// Lam followed by an alef is written as one lam-alef letter that joins only before.
			if (letter == '\u0644' && k + 1 < word.Length && alefs.IndexOf(word[k + 1]) >= 0)
			{
				char la = las[alefs.IndexOf(word[k + 1])];
				result.Append(joinsBefore ? (char)(la + 1) : la);
				joinsBefore = false;
				k++;
				continue;
			}

			bool joinsAfter = count > 2 && k + 1 < word.Length && FormCount(word[k + 1]) > 0;
			int c = letter - 0x0621;
			if (joinsBefore && joinsAfter)
				result.Append(mid[c]);
			else if (joinsBefore)
				result.Append(last[c]);
			else if (joinsAfter)
				result.Append(init[c]);
			else
				result.Append(letter);
			joinsBefore = joinsAfter;
		}
		return result.ToString();
	}
}

/*
 * One rule: an optional type filter and phrase words to match, plus a group and a status to
 * assign. Every property defaults to empty.
 */
namespace dorvaRel
{
	public class PhraseGroupMapping
	{
        public string TransactionType { get; set; } = "";

		public string Status { get; set; } = "";

		public PhraseGroupMapping()
		{ 
			Phrase = string.Empty;
			Group = string.Empty;
		}

        public string Phrase { get; set; }

		public string Group { get; set; }
	}
}

/*
 * Holds the rule list; the constructor makes it start empty, not null.
 */
using System.Collections.Generic;

namespace dorvaRel
{
	public class NotifySettings
	{
		public NotifySettings()
		{ 
			PhraseGroupMappings = new List<PhraseGroupMapping>();
		}

		public List<PhraseGroupMapping> PhraseGroupMappings { get; set; }
	}
}

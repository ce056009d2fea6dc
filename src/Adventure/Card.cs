using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Darklands.Common;

namespace Darklands.Adventure
{
	/// <summary>
	/// One page of an adventure: paragraphs of text with their variables filled in, the name of a
	/// background picture and the options. Built from a Card of the adventure file or from an
	/// option's Message.
	/// </summary>
	public class Card
	{
		/// <summary>
		/// The state whose variables and tests the cards and their options read; set by
		/// AdventureSubprogram before any card is built.
		/// </summary>
		public static AdventureState state;

		public List<string> text;
		public List<Option> options;
		public string background;

		public Card(XElement element)
		{
			background = element.AttributeDefault("background", null);
			text = element.Elements("Text").Select(t => state.InsertVariables(t.Value)).ToList();
			options = element.Elements("Option").Select(o => new Option(o, state, true)).ToList();
		}
	}
}

/*
 * Holds the shared state of an adventure screen and the rules that turn card XML into choices.
 * AdventureState keeps the card library, the variable scopes, the current and next card, fade and
 * highlight values, and flags that Option.Activate sets for the screen to act on. Option reads its
 * element once at construction, substituting variables and applying Modify elements. On activation
 * it either hands control to its first branch whose random Conditions pass, or applies its own
 * time change, messages, link or combat flag. Tests resolves the Test elements that gate modifiers
 * and messages against the clock and variables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

using Darklands.Common;
using System.Text.RegularExpressions;

namespace Darklands.Adventure
{
	public class AdventureState
	{
		/// <summary>
		/// Fade length in steps; with FADE_MIN and FADE_MAX it maps fadeInTime 0..30 onto
		/// background alpha 64..255 in AdventureVideo.DrawBackground.
		/// </summary>
		public const int FADE_TIME = 30;
		public const byte FADE_MAX = 255;
		public const byte FADE_MIN = 64;

		public Dictionary<string, XElement> cardLibrary; //filled in by page loading
		/// <summary>
		/// Scopes keyed by bare name: temp is read by [!name] and also receives TIME_PASSED from
		/// AdvanceTimeTo, site by [$name], data by [^name]; global [%name] values come from
		/// GetGlobalVariable instead of a dictionary.
		/// </summary>
		public Dictionary<string, string> variables_temp, variables_site, variables_data;

		/// <summary>
		/// Option.Activate loads the linked card into nextCard and sets readyToAdvance; card is
		/// what AdventureVideo draws and measures.
		/// </summary>
		public Card card, nextCard;

		public bool readyToAdvance, fadeStarted;
		public int fadeInTime;

		/// <summary>
		/// Index into card.options that DrawText colours as highlighted; a value matching no
		/// visible option highlights nothing.
		/// </summary>
		public int highlightedOption;
		
		internal AdventureVideo video;

		public Random rand = new Random();

		/// <summary>
		/// Option.Activate replaces this with the activated option's own queue, so the queue is
		/// shared with that option, not appended to.
		/// </summary>
		public Queue<Card> messages = new Queue<Card>();

		public bool enterCombat = false;

		/// <summary>
		/// Every Test child must pass, and checking stops at the first failure; a query with no
		/// Test children passes.
		/// </summary>
		public bool ResolveTests(XElement query)
		{
			foreach (XElement test in query.Elements("Test"))
			{
				if (!Tests.Resolve(test, this))
					return false;
			}
			
			return true;
		}

		/// <summary>
		/// A missing name throws KeyNotFoundException; each call builds a fresh Card.
		/// </summary>
		public Card LoadCard(string cardName)
		{
			return new Card(cardLibrary[cardName]);
		}

		public void AdvanceTime(int minutes)
		{
			GlobalState.AdvanceTime(minutes);
		}

		/// <summary>
		/// Moves forward to a clock time, wrapping past midnight when the target is earlier than
		/// now. Example: now 1320, target 360 gives DAY + (360 - 1320) = DAY - 960 minutes; a
		/// target equal to now advances 0.
		/// </summary>
		public void AdvanceTimeTo(int minutes)
		{
			int advancement;

			if (minutes < GlobalState.time)
				advancement = DLCommon.DAY + (minutes - GlobalState.time);
			else
				advancement = minutes - GlobalState.time;

			AdvanceTime(advancement);
			// Integer division keeps whole hours only, so an advancement shorter than one HOUR
			// records 0.
			variables_temp["TIME_PASSED"] = (advancement / DLCommon.HOUR).ToString();
		}
		
		/// <summary>
		/// A token is a bracket, a one-character scope prefix, a name of word characters (possibly
		/// empty) and a closing bracket. All four match sets are taken from the unmodified input
		/// before any replacement, and StringBuilder.Replace swaps every copy of a token at once.
		/// </summary>
		public string InsertVariables(string input)
		{
			//Variables: [!variable] temp, [$variable] site, [%variable] global, [^variable] data
			StringBuilder builder = new StringBuilder(input);

			Regex tempMatcher = new Regex(@"\[\!\w*\]", RegexOptions.Compiled);
			MatchCollection tempMatches = tempMatcher.Matches(input);

			Regex dataMatcher = new Regex(@"\[\^\w*\]", RegexOptions.Compiled);
			MatchCollection dataMatches = dataMatcher.Matches(input);

			Regex siteMatcher = new Regex(@"\[\$\w*\]", RegexOptions.Compiled);
			MatchCollection siteMatches = siteMatcher.Matches(input);

			Regex globalMatcher = new Regex(@"\[\%\w*\]", RegexOptions.Compiled);
			MatchCollection globalMatches = globalMatcher.Matches(input);

			foreach (Match match in tempMatches)
			{
				string lookup = match.ToString();
				string replacement;
				// Substring(2, Length - 3) strips the two-character prefix and the closing
				// bracket: "[!gold]" yields "gold". A missing key leaves replacement null, which
				// selects the placeholder text.
				variables_temp.TryGetValue(lookup.Substring(2, lookup.Length - 3), out replacement);
				if (replacement == null)
					builder.Replace(lookup, "*MISSING VAR*");
				else
					builder.Replace(lookup, replacement);
			}

			foreach (Match match in dataMatches)
			{
				string lookup = match.ToString();
				string replacement;
				variables_data.TryGetValue(lookup.Substring(2, lookup.Length - 3), out replacement);
				if (replacement == null)
					builder.Replace(lookup, "*MISSING VAR*");
				else
					builder.Replace(lookup, replacement);
			}

			foreach (Match match in siteMatches)
			{
				string lookup = match.ToString();
				string replacement;
				variables_site.TryGetValue(lookup.Substring(2, lookup.Length - 3), out replacement);
				if (replacement == null)
					builder.Replace(lookup, "*MISSING VAR*");
				else
					builder.Replace(lookup, replacement);
			}

			// GetGlobalVariable always returns a string, a marker for unknown names, so no null
			// check is made here.
			foreach (Match match in globalMatches)
			{
				string lookup = match.ToString();
				string replacement = GetGlobalVariable(lookup.Substring(2, lookup.Length - 3));
				builder.Replace(lookup, replacement);
			}

			return builder.ToString();
		}

		/// <summary>
		/// Maps the five party-name keys to hero slots 0 through 4, giving one marker for an empty
		/// slot and another for any other name.
		/// </summary>
		public string GetGlobalVariable(string request)
		{
			switch (request)
			{
				case "PARTY_ONE_NAME":
					return (GlobalState.heroes[0] != null) ? GlobalState.heroes[0].NickName :
							"*MISSING PARTY*";
				case "PARTY_TWO_NAME":
					return (GlobalState.heroes[1] != null) ? GlobalState.heroes[1].NickName :
							"*MISSING PARTY*";
				case "PARTY_THREE_NAME":
					return (GlobalState.heroes[2] != null) ? GlobalState.heroes[2].NickName :
							"*MISSING PARTY*";
				case "PARTY_FOUR_NAME":
					return (GlobalState.heroes[3] != null) ? GlobalState.heroes[3].NickName :
							"*MISSING PARTY*";
				case "PARTY_FIVE_NAME":
					return (GlobalState.heroes[4] != null) ? GlobalState.heroes[4].NickName :
							"*MISSING PARTY*";
			}

			return "*BAD GLOBAL VARIABLE*";
		}

		/// <summary>
		/// The first character picks the scope and the rest is the name: "$door" reads
		/// variables_site["door"]. An absent key in a dictionary scope returns null; an empty
		/// request throws because request[0] does not exist.
		/// </summary>
		public string GetVariable(string request)
		{
			string result = null;

			if (request[0] == '$')
				variables_site.TryGetValue(request.Substring(1), out result);
			else if (request[0] == '%')
				result = GetGlobalVariable(request.Substring(1));
			else if (request[0] == '^')
				variables_data.TryGetValue(request.Substring(1), out result);
			else if (request[0] == '!')
				variables_temp.TryGetValue(request.Substring(1), out result);
			else
				return "*BAD VARIABLE CLASS*";

			return result;
		}
	}

	/// <summary>
	/// One choice on a card, or a branch nested in one, fixed at construction from its element and
	/// the state at that moment.
	/// </summary>
	public class Option
	{
		public string text;
		public string linkName;
		public bool enterCombat;

		/// <summary>
		/// Minutes, with -1 meaning no change: setTime is a clock time to reach, time a duration.
		/// </summary>
		public int time = -1;
		public int setTime = -1;
		/// <summary>
		/// Count of '~' characters removed from the text; each adds SPACER_HEIGHT above this option
		/// in AdventureVideo.
		/// </summary>
		public int spacers = 0;

		public bool enabled, visible;

		public List<Option> branches;
		protected List<Condition> conditions;
		public Queue<Card> messages;

		public Option(XElement optionElement, AdventureState state, bool topLevel)
		{
			branches = new List<Option>();
			conditions = new List<Condition>();
			messages = new Queue<Card>();

			text = optionElement.AttributeDefault("text", "MISSING CHOICE TEXT");
			// Variables are substituted once here, so later changes to their values do not alter
			// this option's text.
			text = state.InsertVariables(text);

			spacers = text.Count(c => c == '~');
			text = text.Replace("~", "");

			enterCombat = bool.Parse(optionElement.AttributeDefault("combat", "false"));

			enabled = bool.Parse(optionElement.AttributeDefault("enabled", "true"));
			visible = bool.Parse(optionElement.AttributeDefault("visible", "true"));
			
			linkName = optionElement.AttributeDefault("link", null);

			// settime wins; time is read only when settime is absent.
			if (optionElement.HasAttribute("settime"))
				setTime = optionElement.AttributeDefault("settime", "0").MTimeToMinutes();
			else if (optionElement.HasAttribute("time"))
				time = optionElement.AttributeDefault("time", "0").MTimeToMinutes();

			// Each Modify whose Tests pass forces visible or enabled to its direction; type is
			// matched case-insensitively, and a later Modify overrides an earlier one.
			foreach (XElement mod in optionElement.Elements("Modify"))
			{
				if (!state.ResolveTests(mod))
					continue;
				string type;
				if (mod.HasAttribute("type"))
					type = (string)mod.Attribute("type");
				else 
					throw new Exception("Modify element doesn't specify a type (such as enabled, visible, etc)");
				bool setting;
				if (mod.HasAttribute("direction"))
				{
					if (!bool.TryParse((string)mod.Attribute("direction"), out setting))
						throw new Exception("Modify element direction is not a boolean");
				}
				else {
					throw new Exception("Modify element doesn't specify a direction (true or false)");
				}

				if (type.ToLower() == "visible")
					visible = setting;
				else if (type.ToLower() == "enabled")
					enabled = setting;
				else
					throw new Exception("Modify element specifies a bad type");
			}

			// Branches are built as non-top-level options, which is what allows them to carry
			// Conditions.
			foreach (XElement addBranch in optionElement.Elements("Branch"))
			{
				branches.Add(new Option(addBranch, state, false));
			}

			foreach (XElement addCondition in optionElement.Elements("Condition"))
			{
				if (topLevel)
					throw new Exception("No conditions allowed on top level option");

				conditions.Add(Condition.CreateCondition(addCondition));
			}

			// Message tests are resolved now, at construction, not when the option is activated.
			foreach (XElement addMessage in optionElement.Elements("Message"))
			{
				if (state.ResolveTests(addMessage))
					messages.Enqueue(new Card(addMessage));
			}
		}

		/// <summary>
		/// With no conditions this passes; otherwise each condition draws its own random number and
		/// all must pass.
		/// </summary>
		public bool TestConditions(AdventureState state)
		{
			foreach (Condition cond in conditions)
			{
				if (!cond.Test(state))
					return false;
			}

			return true;
		}

		/// <summary>
		/// The first passing branch takes over entirely and this option's messages, time change and
		/// link are skipped; only if none pass does this option apply its own effects.
		/// </summary>
		public void Activate(AdventureState state)
		{
			foreach (Option branch in branches)
			{
				if (branch.TestConditions(state))
				{
					branch.Activate(state);
					return;
				}
			}

			state.messages = messages;

			if (setTime > -1)
				state.AdvanceTimeTo(setTime);
			else if (time > -1)
				state.AdvanceTime(time);

			// A link takes precedence, so an option with both a link and combat only advances to
			// the linked card.
			if (linkName != null)
			{
				state.nextCard = state.LoadCard(linkName);
				state.readyToAdvance = true;
			}
			else if (enterCombat)
			{
				state.enterCombat = true;
			}
		}

		#region Classes
		protected abstract class SkillTest
		{

		}

		/// <summary>
		/// Chance gives a probability in 0..1 and can report a character index and a whole-party
		/// flag through its out values; Test ignores those.
		/// </summary>
		protected abstract class Condition
		{
			public abstract double Chance(AdventureState state, out int charIndex, out bool everyone);

			/// <summary>
			/// Only type "random" is recognised; a missing or other type throws.
			/// </summary>
			public static Condition CreateCondition(XElement element)
			{
				string type = element.AttributeDefault("type", null);

				switch (type)
				{
					case "random":
						return new RandomCondition(element);
				}

				throw new Exception("Unknown condition type");
			}

			public bool Test(AdventureState state)
			{
				int index;
				bool everyone;

				Console.WriteLine("Tested vs " + Chance(state, out index, out everyone));

				// Passes when a uniform draw in [0,1) falls below the chance: 0.25 passes about
				// one time in four, 0 never, 1 always.
				return state.rand.NextDouble() < Chance(state, out index, out everyone);
			}
		}

		protected class RandomCondition : Condition
		{
			public double chance;

			public RandomCondition(XElement element)
			{
				string value = element.AttributeDefault("chance", null);
				if (value == null)
					throw new Exception("Missing attribute");

				if (!double.TryParse(value, out chance))
					throw new Exception("Failed to parse attribute");

				// Turns the percentage into a fraction: chance="25" becomes 0.25.
				chance *= 0.01;
			}

			public override double Chance(AdventureState state, out int charIndex, out bool everyone)
			{
				charIndex = -1;
				everyone = false;

				return chance;
			}
		}

		/// <summary>
		/// Parses the same attribute and returns its chance exactly as RandomCondition does.
		/// </summary>
		protected class LeaderSkillCondition : Condition
		{
			public double chance;

			public LeaderSkillCondition(XElement element)
			{
				string value = element.AttributeDefault("chance", null);
				if (value == null)
					throw new Exception("Missing attribute");

				if (!double.TryParse(value, out chance))
					throw new Exception("Failed to parse attribute");

				chance *= 0.01;
			}

			public override double Chance(AdventureState state, out int charIndex, out bool everyone)
			{
				charIndex = -1;
				everyone = false;

				return chance;
			}
		}
		#endregion
	}

	public static class Tests
	{
		/// <summary>
		/// Each attribute of the Test element is its own check and all must pass; names are matched
		/// case-insensitively, and an unknown one throws.
		/// </summary>
		public static bool Resolve(XElement test, AdventureState state)
		{
			foreach (XAttribute attr in test.Attributes())
			{
				switch (attr.Name.LocalName.ToLower())
				{
					case "isday":
						// isday="true" passes when GlobalState.time tests within this fixed
						// window, isday="false" when it does not.
						string tested = "0500-1859";

						bool is_day = bool.Parse(attr.Value);

						if (tested.TestWithinTime(GlobalState.time) != is_day)
							return false;
						
						break;

					case "time":
						string comparison = attr.Value;

						if (!comparison.TestWithinTime(GlobalState.time))
							return false;

						break;

					case "istrue":
						// GetVariable's result goes straight to bool.Parse, so the variable must
						// hold "true" or "false".
						if (bool.Parse(state.GetVariable(attr.Value)) == false)
							return false;

						break;

					case "isfalse":
						if (bool.Parse(state.GetVariable(attr.Value)) == true)
							return false;

						break;

					default:
						throw new Exception("Unknown test type: " + attr.Name.LocalName);
				}
			}
			return true;
		}
	}
}

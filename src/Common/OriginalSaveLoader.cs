/*
 * Reads a party from a save file laid out at fixed byte offsets and installs it as the current
 * heroes. OriginalSaveLoaderState seeks to those offsets in the open stream and copies the header,
 * the party index table and every character record into fields. Load then prints the location and
 * save label and converts each active party member into a Character in GlobalState.heroes. All
 * reading happens while the file is open, and the conversion uses only the copied values.
 */
using System;
using System.IO;
using System.Text;

namespace Darklands.Common {
	public static class OriginalSaveLoader {
		public static void Load(string path)
		{
            if (!File.Exists(path))
                throw new Exception(String.Format("Failed to find save file at {0}", path));

			OriginalSaveLoaderState loader;
			using (var file = File.OpenRead(path))
			{
				loader = new OriginalSaveLoaderState(file);

				loader.Load();
			}
			
			Console.Out.WriteLine("Location: " + loader.curr_location_name);
			Console.Out.WriteLine("Game name: " + loader.save_game_label);

            // Slot i of heroes receives the character that party table entry i points to, for the
            // first num_curr_characters entries.
            for (int i = 0; i < loader.num_curr_characters; i++)
                GlobalState.heroes[i] = ConvertCharacterFromOriginal(loader.characters[loader.party_char_indices[i]]);
		}

		/// <summary>
		/// Copies the short name, the current and maximum attributes and the skills, casting each
		/// array position to the Stat or Skill with the same number. The loop bounds come from the
		/// Character's collections, so these must not exceed the 7 attributes and 19 skills that
		/// were read.
		/// </summary>
		private static Character ConvertCharacterFromOriginal(OriginalSaveCharacter old)
		{
			Character newcharacter = new Character();
			newcharacter.NickName = old.short_name;
			
			for (int i = 0; i < newcharacter.CurrentStats.Length; i++)
				newcharacter.CurrentStats [(Stat)i] = old.curr_attrs [i];
			
			for (int i = 0; i < newcharacter.MaximumStats.Length; i++)
				newcharacter.MaximumStats [(Stat)i] = old.max_attrs [i];
			
			for (int i = 0; i < newcharacter.Skills.Length; i++)
				newcharacter.Skills [(Skill)i] = old.skills [i];

			return newcharacter;
		}

		private class OriginalSaveLoaderState {
			private const int PARTY_SIZE = 5;
			private FileStream stream;

			public string curr_location_name;
			public string save_game_label;
			public byte party_leader_index;
			public int num_curr_characters;
			public int num_characters;

			public OriginalSaveCharacter[] characters;
			public int[] party_char_indices;

			public OriginalSaveLoaderState(FileStream stream)
			{
				this.stream = stream;
				this.party_char_indices = new int[PARTY_SIZE];
			}

			private string GetStringAtPosition(int source, int length)
			{
				byte[] buffer = new byte[length];

				stream.Seek (source, SeekOrigin.Begin);
				stream.Read (buffer, 0, length);

				// Decodes with Windows code page 1251 and keeps the text before the first NUL, or
				// all of it when there is no NUL.
				var string_part = Encoding.GetEncoding (1251).GetString (buffer);
				var idx = string_part.IndexOf ('\0');
				
				if (idx < 0)
					return string_part;

				return string_part.Substring (0, idx);
			}

			private int GetWordAtPosition(int source)
			{
				byte[] buffer = new byte[2];

				stream.Seek (source, SeekOrigin.Begin);
				stream.Read (buffer, 0, 2);

				// BitConverter reads the two bytes as a signed 16-bit value, so raw values above
				// 32767 come back negative.
				return BitConverter.ToInt16 (buffer, 0);
			}

			private byte GetByteAtPosition(int source)
			{
				byte[] buffer = new byte[1];

				stream.Seek (source, SeekOrigin.Begin);
				stream.Read (buffer, 0, 1);

				return buffer [0];
			}

			public void Load()
			{
				// The header layout is: location name, 12 bytes at 0; save label, 23 bytes at 21;
				// party leader byte at 161; active and total character counts as words at 239 and
				// 241; and five party index words at 243 to 251.
				curr_location_name = GetStringAtPosition (0, 12);
				save_game_label = GetStringAtPosition (21, 23);
				
				party_leader_index = GetByteAtPosition (161);
				
				num_curr_characters = GetWordAtPosition (239);
				num_characters = GetWordAtPosition (241);

				characters = new OriginalSaveCharacter[num_characters];

				for (int i = 0; i < PARTY_SIZE; i++)
					party_char_indices [i] = GetWordAtPosition (243 + i * 2);
				
				// Character records are 554 bytes each, starting at offset 393; character 2 starts
				// at 393 + 2 * 554 = 1501.
				for (int i = 0; i < num_characters; i++)
					characters [i] = LoadCharacter (393 + (i * 554));
			}
			
			private OriginalSaveCharacter LoadCharacter(int offset)
			{				
				OriginalSaveCharacter new_character = new OriginalSaveCharacter ();

				new_character.age = GetWordAtPosition (offset + 18);
				new_character.shield = GetStringAtPosition (offset + 21, 1);
				new_character.equip_missile_type = GetByteAtPosition (offset + 34);
				new_character.full_name = GetStringAtPosition (offset + 37, 25);
				new_character.short_name = GetStringAtPosition (offset + 62, 11);
				new_character.equip_vital_type = GetByteAtPosition (offset + 75);
				new_character.equip_leg_type = GetByteAtPosition (offset + 76);
				new_character.equip_vital_q = GetByteAtPosition (offset + 79);
				new_character.equip_leg_q = GetByteAtPosition (offset + 80);

				// The record holds seven current attributes at +93 to +99, seven maximums at +100
				// to +106, and nineteen skills at +107 to +125, one byte each.
				for (int i = 0; i < OriginalSaveCharacter.ATTRIBUTE_COUNT; i++)
					new_character.curr_attrs [i] = GetByteAtPosition (offset + 93 + i);

				for (int i = 0; i < OriginalSaveCharacter.ATTRIBUTE_COUNT; i++)
					new_character.max_attrs [i] = GetByteAtPosition (offset + 100 + i);

				for (int i = 0; i < OriginalSaveCharacter.SKILL_COUNT; i++)
					new_character.skills [i] = GetByteAtPosition (offset + 107 + i);

				return new_character;
			}
		}

		/// <summary>
		/// A plain holder for one decoded character, with its arrays sized by the counts that
		/// LoadCharacter fills.
		/// </summary>
		public class OriginalSaveCharacter {
			public const int ATTRIBUTE_COUNT = 7;
			public const int SKILL_COUNT = 19;
			
			public int age;
			public string shield;
			public byte equip_missile_type;
			public string full_name;
			public string short_name;
			public byte equip_vital_type;
			public byte equip_leg_type;
			public byte equip_vital_q;
			public byte equip_leg_q;

			public byte[] curr_attrs = new byte[ATTRIBUTE_COUNT];
			public byte[] max_attrs = new byte[ATTRIBUTE_COUNT];
			public byte[] skills = new byte[SKILL_COUNT];
		}
	}
}

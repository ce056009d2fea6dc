/*
 * Two xUnit checks of the game's start-up and its screens, driven through TestGame, whose static
 * constructor runs the program's start-up once for both tests. The first checks what start-up
 * wrote and loaded, then clicks from a fresh main menu into world generation. The second replaces
 * the saved characters with five new ones, adds each to the party, starts a battle and reads the
 * battle's private state to count who took part.
 */
using System.IO;
using System.Linq;
using Darklands.Combat;
using Darklands.Common;
using Darklands.Common.Equipment;
using Darklands.WorldGeneration;
using Xunit;

namespace Darklands.Tests
{
    public class StartupTests
    {
        [Fact]
        public void StartUpWritesTheDataLoadsWorldAndSaveAndOpensTheMainMenu()
        {
            // Start has an empty body, so calling it only makes sure the static constructor has
            // run before anything is asserted.
            TestGame.Start();

            Assert.IsType<MainMenuSubprogram>(TestGame.FirstSubprogram);
            Assert.Equal(typeof(CharacterGeneration.Occupations).GetFields().Length, Directory.GetFiles("Data/Occupations", "*.xml").Length);
            Assert.True(File.Exists("Data/Weapons/MilitaryFlail.xml"));
            Assert.True(File.Exists("Data/Armor/StuddedLeatherLimbs.xml"));
            Assert.NotEmpty(Directory.GetFiles("Data/Saints", "*.xml"));
            Assert.Equal(new[] { "Hafenburg", "Kesselfurt", "Altmark" }, GlobalState.world.places.Cast<City>().Select(c => c.CityName));
            // The save holds five party slots, and the last two are empty.
            Assert.Equal(new[] { "Falk", "Agnes", "Konrad", null, null }, TestGame.SavedHeroes);
            Assert.Equal(26, CommonResources.illuminated.Count);

            SubprogramManager manager = new SubprogramManager();
            Assert.IsType<MainMenuSubprogram>(manager.CurrentSubprogram);
            manager.CurrentSubprogram.MouseButtonHandler(null, TestGame.Click(260, 205));
            Assert.IsType<WorldGenerationSubprogram>(manager.CurrentSubprogram);
            manager.CurrentSubprogram.Dispose();
        }

        [Fact]
        public void WorldGenerationTakesAtMostFourIntoThePartyAndBattlesWithThem()
        {
            TestGame.Start();
            // Every saved character is cleared, so only the five written below are in the folder.
            foreach (string file in Directory.GetFiles("Data/Characters"))
                File.Delete(file);
            foreach (string name in new[] { "Anna", "Bero", "Carl", "Dora", "Emil" })
            {
                Character character = new Character(true) { NickName = name, EquipedWeapon = EquipmentDataProvider.GetNewWeapon("Club", 25) };
                Helpers.WriteToXml(character, "Data/Characters/" + name + ".xml");
            }

            SubprogramManager manager = new SubprogramManager();
            manager.CurrentSubprogram.MouseButtonHandler(null, TestGame.Click(260, 205));
            ISubprogram world = manager.CurrentSubprogram;
            // There are five rounds against a party of at most four, so one of the adds has to be
            // turned away.
            for (int i = 0; i < 5; i++)
            {
                // The first hero left in the list, then "Add to the Party".
                world.MouseButtonHandler(null, TestGame.Click(405, 49));
                world.MouseButtonHandler(null, TestGame.Click(180, 81));
            }
            world.MouseButtonHandler(null, TestGame.Click(180, 129));

            CombatSubprogram battle = Assert.IsType<CombatSubprogram>(manager.CurrentSubprogram);
            CombatState state = TestGame.Field<CombatState>(battle, "state");
            // heroes can hold empty slots, so only the non-null entries are counted.
            Assert.Equal(4, state.heroes.Count(h => h != null));
            Assert.Equal(4, state.enemies.Count);
            battle.Dispose();
        }
    }
}

/*
 * Exercises the adventure layer in xUnit facts. One fact walks from the first screens into city
 * cards and then into a battle; the others check variable substitution, Test elements, Modify and
 * Branch rules, the clock, option layout and the background manifest. NewState builds an
 * AdventureState and stores it in Card.state, and Choose reads the current card back from there.
 * Choose acts as a player would: it runs the fade out, looks up the option's rectangle from
 * GetOptionAreas, then sends a move and a click inside it. The facts set static GlobalState fields
 * such as time, site and heroes, and only heroes is put back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Xml.Linq;
using Darklands.Adventure;
using Darklands.Combat;
using Darklands.Common;
using Darklands.Common.Equipment;
using Xunit;

namespace Darklands.Tests
{
    public class AdventureTests
    {
        /// <summary>
        /// The card library is keyed by each card's name attribute, so two cards with the same name
        /// make ToDictionary throw. The stores are temp (empty), site (CITY_NAME, FLAG) and data
        /// (KEY), which later facts read through the !, $ and ^ signs.
        /// </summary>
        private static AdventureState NewState(params XElement[] cards)
        {
            TestGame.Start();
            AdventureState state = new AdventureState
            {
                cardLibrary = cards.ToDictionary(c => (string)c.Attribute("name")),
                variables_temp = new Dictionary<string, string>(),
                variables_site = new Dictionary<string, string> { { "CITY_NAME", "Hafenburg" }, { "FLAG", "True" } },
                variables_data = new Dictionary<string, string> { { "KEY", "value" } }
            };
            // Choose and the facts read the current card back through Card.state, so it must point
            // at this state.
            Card.state = state;
            return state;
        }

        private static Option NewOption(AdventureState state, string xml)
        {
            // The option is built against the given state, and ModifyChangesOptionsWhoseTestsPass
            // reads enabled and visible straight after construction, so Modify and Test children
            // take effect here.
            return new Option(XElement.Parse(xml), state, true);
        }

        /// <summary>
        /// Waits out the card's fade, then clicks the option whose text contains the words.
        /// </summary>
        private static void Choose(ISubprogram adventure, string words)
        {
            // Runs FADE_TIME + 1 updates, each passing 16. The opening fact shows that a click
            // sent before any update changes nothing.
            for (int i = 0; i <= AdventureState.FADE_TIME; i++)
                adventure.Update(16);
            Card card = Card.state.card;
            // GetOptionAreas keys areas by index in card.options, so FindIndex picks the
            // rectangle. A hidden or disabled option has no key, and a missing match gives -1;
            // either way the indexer throws KeyNotFoundException.
            Rectangle area = new AdventureVideo().GetOptionAreas(card)[card.options.FindIndex(o => o.text.Contains(words))];
            // The move and the click go to the same point, 5 pixels in from the area's top-left
            // corner.
            adventure.MouseMotionHandler(null, TestGame.Move(area.X + 5, area.Y + 5));
            adventure.MouseButtonHandler(null, TestGame.Click(area.X + 5, area.Y + 5));
        }

        [Fact]
        public void PartyAdventuresInTheCityUntilAFightStartsABattle()
        {
            TestGame.Start();
            // With the folder emptied, Lena, written next, is the only character on disk, which
            // the party assertion below relies on.
            foreach (string file in Directory.GetFiles("Data/Characters"))
                File.Delete(file);
            Helpers.WriteToXml(new Character(true) { NickName = "Lena", EquipedWeapon = EquipmentDataProvider.GetNewWeapon("Club", 25) }, "Data/Characters/Lena.xml");
            GlobalState.site = 0;
            // Noon, 720 minutes. Site 0 is the city whose opening card names Hafenburg.
            GlobalState.time = 12 * 60;
            SubprogramManager manager = new SubprogramManager();
            // Four clicks at fixed coordinates lead through the screens before the adventure;
            // after them the current subprogram must be an AdventureSubprogram with Lena alone in
            // the party.
            manager.CurrentSubprogram.MouseButtonHandler(null, TestGame.Click(260, 205));
            manager.CurrentSubprogram.MouseButtonHandler(null, TestGame.Click(405, 49));
            manager.CurrentSubprogram.MouseButtonHandler(null, TestGame.Click(180, 81));
            manager.CurrentSubprogram.MouseButtonHandler(null, TestGame.Click(180, 153));

            ISubprogram adventure = Assert.IsType<AdventureSubprogram>(manager.CurrentSubprogram);
            Assert.Equal(new[] { "Lena", null, null, null, null }, GlobalState.heroes.Select(h => h == null ? null : h.NickName));
            Assert.StartsWith("Lena and companions stand in the streets of Hafenburg. A river port", Card.state.card.text[0]);
            // Options can be picked only once the card has faded in.
            adventure.MouseButtonHandler(null, TestGame.Click(150, 100));
            // Still the opening card: no Update has run yet, so the fade had not finished.
            Assert.StartsWith("Lena and companions", Card.state.card.text[0]);

            Choose(adventure, "Go to the inn");
            Assert.StartsWith("The common room of The Anchor", Card.state.card.text[0]);
            // Going to the inn costs 15 minutes: 720 becomes 735.
            Assert.Equal(12 * 60 + 15, GlobalState.time);
            Choose(adventure, "Rest until morning");
            Assert.Equal("You sleep through the night and wake rested.", Card.state.card.text[0]);
            // Resting sets the clock to 07:00, 420 minutes.
            Assert.Equal(7 * 60, GlobalState.time);
            // A click anywhere on the rest message brings the inn card back.
            adventure.MouseButtonHandler(null, TestGame.Click(300, 300));
            Assert.StartsWith("The common room", Card.state.card.text[0]);
            // Drawing onto a 640 by 400 surface must finish without throwing; the pixels are not
            // checked.
            adventure.Draw(new SdlDotNet.Graphics.Surface(640, 400));

            Choose(adventure, "Go back into the streets");
            Choose(adventure, "Leave the city");
            Choose(adventure, "Fight them");
            CombatSubprogram battle = Assert.IsType<CombatSubprogram>(manager.CurrentSubprogram);
            // The battle's private state field is read to confirm that the one hero came along.
            Assert.Equal(1, TestGame.Field<CombatState>(battle, "state").heroes.Count(h => h != null));
            battle.Dispose();
        }

        [Fact]
        public void VariablesComeFromTheirStoresOrSayWhatIsMissing()
        {
            AdventureState state = NewState();
            List<Character> heroes = GlobalState.heroes;
            // PARTY_ONE_NAME now resolves to Lena and slot two is empty. The old list goes back in
            // finally because GlobalState is shared by every fact.
            GlobalState.heroes = new List<Character> { new Character { NickName = "Lena" }, null, null, null, null };
            state.variables_temp["GOLD"] = "12";
            try
            {
                // The first sign picks the store: ! temp, ^ data, $ site, % party. A name missing
                // from temp or site gives *MISSING VAR*, an empty party slot *MISSING PARTY*, an
                // unknown party name *BAD GLOBAL VARIABLE*, and a bracket containing a space stays
                // as written.
                Assert.Equal("12 value Hafenburg Lena *MISSING VAR* *MISSING VAR* *MISSING PARTY* *BAD GLOBAL VARIABLE* [!two words]",
                    state.InsertVariables("[!GOLD] [^KEY] [$CITY_NAME] [%PARTY_ONE_NAME] [!NONE] [$NONE] [%PARTY_TWO_NAME] [%BOGUS] [!two words]"));
                // An unknown sign gives *BAD VARIABLE CLASS*, while a data name that is absent
                // comes back as null instead of a marker.
                Assert.Equal("*BAD VARIABLE CLASS*", state.GetVariable("#GOLD"));
                Assert.Null(state.GetVariable("^NONE"));
            }
            finally
            {
                GlobalState.heroes = heroes;
            }
        }

        [Fact]
        public void TestsCheckDaytimeTimeRangesAndFlags()
        {
            AdventureState state = NewState();
            state.variables_temp["NO"] = "False";
            GlobalState.time = 12 * 60;
            // At 720 it is day and inside 0900-1700, $FLAG is True and !NO is False, so all four
            // attributes hold.
            Assert.True(Adventure.Tests.Resolve(XElement.Parse("<Test isday='true' time='0900-1700' istrue='$FLAG' isfalse='!NO' />"), state));
            Assert.False(Adventure.Tests.Resolve(XElement.Parse("<Test isday='false' />"), state));
            Assert.False(Adventure.Tests.Resolve(XElement.Parse("<Test istrue='!NO' />"), state));
            // An element with no attributes passes.
            Assert.True(Adventure.Tests.Resolve(XElement.Parse("<Test />"), state));
            GlobalState.time = 20 * 60;
            // At 20:00 (1200) it is neither day nor inside 0900-1700.
            Assert.False(Adventure.Tests.Resolve(XElement.Parse("<Test isday='true' />"), state));
            Assert.False(Adventure.Tests.Resolve(XElement.Parse("<Test time='0900-1700' />"), state));
            // An attribute that Resolve does not know throws instead of being ignored.
            Assert.Throws<Exception>(() => Adventure.Tests.Resolve(XElement.Parse("<Test weather='rain' />"), state));
        }

        [Fact]
        public void ModifyChangesOptionsWhoseTestsPass()
        {
            AdventureState state = NewState();
            // A Modify whose Test passes applies its direction to the named property. Both
            // 'Enabled' and 'enabled' are accepted as types, whereas 'colour' throws.
            Assert.False(NewOption(state, "<Option><Modify type='Enabled' direction='false'><Test istrue='$FLAG' /></Modify></Option>").enabled);
            Assert.True(NewOption(state, "<Option><Modify type='enabled' direction='false'><Test isfalse='$FLAG' /></Modify></Option>").enabled);
            // A Modify with no Test applies. Each leading '~' is stripped and counted: '~~Go'
            // gives the text Go and 2 spacers.
            Option shown = NewOption(state, "<Option text='~~Go' visible='false'><Modify type='visible' direction='true' /></Option>");
            Assert.True(shown.visible);
            Assert.Equal("Go", shown.text);
            Assert.Equal(2, shown.spacers);
            // A missing direction or an unknown type throws while the option is being built.
            Assert.Throws<Exception>(() => NewOption(state, "<Option><Modify type='visible' /></Option>"));
            Assert.Throws<Exception>(() => NewOption(state, "<Option><Modify type='colour' direction='true' /></Option>"));
        }

        [Fact]
        public void BranchesWhoseConditionsPassActInsteadOfTheirOption()
        {
            XElement here = XElement.Parse("<Card name='here'><Text>Here</Text></Card>");
            XElement there = XElement.Parse("<Card name='there'><Text>There</Text></Card>");
            AdventureState state = NewState(here, there);

            // A Branch whose Condition passes (chance 100) sets nextCard to its own link. At
            // chance 0 the option's own link is used and readyToAdvance is set.
            NewOption(state, "<Option link='here'><Branch link='there'><Condition type='random' chance='100' /></Branch></Option>").Activate(state);
            Assert.Equal("There", state.nextCard.text[0]);
            NewOption(state, "<Option link='here'><Branch link='there'><Condition type='random' chance='0' /></Branch></Option>").Activate(state);
            Assert.Equal("Here", state.nextCard.text[0]);
            Assert.True(state.readyToAdvance);

            state.readyToAdvance = false;
            // A combat option without a link sets enterCombat, leaves readyToAdvance false and
            // queues its Message.
            NewOption(state, "<Option combat='true'><Message><Text>Blades out!</Text></Message></Option>").Activate(state);
            Assert.True(state.enterCombat);
            Assert.False(state.readyToAdvance);
            Assert.Equal("Blades out!", state.messages.Single().text[0]);
            state.enterCombat = false;
            // When a link is present, combat='true' does not set enterCombat.
            NewOption(state, "<Option combat='true' link='here' />").Activate(state);
            Assert.False(state.enterCombat);
            // A Condition placed directly under Option throws, and so does a Condition of unknown
            // type inside a Branch.
            Assert.Throws<Exception>(() => NewOption(state, "<Option><Condition type='random' chance='50' /></Option>"));
            Assert.Throws<Exception>(() => NewOption(state, "<Option><Branch><Condition type='luck' /></Branch></Option>"));
        }

        [Fact]
        public void TimeAdvancesAcrossMidnightIntoTheNextDay()
        {
            AdventureState state = NewState();
            GlobalState.time = 22 * 60;
            int date = GlobalState.date;

            // Going from 22:00 to 06:00 crosses midnight, so the date moves on by one and
            // TIME_PASSED records 8.
            state.AdvanceTimeTo(6 * 60);
            Assert.Equal(6 * 60, GlobalState.time);
            Assert.Equal(date + 1, GlobalState.date);
            Assert.Equal("8", state.variables_temp["TIME_PASSED"]);

            // A day and eighteen and a half hours from 0600 is 0030, two days on.
            NewOption(state, "<Option time='11830' />").Activate(state);
            Assert.Equal(date + 3, GlobalState.date);
            Assert.Equal(30, GlobalState.time);
            // When both settime and time are given, the clock ends at the settime value, 0700, and
            // not at 0130.
            NewOption(state, "<Option settime='0700' time='0100' />").Activate(state);
            Assert.Equal(7 * 60, GlobalState.time);
        }

        [Fact]
        public void OnlyShownEnabledOptionsGetAreasBelowTheText()
        {
            AdventureState state = NewState();
            Card card = new Card(XElement.Parse(
                "<Card><Text>Short text.</Text><Option text='One' /><Option text='~Hidden' visible='false' />" +
                "<Option text='Barred' enabled='false' /><Option text='~Last' /></Card>"));
            Dictionary<int, Rectangle> areas = new AdventureVideo().GetOptionAreas(card);

            // The hidden option (index 1) and the disabled option (index 2) get no area.
            Assert.Equal(new[] { 0, 3 }, areas.Keys);
            // One line of text from y 42, 20 pixels a line; each '~' adds 8 pixels.
            Assert.Equal(new Rectangle(144, 62, 440, 20), areas[0]);
            // 118 is 62, plus two 20-pixel lines, plus two 8-pixel spacers.
            Assert.Equal(62 + 2 * 20 + 2 * 8, areas[3].Y);
            // A blank paragraph is not drawn, so it takes no line above the options.
            Assert.Equal(62, new AdventureVideo().GetOptionAreas(new Card(XElement.Parse(
                "<Card><Text>Short text.</Text><Text> </Text><Option text='One' /></Card>")))[0].Y);
            // A null card gives an empty dictionary.
            Assert.Empty(new AdventureVideo().GetOptionAreas(null));
        }

        [Fact]
        public void BackgroundManifestNamesPicturesAndTheirColours()
        {
            TestGame.Start();
            // Each manifest line holds a name, a picture resource and two colours of three
            // components each, for fade and text. Blank lines and indented '#' lines are skipped,
            // and tabs or runs of spaces separate the fields.
            BackgroundLibrary library = new BackgroundLibrary(new Resources
            {
                { "manifest", "# name file fade text\n\nstreet OLD 1 2 3 4 5 6\n  # indented comment\nstreet TEST\t10 20 30  200 210 220\n" },
                { "TEST", File.ReadAllBytes("Data/TEST.PIC") }
            });

            // The second street entry wins, and the earlier one naming OLD, which the resources
            // lack, does not stop loading.
            Background street = library["street"];
            Assert.Equal(Color.FromArgb(10, 20, 30), street.fadeColor);
            Assert.Equal(Color.FromArgb(200, 210, 220), street.textColor);
            // The 8 by 6 size is the size of Data/TEST.PIC.
            Assert.Equal(new Size(8, 6), street.surface.Rectangle.Size);
            // Repeated lookups return the same surface object.
            Assert.Same(street.surface, library["street"].surface);
            Assert.Null(library["missing"]);
            // A component of 300 lies outside 0 to 255, and construction throws ArgumentException.
            Assert.Throws<ArgumentException>(() => new BackgroundLibrary(new Resources { { "manifest", "bad X 1 2 3 4 5 300" } }));
        }

        /// <summary>
        /// A ResourceManager whose GetObject reads from an in-memory dictionary. Add together with
        /// IEnumerable lets the facts fill it with a collection initializer. Asking for a name it
        /// does not hold throws KeyNotFoundException.
        /// </summary>
        private class Resources : ResourceManager, System.Collections.IEnumerable
        {
            private readonly Dictionary<string, object> items = new Dictionary<string, object>();

            public void Add(string name, object value)
            {
                // Uses the indexer, so a repeated name replaces the earlier value.
                items[name] = value;
            }

            public override object GetObject(string name)
            {
                return items[name];
            }

            public System.Collections.IEnumerator GetEnumerator()
            {
                return items.GetEnumerator();
            }
        }
    }
}

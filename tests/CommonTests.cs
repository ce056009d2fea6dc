/*
 * Checks the shared game code outside combat with xUnit facts: file readers for PIC images, byte
 * buffers, city files, original saves and text tables written out as XML, then time and direction
 * helpers, text wrapping, and the button controls that InputManager feeds with key and mouse
 * events. Some tests change static state, GlobalState.heroes or InputManager.SelectedSection, and
 * put it back in finally blocks; buttons are disposed there too. Several tests call TestGame.Start
 * first. Assert.Throws<Exception> in xUnit passes only for that exact type, so the code under test
 * is expected to throw plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using Darklands.Common;
using Darklands.Common.Alchemy;
using Darklands.Common.Equipment;
using Darklands.Common.Religion;
using Darklands.UI;
using Darklands.UI.Collections;
using Darklands.UI.Controls;
using SdlDotNet.Input;
using Xunit;

namespace Darklands.Tests
{
    public class CommonTests
    {
        [Fact]
        public void PicFileDecodesPaletteAndRunLengthPixels()
        {
            PicFile pic = new PicFile();
            // The image must load both from a byte array and from its path.
            Assert.True(pic.Load(File.ReadAllBytes("Data/TEST.PIC"), true));
            Assert.True(new PicFile().Load("Data/TEST.PIC"));

            Assert.Equal(4, pic.Width);
            Assert.Equal(3, pic.Height);
            // Pixels are read row by row: i % 4 is the column and i / 4 the row of the 4 by 3
            // image, so the middle row reads 2, 2, 1, 2.
            Assert.Equal(new[] { 1, 1, 1, 1, 2, 2, 1, 2, 1, 1, 1, 1 },
                Enumerable.Range(0, 12).Select(i => pic.GetPixelValue(i % 4, i / 4)));
            // Value 1 is expected to show as (252, 0, 0) and value 2 as (0, 252, 0), through
            // GetPixelColor and through the built Image alike.
            Assert.Equal(Color.FromArgb(252, 0, 0).ToArgb(), pic.GetPixelColor(0, 0).ToArgb());
            Assert.Equal(Color.FromArgb(0, 252, 0).ToArgb(), pic.Image.GetPixel(1, 1).ToArgb());
            // A point outside the image reads as 0 rather than throwing.
            Assert.Equal(0, pic.GetPixelValue(9, 9));
        }

        [Fact]
        public void BuffersLoadSaveAndRefillFromEmpty()
        {
            // GetTempFileName creates an empty file, so the first load and save run on zero bytes.
            string path = Path.GetTempFileName();
            Buf buf = new Buf();
            Assert.True(buf.LoadFromFile(path));
            Assert.True(buf.SaveToFile(path));
            buf.Write(new byte[] { 1, 2, 3, 4 }, 4);
            // Setting the length to 0 discards the four bytes written so far, so later writes
            // start again at the front and the file ends as 5, 6.
            buf.SetBufLen(0);
            buf.WriteByte(5);
            buf.Write(new byte[] { 6 }, 1);
            Assert.True(buf.SaveToFile(path));
            Assert.Equal(new byte[] { 5, 6 }, File.ReadAllBytes(path));
            File.Delete(path);
        }

        [Fact]
        public void RandomFormulaeAndSaintsRunOutWhenTheCharacterKnowsThemAll()
        {
            TestGame.Start();
            Character scholar = new Character();
            // Knowing every formula but the first leaves that one as the only choice; knowing them
            // all yields null, and the same holds for saints.
            scholar.Formulae.AddRange(AlchemyDataProvider.Formulae.Skip(1).Select(f => f.Name));
            Assert.Equal(AlchemyDataProvider.Formulae[0].Name, AlchemyDataProvider.GetRandomFormula(scholar).Name);
            scholar.Formulae.Add(AlchemyDataProvider.Formulae[0].Name);
            Assert.Null(AlchemyDataProvider.GetRandomFormula(scholar));
            scholar.Saints.AddRange(ReligionDataProvider.Saints.Select(s => s.Name));
            Assert.Null(ReligionDataProvider.GetRandomSaint(scholar));
        }

        [Fact]
        public void CityFileGivesCitiesFlagsDescriptionsAndDockNames()
        {
            ResourceManager map = new ResourceManager("Darklands.Common.Data.Map", typeof(CommonResources).Assembly);
            CityFileBase file = new CityFileBase();
            // The city table and its descriptions come from two byte resources in the Common
            // assembly.
            file.Load((byte[])map.GetObject("DARKLAND_CTY"));
            file.LoadDescriptions((byte[])map.GetObject("DARKLAND_DSC"));

            City harbour = file.GetCity("Hafenburg");
            City walled = file.GetCity(1);
            Assert.Equal(3, file.cities.Count);
            // Unused dock destinations come back as empty strings.
            Assert.Equal(new[] { "Kesselfurt", "Altmark", "", "" }, new[] { harbour.DockDestination1, harbour.DockDestination2, harbour.DockDestination3, harbour.DockDestination4 });
            Assert.True(harbour.hasDocks && harbour.hasPawnShop && harbour.hasFortress && !harbour.hasUniversity);
            Assert.True(walled.hasCathedral && !walled.hasFortress && walled.hasUniversity);
            Assert.Equal("A walled city around a great cathedral.", walled.Description);
            Assert.Same(harbour, file.GetCityFromXY(125, 84));
            Dictionary<string, string> variables = walled.GetCityVariables();
            // City variables are strings, so a set flag reads as True.
            Assert.Equal("RULED", variables["CITY_TYPE_POLITICAL"]);
            Assert.Equal("Rathaus", variables["CITY_TOWN_HALL"]);
            Assert.Equal("True", variables["CITY_HAS_CATHEDRAL"]);

            // '|' and '{' in the file stand for u and o umlauts.
            byte[] record = new byte[1 + CityFileBase.fileRecLen];
            // The buffer holds a leading byte set to 1 and then one record of fileRecLen bytes;
            // the name offsets add 1 to step past that leading byte.
            record[0] = 1;
            Encoding.ASCII.GetBytes("N{rdlingen").CopyTo(record, 1 + 32);
            Encoding.ASCII.GetBytes("M|nster").CopyTo(record, 1 + 64 + 46 + 14 * 32);
            CityFileBase single = new CityFileBase();
            single.Load(record);
            // Both names come back with the umlaut letters in place of the marker characters.
            Assert.Equal("N\u00f6rdlingen", single.GetCity(0).CityName);
            Assert.Equal("M\u00fcnster", single.GetCity(0).InnName);
        }

        [Fact]
        public void OriginalSaveFillsHeroSlotsFromThePartyIndices()
        {
            TestGame.Start();
            List<Character> heroes = GlobalState.heroes;
            // GlobalState.heroes is static; it is swapped for five empty slots here and restored
            // in finally.
            GlobalState.heroes = new List<Character> { null, null, null, null, null };
            try
            {
                // The loader is expected to place Agnes in slot 1 and leave slot 3 empty.
                OriginalSaveLoader.Load("Save\\DKSAVE0.SAV");
                Character agnes = GlobalState.heroes[1];
                Assert.Equal("Agnes", agnes.NickName);
                // The seven current stats are read by index 0 to 6.
                Assert.Equal(new[] { 17, 15, 21, 22, 20, 18, 45 }, Enumerable.Range(0, 7).Select(i => agnes.CurrentStats[i]));
                Assert.Equal(25, agnes.Skills[Skill.WeaponBow]);
                Assert.Equal(20, agnes.Skills[Skill.WoodWise]);
                Assert.Null(GlobalState.heroes[3]);
                // A missing save must throw plain Exception, not a subclass.
                Assert.Throws<Exception>(() => OriginalSaveLoader.Load("Save\\MISSING.SAV"));
            }
            finally
            {
                GlobalState.heroes = heroes;
            }
        }

        [Fact]
        public void TableParsersWriteWeaponsArmourAndSaints()
        {
            TestGame.Start();
            // Each parser reads a text table, and the asserts below read the resulting XML files
            // back with Helpers.ReadFromXml.
            WeaponTableParser.Parse(new FileInfo(@"Data\darklandsWeapons.txt"));
            ArmorTableParser.Parse(new FileInfo(@"Data\darklandsArmor.txt"));
            SaintsListParser.Parse(new FileInfo(@"Religion\Data\darklandsSaints.txt"));

            Weapon flail = Helpers.ReadFromXml<Weapon>("Data/Weapons/MilitaryFlail.xml");
            Assert.Equal("Military Flail", flail.DisplayName);
            Assert.Equal(WeaponCategory.Flail, flail.Category);
            // The nine values are in the order listed: speed, penetration, damage, skill, minimum
            // and maximum strength, weight, rarity and price.
            Assert.Equal(new[] { 60, 16, 28, 35, 18, 30, 7, 3, 40 }, new[] { flail.Speed, flail.Penetration, flail.Damage, flail.Skill, flail.MinStrength, flail.MaxStrength, flail.Weight, flail.Rarity, flail.Price });
            Weapon greatsword = Helpers.ReadFromXml<Weapon>("Data/Weapons/Greatsword.xml");
            // Categories are checked for an edged two-handed weapon and for a missile device as
            // well as for the flail.
            Assert.True(greatsword.IsTwoHanded);
            Assert.Equal(WeaponCategory.Edged, greatsword.Category);
            Assert.Equal(WeaponCategory.MissileDevice, Helpers.ReadFromXml<Weapon>("Data/Weapons/Crossbow.xml").Category);

            Armor studded = Helpers.ReadFromXml<Armor>("Data/Armor/StuddedLeatherLimbs.xml");
            Assert.Equal("Studded Leather", studded.DisplayName);
            Assert.Equal(ArmorCoverageArea.Limbs, studded.Area);
            Assert.Equal(new[] { 3, 4, 2, 16 }, new[] { studded.Thickness, studded.Weight, studded.Rarity, studded.Price });

            Saint george = Helpers.ReadFromXml<Saint>("Data/Saints/ George.xml");
            Assert.Equal("St. George", george.DisplayName);
            // The virtue and favour limits and the base chance are compared in one array.
            Assert.Equal(new[] { 30, 20, 60, 15 }, new[] { george.MinimumVirtue, george.MinimumDivineFavor, george.MaximumDivineFavor, george.BasePercentChance });
            Assert.Equal("Gives courage against beasts and dragons", george.Effect);
        }

        [Fact]
        public void MilitaryTimeConvertsBothWaysAndRangesSwapTheirBounds()
        {
            // A leading day digit counts whole days: 2 × 1440 + 12 × 60 + 30 = 3630; without it,
            // 115 is 1 hour 15 minutes, or 75.
            Assert.Equal(3630, "21230".MTimeToMinutes());
            Assert.Equal(75, "115".MTimeToMinutes());
            // Going back, a time under a day is padded to four digits, 75 giving 0115.
            Assert.Equal("21230", DLCommon.MinutesToMTime(3630));
            Assert.Equal("0115", DLCommon.MinutesToMTime(75));
            // 12 * 60 is noon, inside 05:00 to 18:59; 19 * 60 is 19:00, just past the end.
            Assert.True("0500-1859".TestWithinTime(12 * 60));
            Assert.False("0500-1859".TestWithinTime(19 * 60));
            // A range whose first end is later is read between the two ends, not across midnight.
            Assert.True("2200-0200".TestWithinTime(12 * 60));
            Assert.False("2200-0200".TestWithinTime(23 * 60));
            // A range without a dash, or with a five-digit end, must throw plain Exception.
            Assert.Throws<Exception>(() => "0500".TestWithinTime(0));
            Assert.Throws<Exception>(() => "05000-0600".TestWithinTime(0));
        }

        [Fact]
        public void FacingBetweenPointsFollowsScreenDirections()
        {
            PointF origin = new PointF(10, 10);
            // Y grows downward as on screen, so a larger y is South and a smaller one North; equal
            // points give East.
            Assert.Equal(Direction.East, DLCommon.FacingBetween(origin, new PointF(20, 10)));
            Assert.Equal(Direction.South, DLCommon.FacingBetween(origin, new PointF(10, 20)));
            Assert.Equal(Direction.North, DLCommon.FacingBetween(origin, new PointF(10, 0)));
            Assert.Equal(Direction.Northwest, DLCommon.FacingBetween(origin, new PointF(0, 0)));
            Assert.Equal(Direction.Southwest, DLCommon.FacingBetween(origin, new PointF(0, 20)));
            Assert.Equal(Direction.East, DLCommon.FacingBetween(origin, origin));
        }

        [Fact]
        public void WordWrapKeepsLinesWithinWidthAndLongWordsWhole()
        {
            TestGame.Start();
            SdlDotNet.Graphics.Font font = new SdlDotNet.Graphics.Font("Graphics\\Arial.ttf", 16);
            // The newline in the text is treated like a space: joining the lines with spaces gives
            // the sentence back on one line.
            List<string> lines = DLVideo.WordWrap("The road runs north\ninto the dark forest beyond the river", 150, font);

            Assert.True(lines.Count > 1);
            Assert.All(lines, line => Assert.True(font.SizeText(line).Width <= 150));
            Assert.Equal("The road runs north into the dark forest beyond the river", string.Join(" ", lines));
            // A word wider than 40 pixels gets a line of its own and is not split, so that line
            // may exceed the width.
            Assert.Equal(new[] { "a", "Unbreakablewordthatneverfitsanywhere", "b" }, DLVideo.WordWrap("a Unbreakablewordthatneverfitsanywhere b", 40, font));
        }

        [Fact]
        public void SelectableButtonsMoveWithArrowsAndReportASecondClick()
        {
            TestGame.Start();
            // The menu is placed at (300, 300), and its first button starts there, as the last
            // assert shows.
            SelectableTextButtonCollection list = new SelectableTextButtonCollection(300, 300);
            foreach (string name in new[] { "One", "Two", "Three" })
                list.Add(new SelectableTextButton(name) { Name = name });
            object clicked = null;
            list.MenuButtonClicked += (sender, e) => clicked = sender;
            try
            {
                // InputManager routes keys and clicks to the menu; with nothing selected, Up
                // leaves the selection null.
                InputManager.KeyboardHandler(null, TestGame.Press(Key.UpArrow));
                Assert.Null(list.SelectedIndex);

                list.SelectedIndex = 2;
                // Down from the last button wraps to the first, and Up from the first wraps to the
                // last.
                InputManager.KeyboardHandler(null, TestGame.Press(Key.DownArrow));
                Assert.Equal(0, list.SelectedIndex);
                InputManager.KeyboardHandler(null, TestGame.Press(Key.UpArrow));
                Assert.Equal(2, list.SelectedIndex);
                Assert.True(list["Three"].IsSelected && !list["One"].IsSelected);

                // The first click on a button selects it; a second click on it is reported.
                Point second = list["Two"].Boundaries.Location;
                second.Offset(2, 2);
                // The first click selects index 1 without raising MenuButtonClicked; the second
                // click on the same button raises it with the button as sender.
                InputManager.MouseButtonHandler(null, TestGame.Click(second.X, second.Y));
                Assert.Equal(1, list.SelectedIndex);
                Assert.Null(clicked);
                InputManager.MouseButtonHandler(null, TestGame.Click(second.X, second.Y));
                Assert.Same(list["Two"], clicked);

                // Removing the selected button clears the selection and closes the gap.
                Point oldTop = list["Two"].Location;
                SelectableTextButton removed = list["Two"];
                // Removing the selected button clears the selection, and Three moves up into the
                // place Two held.
                list.Remove(removed);
                removed.Dispose();
                Assert.Null(list.SelectedIndex);
                Assert.Equal(oldTop, list["Three"].Location);

                // Later buttons keep to the menu's rows, and a selection after a removed button
                // stays on its button.
                int row = list["Three"].Location.Y - list["One"].Location.Y;
                // New buttons keep the same row spacing: Five is the fourth button, three rows
                // below the top at 300.
                list.Add(new SelectableTextButton("Four") { Name = "Four" });
                list.Add(new SelectableTextButton("Five") { Name = "Five" });
                Assert.Equal(300 + 3 * row, list["Five"].Location.Y);
                // Index 2 is Four; after One is removed Four sits at index 1 and stays selected,
                // so Down moves on to Five.
                list.SelectedIndex = 2;
                removed = list["One"];
                list.Remove(removed);
                removed.Dispose();
                Assert.Equal(1, list.SelectedIndex);
                InputManager.KeyboardHandler(null, TestGame.Press(Key.DownArrow));
                Assert.True(list["Five"].IsSelected);

                // A button put in through the indexer takes clicks.
                list[0] = new SelectableTextButton("Six") { Name = "Six", Location = list["Three"].Location };
                // The indexer replaced Three at index 0 with Six in Three's place, and a click on
                // Six selects index 0.
                Point six = list["Six"].Boundaries.Location;
                six.Offset(2, 2);
                InputManager.MouseButtonHandler(null, TestGame.Click(six.X, six.Y));
                Assert.Equal(0, list.SelectedIndex);

                // Clearing a menu with a selection starts it afresh.
                list.SelectedIndex = 2;
                // After Clear the next button is placed at the menu's origin and Down selects
                // index 0 again.
                list.Clear();
                list.Add(new SelectableTextButton("Seven") { Name = "Seven" });
                InputManager.KeyboardHandler(null, TestGame.Press(Key.DownArrow));
                Assert.Equal(0, list.SelectedIndex);
                Assert.Equal(new Point(300, 300), list["Seven"].Location);
            }
            finally
            {
                // SelectedSection is static in InputManager, so it is reset before the menu is
                // disposed.
                InputManager.SelectedSection = null;
                list.Dispose();
            }
        }

        [Fact]
        public void ButtonsTakeClicksUnderTheMouseUnlessAModalControlIsOpen()
        {
            TestGame.Start();
            // The click at (22, 303) lies left of the second button's x 25, so only the first
            // button can take it; (30, 305) is past both left edges and that click is expected to
            // throw plain Exception.
            TextButton first = new TextButton("First") { Location = new Point(20, 300) };
            TextButton overlapping = new TextButton("Overlapping") { Location = new Point(25, 302) };
            Dialog dialog = new Dialog { Background = new SdlDotNet.Graphics.Surface(10, 10) };
            int clicks = 0;
            first.Click += (sender, e) => clicks++;
            try
            {
                InputManager.MouseButtonHandler(null, TestGame.Click(22, 303));
                Assert.Equal(1, clicks);
                // A release event (pressed set to false) is not counted as a click.
                InputManager.MouseButtonHandler(null, new MouseButtonEventArgs(MouseButton.PrimaryButton, false, new Point(22, 303)));
                Assert.Equal(1, clicks);
                Assert.Throws<Exception>(() => InputManager.MouseButtonHandler(null, TestGame.Click(30, 305)));

                // A deactivated button ignores the click; it is reactivated before the count is
                // checked.
                first.Deactivate();
                InputManager.MouseButtonHandler(null, TestGame.Click(22, 303));
                first.Activate();
                Assert.Equal(1, clicks);

                // While the modal dialog is shown it takes the click, and the button underneath
                // gets none.
                dialog.Show();
                InputManager.MouseButtonHandler(null, TestGame.Click(22, 303));
                Assert.Equal(1, clicks);
                Assert.Equal(1, dialog.Clicks);
                dialog.Hide();
            }
            finally
            {
                first.Dispose();
                overlapping.Dispose();
            }
        }

        /// <summary>
        /// Modal control that counts the clicks routed to it.
        /// </summary>
        private class Dialog : ModalControl
        {
            public int Clicks;

            protected override void OnMouseClicked(MouseButtonEventArgs e)
            {
                Clicks++;
            }
        }
    }
}

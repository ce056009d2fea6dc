/*
 * Drives the character generation screen from start to finish with synthetic mouse and keyboard
 * events. It then checks the character handed back through SubprogramFinished and the XML file
 * saved under Data/Characters. ClickMenu and Type turn menu choices and typed text into the
 * handler calls a player would cause, so the fact reads as a sequence of menu steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Darklands.CharacterGeneration;
using Darklands.CharacterGeneration.DataModel;
using Darklands.Common;
using Darklands.Common.Equipment;
using SdlDotNet.Input;
using Xunit;

namespace Darklands.Tests
{
    public class CharacterGenerationTests
    {
        private static void ClickMenu(CharacterGenerationSubprogram screen, int line)
        {
            // Each screen's menu stacks its buttons from (150, 100), one every 17 pixels.
            screen.MouseMotionHandler(null, TestGame.Move(160, 107 + 17 * line));
            screen.MouseButtonHandler(null, TestGame.Click(160, 107 + 17 * line));
        }

        private static void Type(CharacterGenerationSubprogram screen, string text)
        {
            // Each character is sent as its lower-case code cast to Key, with LeftShift held for
            // capitals, so 'H' is Key.H with LeftShift. This relies on the Key values for letters
            // and Space being their character codes.
            foreach (char c in text)
                screen.KeyboardHandler(null, TestGame.Press((Key)char.ToLower(c), char.IsUpper(c) ? ModifierKeys.LeftShift : ModifierKeys.None));
        }

        [Fact]
        public void PlayerMakesACharacterWhoIsEquippedSavedAndHandedBack()
        {
            TestGame.Start();
            CharacterGenerationSubprogram screen = new CharacterGenerationSubprogram();
            CharacterGenerationFinishedEventArgs finished = null;
            int saintsShown = -1;
            screen.SubprogramFinished += (sender, e) => finished = (CharacterGenerationFinishedEventArgs)e;
            try
            {
                ClickMenu(screen, 3);
                Type(screen, "Hanz");
                // Backspace removes the trailing 'z', so the full name becomes 'Hans Egger'.
                screen.KeyboardHandler(null, TestGame.Press(Key.Backspace));
                Type(screen, "s Egger");
                screen.KeyboardHandler(null, TestGame.Press(Key.Return));
                ClickMenu(screen, 4);
                Type(screen, "Hans");
                // The NickName assertion shows the typed 'Hans' is kept even though entry ends
                // with Escape.
                screen.KeyboardHandler(null, TestGame.Press(Key.Escape));
                ClickMenu(screen, 0);
                ClickMenu(screen, 0);
                for (int i = 0; i < 3; i++)
                    screen.KeyboardHandler(null, TestGame.Press(Key.RightArrow));
                ClickMenu(screen, 0);
                ClickMenu(screen, 0);
                screen.KeyboardHandler(null, TestGame.Press(Key.RightArrow));
                // The saints known so far show on the scroll until the next click.
                screen.MouseButtonHandler(null, TestGame.Click(400, 380));
                Assert.True(Darklands.CharacterGeneration.UI.modScrollOverlay.IsVisible);
                // Saved so the count can be compared with the finished character's saints once the
                // screen is gone.
                saintsShown = Darklands.CharacterGeneration.UI.modScrollOverlay.InformationList.Count;
                screen.MouseButtonHandler(null, TestGame.Click(400, 380));
                Assert.False(Darklands.CharacterGeneration.UI.modScrollOverlay.IsVisible);
                ClickMenu(screen, 1);
            }
            finally
            {
                // Disposed even when a step throws.
                screen.Dispose();
            }

            // finished is set only by the SubprogramFinished handler; if the flow never finished,
            // it is still null and this line throws.
            Character hans = finished.GeneratedCharacter;
            Assert.Equal("Hans Egger", hans.FullName);
            Assert.Equal("Hans", hans.NickName);
            Assert.Equal(20, hans.Age);
            Assert.NotNull(hans.EquipedWeapon);
            Assert.Equal(hans.Saints.Count, saintsShown);
            // The saved file is named after the nickname followed by the Id.
            Character saved = Helpers.ReadFromXml<Character>("Data/Characters/Hans" + hans.Id + ".xml");
            Assert.Equal(hans.Skills[Skill.WeaponEdged], saved.Skills[Skill.WeaponEdged]);
            Assert.Equal(hans.EquipedWeapon.Name, saved.EquipedWeapon.Name);
            File.Delete("Data/Characters/Hans" + hans.Id + ".xml");
        }
    }
}

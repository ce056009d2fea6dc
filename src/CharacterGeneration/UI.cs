/*
 * Shared controls of the character-generation screen, held as static fields: name, nickname, age,
 * EP and divine favor texts, stat and skill button blocks, Formulae and Saints buttons, and the
 * scroll and name-entry dialogs. The static constructor places the fixed texts and attaches the
 * dialog backgrounds, leaving every dialog hidden. InitializeButtons must run before the button
 * fields are used, because they stay null until then. It builds one row per Stat and per Skill
 * value, matched by index to the abbreviation arrays. Dispose releases the four button controls
 * built there, so it also needs InitializeButtons to have run.
 */
using Darklands.UI;
using Darklands.UI.Controls;
using Darklands.UI.Collections;
using System.Drawing;
using Darklands.UI.Controls.Dialogs;
using SdlDotNet.Graphics;
using Darklands.Common;
using Darklands.Common.Data;

namespace Darklands.CharacterGeneration
{
    static class UI
    {
        internal static Text txtEp = new Text();
        internal static Text txtEpLabel = new Text();
        internal static Text txtNickname = new Text();
        internal static Text txtName = new Text();
        internal static Text txtAge = new Text();
        internal static Text txtAgeLabel = new Text();
        internal static SelectableTextButtonCollection btnStatBlock;
        internal static Text txtDivineFavor = new Text();
        internal static Text txtDivineFavorLabel = new Text();
        internal static SelectableTextButtonCollection btnSkillBlock;
        private static Text txtFormulae = new Text();
        internal static TextButton btnFormulae;
        private static Text txtSaints = new Text();
        internal static TextButton btnSaints;
        /// <summary>
        /// Both images are loaded from paths relative to the working directory while the type is
        /// initialized, before any member of UI can be used.
        /// </summary>
        private static Surface sufScrollOverlay = new Surface("Data\\Graphics\\ScrollWithShadow.png");
        internal static InformationListDialog modScrollOverlay = new InformationListDialog();
        internal static TextCollection lstInfoBar;
        private static Surface sufNamePlateOverlay = new Surface("Data\\Graphics\\EnterName.png");
        /// <summary>
        /// The two dialogs are separate instances with the same background image, so each keeps its
        /// own entered text.
        /// </summary>
        internal static EnterNameDialog modNamePlateOverlay = new EnterNameDialog("Character Name:");
        internal static EnterNameDialog modNicknamePlateOverlay = new EnterNameDialog("Character Nickname:");

        static UI()
        {
            txtEpLabel.DisplayText = "EP";
            // The EP value sits at x 398 and its label 40 pixels to the right, at 438, both on y
            // 176.
            txtEpLabel.Location = new Point(398 + 40, 176);
            txtEp.Location = new Point(398, 176);

            txtNickname.Color = Color.Black;
            txtNickname.Location = new Point(135, 6);
            txtNickname.GlowColor = Color.DarkGoldenrod;

            txtName.Color = Color.Black;
            // Header line on y 6: nickname at x 135, name at 235, age value at 510, "Age" label at
            // 535.
            txtName.Location = new Point(135 + 100, 6);
            txtName.GlowColor = Color.DarkGoldenrod;

            txtAge.Color = Color.Black;
            txtAge.Location = new Point(135 + 375, 6);
            txtAge.GlowColor = Color.DarkGoldenrod;

            txtAgeLabel.DisplayText = "Age";
            txtAgeLabel.Color = Color.Black;
            txtAgeLabel.Location = new Point(135 + 400, 6);
            txtAgeLabel.GlowColor = Color.DarkGoldenrod;

            modScrollOverlay.Background = sufScrollOverlay;
            modScrollOverlay.IsVisible = false;

            lstInfoBar = new TextCollection(135, 34);
            lstInfoBar.Spacing = 0;

            modNamePlateOverlay.Background = sufNamePlateOverlay;
            modNamePlateOverlay.IsVisible = false;

            modNicknamePlateOverlay.Background = sufNamePlateOverlay;
            modNicknamePlateOverlay.IsVisible = false;
        }

        public static void InitializeButtons()
        {
            // These origins match the row positions computed below: 400,34 for stats and 492,32
            // for skills.
            btnStatBlock = new SelectableTextButtonCollection(400, 34);
            btnSkillBlock = new SelectableTextButtonCollection(492, 32);

            btnSkillBlock.Spacing = 0;
            btnStatBlock.Spacing = 0;

            btnFormulae = new TextButton(txtFormulae);
            btnSaints = new TextButton(txtSaints);

            Point statBlockButtonLeft = new Point(400, 34);
            Point statBlockButtonRight = new Point(statBlockButtonLeft.X + 32, statBlockButtonLeft.Y);
            int lineSpacing = 17;

            // Index i must mean the same stat in the Stat enum, in EnumValueArray<Stat,int>.Keys
            // and in StatArray.Abbreviations, or labels and names will not match. Each row is 17
            // pixels lower: stat 3 sits at y 34 + 17 × 3 = 85, with its value at x 400 and its
            // abbreviation at x 432.
            for (int i = 0; i < System.Enum.GetValues(typeof(Stat)).Length; i++)
            {
                // Divine favor gets plain, non-selectable texts at its own row and is left out of
                // btnStatBlock. The texts created by the field initializers are replaced here.
                if (EnumValueArray<Stat, int>.Keys[i] == Stat.DivineFavor)
                {
                    txtDivineFavorLabel = new Text()
                    {
                        DisplayText = StatArray.Abbreviations[i].ToString(),
                        Location = new Point(statBlockButtonRight.X, statBlockButtonRight.Y + lineSpacing * i)
                    };
                    txtDivineFavor = new Text()
                    {
                        Location = new Point(statBlockButtonLeft.X, statBlockButtonLeft.Y + lineSpacing * i)
                    };
                }
                else
                {
                    btnStatBlock.Add(new SelectableTextButton(
                        new Text()
                        {
                            DisplayText = StatArray.Abbreviations[i].ToString(),
                            Location = new Point(statBlockButtonRight.X, statBlockButtonRight.Y + lineSpacing * i)
                        },
                        new Text()
                        {
                            Location = new Point(statBlockButtonLeft.X, statBlockButtonLeft.Y + lineSpacing * i)
                        })
                        {
                            // The button name is the Stat member name from ToString, not the
                            // abbreviation.
                            Name = EnumValueArray<Stat, int>.Keys[i].ToString()
                        });
                }
            }

            Point skillBlockButtonLeft = new Point(492, 32);
            // Skill columns from left to right: automatic bonus at x 492, potential bonus at 507,
            // level at 559, abbreviation at 584.
            Point skillBlockButtonMidLeft = new Point(skillBlockButtonLeft.X + 15, skillBlockButtonLeft.Y);
            Point skillBlockButtonMidRight = new Point(skillBlockButtonMidLeft.X + 52, skillBlockButtonMidLeft.Y);
            Point skillBlockButtonRight = new Point(skillBlockButtonMidRight.X + 25, skillBlockButtonMidRight.Y);

            int skillBlocklineSpacing = 17;
            int accumulatedSpacing = 0;

            // The collection is given 15-pixel gaps at entries 6 and 12. The loop below moves
            // positions down by 15 pixels from skill 7 on and by another 15 from skill 13 on.
            btnSkillBlock.SpacingExceptions.Add(6, 15);
            btnSkillBlock.SpacingExceptions.Add(12, 15);

            for (int i = 0; i < System.Enum.GetValues(typeof(Skill)).Length; i++)
            {
                // Worked positions: skill 7 is at y 32 + 17 × 7 + 15 = 166, and skill 13 at 32 +
                // 17 × 13 + 30 = 283.
                if (i == 7 || i == 13)
                {
                    accumulatedSpacing += 15;
                }

                Text txtAbbreviation = new Text();
                Text txtLevel = new Text();
                Text txtAutomaticBonus = new Text();
                Text txtPotentialBonus = new Text();

                txtAbbreviation.DisplayText = SkillArray.Abbreviations[i].ToString();
                txtAbbreviation.Location = new Point(skillBlockButtonRight.X, skillBlockButtonRight.Y + skillBlocklineSpacing * i + accumulatedSpacing);
                txtLevel.Location =  new Point(skillBlockButtonMidRight.X, skillBlockButtonMidRight.Y + skillBlocklineSpacing * i + accumulatedSpacing);
                txtAutomaticBonus.Location =  new Point(skillBlockButtonLeft.X, skillBlockButtonLeft.Y + skillBlocklineSpacing * i + accumulatedSpacing);
                txtPotentialBonus.Location =  new Point(skillBlockButtonMidLeft.X, skillBlockButtonMidLeft.Y + skillBlocklineSpacing * i + accumulatedSpacing);

                SelectableTextButton button = new SelectableTextButton(txtAbbreviation, txtLevel, txtAutomaticBonus, txtPotentialBonus);
                // The name comes from the enum by index, so the Skill member order must line up
                // with SkillArray.Abbreviations.
                button.Name = System.Enum.GetValues(typeof(Skill)).GetValue(i).ToString();

                btnSkillBlock.Add(button);
            }

            btnFormulae.Location = new Point(349, 336);
            btnFormulae.Resize(121, 25);
            txtFormulae.DisplayText = "Formulae";
            // Centers the label in the 121 × 25 button: button start plus half the button size,
            // minus half the label size, using integer division.
            txtFormulae.Location = new Point(btnFormulae.Location.X + btnFormulae.Width / 2 - txtFormulae.Width / 2, btnFormulae.Location.Y + btnFormulae.Height / 2 - txtFormulae.Height / 2);

            btnSaints.Location = new Point(349, 368);
            btnSaints.Resize(121, 25);
            txtSaints.DisplayText = "Saints";
            // The Saints button sits 32 pixels below Formulae, with the same size and the same
            // centering.
            txtSaints.Location = new Point(btnSaints.Location.X + btnSaints.Width / 2 - txtSaints.Width / 2, btnSaints.Location.Y + btnSaints.Height / 2 - txtSaints.Height / 2);

        }

        /// <summary>
        /// Releases only the four controls built in InitializeButtons. The static texts, surfaces
        /// and dialogs are not disposed here.
        /// </summary>
        public static void Dispose()
        {
            btnFormulae.Dispose();
            btnSaints.Dispose();
            btnSkillBlock.Dispose();
            btnStatBlock.Dispose();
        }
    }
}

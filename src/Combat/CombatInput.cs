/*
 * Translates SDL mouse and keyboard events into changes on the shared CombatState: camera
 * scrolling, hero selection, pausing, and orders for the selected hero. Orders take two steps: a
 * command key, or selecting a hero (which defaults to Walk), sets pendingCommand, and the next
 * primary click on an enemy or the ground supplies the target or goal. Selecting a hero always
 * pauses combat, and unpausing always drops the selection and the pending command. walkEnabled,
 * reset on every button event, lets a held primary button drag a Walk goal unless the press landed
 * on a hero.
 */
using System;
using Darklands.Combat;
using SdlDotNet.Input;
using System.Windows.Forms;
using SdlDotNet.Graphics;
using System.Drawing;

namespace Darklands.Combat
{
    class CombatInput
    {
        /// <summary>
        /// Every handler reads and writes this directly, including the selected hero's target,
        /// goal, command and action.
        /// </summary>
        CombatState state;
        /// <summary>
        /// Set true on every mouse button event and false when a press selects a hero, so holding
        /// the button after clicking a hero does not become a drag-walk.
        /// </summary>
        private bool walkEnabled;

        public CombatInput(CombatState state)
        {
            this.state = state;
        }

        public void Think()
        {
        }

        public void MouseMotionHandler(SdlDotNet.Input.MouseMotionEventArgs e)
        {
            // The cursor position is recorded on every motion, whether or not an order follows.
            state.currentCoords = e.Position;
            // Dragging with the primary button held while Walk is pending keeps moving the walk
            // goal to the tile under the cursor, with the same updates as a Walk click.
            if (state.SelectedHero != null && pendingCommand.Equals(ActorCommand.Walk) && e.Button.Equals(MouseButton.PrimaryButton) && e.ButtonPressed && walkEnabled)
            {
                state.SelectedHero.target = null;
                state.SelectedHero.groundGoal = CombatVideo.ScreenToMap(e.Position, state.cameraLocation, state.map.height);
                state.SelectedHero.command = ActorCommand.Walk;
                state.SelectedHero.action = Actor.ActionType.Walk;
            }
        }

        /// <summary>
        /// The order the next primary click will complete: None after unpausing, Walk right after a
        /// selection, otherwise the last command key pressed.
        /// </summary>
        private ActorCommand pendingCommand = ActorCommand.None;

        public void KeyboardHandler(SdlDotNet.Input.KeyboardEventArgs e)
        {
            // Only key presses act; releases are ignored.
            if (e.Down)
            {
                switch (e.Key)
                {
                    case SdlDotNet.Input.Key.UpArrow:
                        // Arrow keys shift the scroll offset by one step per press.
                        state.scrollOffsetY--;
                        break;
                    case SdlDotNet.Input.Key.DownArrow:
                        state.scrollOffsetY++;
                        break;
                    case SdlDotNet.Input.Key.LeftArrow:
                        state.scrollOffsetX--;
                        break;
                    case SdlDotNet.Input.Key.RightArrow:
                        state.scrollOffsetX++;
                        break;
                    case SdlDotNet.Input.Key.Escape:
                        // Clears the selection index only; pause state and pendingCommand stay as
                        // they were.
                        state.selectedHeroIndex = -1;
                        break;
                        case SdlDotNet.Input.Key.One:
                        // Keys One to Five pick heroes 0 to 4, skipped when the slot is empty or
                        // the hero is unconscious; a successful pick also pauses.
                        if (state.heroes[0] != null && state.heroes[0].IsConscious) SelectCharacter(0);
                        break;
                        case SdlDotNet.Input.Key.Two:
                        if (state.heroes[1] != null && state.heroes[1].IsConscious) SelectCharacter(1);
                        break;
                        case SdlDotNet.Input.Key.Three:
                        if (state.heroes[2] != null && state.heroes[2].IsConscious) SelectCharacter(2);
                        break;
                        case SdlDotNet.Input.Key.Four:
                        if (state.heroes[3] != null && state.heroes[3].IsConscious) SelectCharacter(3);
                        break;
                        case SdlDotNet.Input.Key.Five:
                        if (state.heroes[4] != null && state.heroes[4].IsConscious) SelectCharacter(4);
                        break;
                        case SdlDotNet.Input.Key.Space:
                        TogglePause();
                        break;
                        case SdlDotNet.Input.Key.A:
                        // Letter keys arm an order for the selected hero through PressCommand.
                        PressCommand(ActorCommand.Attack);
                        break;
                        case SdlDotNet.Input.Key.F:
                        PressCommand(ActorCommand.Flee);
                        break;
                        case SdlDotNet.Input.Key.H:
                        PressCommand(ActorCommand.Wait);
                        break;
                        case SdlDotNet.Input.Key.B:
                        PressCommand(ActorCommand.Berserk);
                        break;
                        case SdlDotNet.Input.Key.P:
                        PressCommand(ActorCommand.Parry);
                        break;
                        case SdlDotNet.Input.Key.W:
                        PressCommand(ActorCommand.Walk);
                        break;
                        case SdlDotNet.Input.Key.V:
                        PressCommand(ActorCommand.Vulnerable);
                        break;
                }
            }
        }

        private void PressCommand(ActorCommand command)
        {
            // Without a selected hero the key does nothing and pendingCommand is left unchanged.
            if (state.SelectedHero != null)
            {
                pendingCommand = command;
                // The hero's command changes at once, before any target or goal is clicked; its
                // current target and goal stay until a click replaces them.
                state.SelectedHero.command = command;
            }
        }

        public void MouseButtonHandler(SdlDotNet.Input.MouseButtonEventArgs e)
        {
            // Re-enabled on every button event, press or release, before it may be cleared below.
            walkEnabled = true;
            if (e.Button == MouseButton.PrimaryButton)
            {
                if (e.ButtonPressed)
                {
                    // == statblock ==
                    var index = state.video.StatblockAtScreenPosition(e.Position);
                    // Statblocks take priority over the map: clicking the statblock of the hero
                    // already selected opens the stat page, any other statblock selects that hero.
                    if (index > -1)
                    {
                        if (state.selectedHeroIndex == index) OpenStatPage(index);
                        else SelectCharacter(index);
                    }
                    else
                    {
                        var hero = state.video.HeroAtScreenPosition(e.Position);
                        var enemy = state.video.EnemyAtScreenPosition(e.Position);
                        var floorTile = state.video.FloorAtScreenPosition(e.Position);
                        // A click on a hero selects it, pauses, and returns before any pending
                        // order is applied, so heroes are never taken as targets here.
                        if (hero != null)
                        {
                            walkEnabled = false;
                            SelectCharacter(state.GetHeroFromActor(hero));
                            PauseOn();
                            return;
                        }
                        // With no selected hero, map clicks are ignored.
                        if (state.SelectedHero == null) return;
                        switch (pendingCommand)
                        {
                            case ActorCommand.Attack:
                            case ActorCommand.Berserk:
                            case ActorCommand.Vulnerable:
                            case ActorCommand.Parry:
                                // Combat orders need an enemy under the cursor; a miss changes
                                // nothing and the command stays pending for another click.
                                if (enemy != null)
                                {
                                    state.SelectedHero.target = enemy;
                                    state.SelectedHero.command = pendingCommand;
                                }
                                break;
                            case ActorCommand.Walk:
                                state.SelectedHero.target = null;
                                // The screen position is converted to map coordinates using the
                                // camera location and the map height.
                                state.SelectedHero.groundGoal = CombatVideo.ScreenToMap(e.Position, state.cameraLocation, state.map.height);
                                state.SelectedHero.command = ActorCommand.Walk;
                                state.SelectedHero.action = Actor.ActionType.Walk;
                                break;
                            case ActorCommand.Flee:
                                state.SelectedHero.target = null;
                                // Flee moves exactly like Walk and differs only in the command
                                // stored on the hero.
                                state.SelectedHero.groundGoal = CombatVideo.ScreenToMap(e.Position, state.cameraLocation, state.map.height);
                                state.SelectedHero.command = ActorCommand.Flee;
                                state.SelectedHero.action = Actor.ActionType.Walk;
                                break;
                            case ActorCommand.Wait:
                                state.SelectedHero.target = null;
                                // Wait drops the target and needs no location. When pendingCommand
                                // is None the click does nothing.
                                state.SelectedHero.command = ActorCommand.Wait;
                                break;
                        }
                    }
                }
            }
            else if (e.Button == MouseButton.SecondaryButton)
            {
                if (e.ButtonPressed)
                {
                    // Right clicks only log their coordinates.
                    Console.Out.WriteLine("Rightclicked {0},{1}", e.X, e.Y);
                }
            }
        }

        public void ClickMapLocation(PointF location)
        {
            // Takes a map location rather than screen coordinates, converted by Devolve into the
            // ground goal; only the command is set to Walk, the action is left as it was.
            if (state.SelectedHero != null)
            {
                state.SelectedHero.groundGoal = Darklands.Common.DLCommon.Devolve(location);
                state.SelectedHero.target = null;
                state.SelectedHero.command = ActorCommand.Walk;
            }
        }

        public void TogglePause()
        {
            if (state.paused) PauseOff();
            else PauseOn();
        }

        public void PauseOn()
        {
            // When already paused nothing changes, so repeated calls have no effect.
            if (state.paused) return;
            state.paused = true;
        }

        public void PauseOff()
        {
            // Order matters: SelectCharacter(-1) clears the selection but also sets pendingCommand
            // to Walk and pauses, so the next two lines must follow it to leave pendingCommand
            // None and the game running.
            SelectCharacter(-1);
            pendingCommand = ActorCommand.None;
            state.paused = false;
        }

        public void SelectCharacter(int index)
        {
            // Every selection, including index -1 for none, arms Walk as the default order and
            // pauses, so a ground click right after selecting sends the hero there.
            pendingCommand = ActorCommand.Walk;
            state.selectedHeroIndex = index;
            PauseOn();
        }

        public void OpenStatPage(int character)
        {
            // Only logs the request.
            Console.Out.WriteLine("Should open stat page for character {0}", character);
        }
    }
}

/*
 * Wraps one gamepad slot and turns its face buttons, thumbsticks and d-pad into yes/no queries.
 * Player One is read through XNACS1Base.GamePad. Other slots read GamePad.GetState directly, and
 * each face button keeps a count and a last seen state so that a held button reports one click per
 * press. The release methods prime that state so a button already down is ignored until it is let
 * go. The Clicked methods must be polled on released frames too, because only they raise the count
 * again.
 */
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

//Controller used for all characters in the game including that in the main menu
namespace TordaNor {
    public class Controller {
        /// <summary>
        /// Slot this controller reads; PlayerIndex.One takes the XNACS1Base.GamePad path in every
        /// query except ButtonAClicked(bool).
        /// </summary>
        PlayerIndex player;
        /// <summary>
        /// Last state seen per button on the GamePad.GetState path; these start as Released, the
        /// enum default.
        /// </summary>
        ButtonState lastBState;
        ButtonState lastYState;
        ButtonState lastAState;
        ButtonState lastXState;
        /// <summary>
        /// A count of 1 means the next press reports a click; 0 means the click was used and the
        /// button must be seen released first.
        /// </summary>
        int buttonBCount = 1;
        int buttonACount = 1;
        int buttonYCount = 1;
        int buttonXCount = 1;

        public Controller(PlayerIndex playerNum) {
            player = playerNum;
        }
        /// <summary>
        /// Starts with A already used, as releaseA does, so an A held when this controller is made
        /// gives no click.
        /// </summary>
        public Controller(PlayerIndex playerNum, bool buttonsOff) {
            player = playerNum;
            buttonACount = 0;
            lastAState = ButtonState.Pressed;
        }
        public void setIndex(PlayerIndex index) {
            player = index;
        }
        public PlayerIndex getIndex() {
            return player;
        }

        /// <summary>
        /// Sets the count to 0 and the state to Pressed, so no click is reported until A reads
        /// released, which restores the count to 1.
        /// </summary>
        public void releaseA() {
            buttonACount = 0;
            lastAState = ButtonState.Pressed;
        }
        public void releaseB() {
            buttonBCount = 0;
            lastBState = ButtonState.Pressed;
        }
        public void releaseX() {
            buttonXCount = 0;
            lastXState = ButtonState.Pressed;
        }
        public void releaseY() {
            buttonYCount = 0;
            lastYState = ButtonState.Pressed;
        }
        /// <summary>
        /// Applies the same rule to all four face buttons.
        /// </summary>
        public void releaseButtons() {
            releaseA();
            releaseB();
            releaseX();
            releaseY();
        }
        //Controller used if enough buttons in a game context
        public bool ButtonYClicked() {
            if (player == PlayerIndex.One) {
                return XNACS1Base.GamePad.ButtonYClicked();
            }
            // Trace from count 1: the first held frame returns true and drops the count to 0;
            // later held frames return false and record Pressed; the first released frame raises
            // the count to 1 and records Released, so the next press clicks again.
            if (GamePad.GetState(player).Buttons.Y == ButtonState.Pressed) {
                if (buttonYCount > 0) {
                    buttonYCount--;
                    return true;
                } else {
                    // Recording Pressed here is what lets the release branch restore the count.
                    lastYState = ButtonState.Pressed;
                }
            } else {
                // This check keeps the count from rising on every idle frame; it rises once per
                // release.
                if (lastYState == ButtonState.Pressed) {
                    buttonYCount++;
                    lastYState = ButtonState.Released;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Same counting scheme as ButtonYClicked, for B.
        /// </summary>
        public bool ButtonBClicked() {
            if (player == PlayerIndex.One) {
                return XNACS1Base.GamePad.ButtonBClicked();
            }
            if (GamePad.GetState(player).Buttons.B == ButtonState.Pressed) {
                if (buttonBCount > 0) {
                    buttonBCount--;
                    return true;
                } else {
                    lastBState = ButtonState.Pressed;
                }
            } else {
                if (lastBState == ButtonState.Pressed) {
                    buttonBCount++;
                    lastBState = ButtonState.Released;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Same counting scheme as ButtonYClicked, for A.
        /// </summary>
        public bool ButtonAClicked() {
            if (player == PlayerIndex.One) {
                return XNACS1Base.GamePad.ButtonAClicked();
            }
            if (GamePad.GetState(player).Buttons.A == ButtonState.Pressed) {
                if (buttonACount > 0) {
                    buttonACount--;
                    return true;
                } else {
                    lastAState = ButtonState.Pressed;
                }
            } else {
                if (lastAState == ButtonState.Pressed) {
                    buttonACount++;
                    lastAState = ButtonState.Released;
                }
                return false;
            }
            return false;
        }
        //Controller if not enough buttons are in the main menu
        public bool ButtonAClicked(bool junk) {
            if (GamePad.GetState(player).Buttons.A == ButtonState.Pressed) {
                if (buttonACount > 0) {
                    buttonACount--;
                    return true;
                } else {
                    lastAState = ButtonState.Pressed;
                }
            } else {
                if (lastAState == ButtonState.Pressed) {
                    buttonACount++;
                    lastAState = ButtonState.Released;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Same counting scheme as ButtonYClicked, for X.
        /// </summary>
        public bool ButtonXClicked() {
            if (player == PlayerIndex.One) {
                return XNACS1Base.GamePad.ButtonXClicked();
            }
            if (GamePad.GetState(player).Buttons.X == ButtonState.Pressed) {
                if (buttonXCount > 0) {
                    buttonXCount--;
                    return true;
                } else {
                    lastXState = ButtonState.Pressed;
                }
            } else {
                if (lastXState == ButtonState.Pressed) {
                    buttonXCount++;
                    lastXState = ButtonState.Released;
                }
                return false;
            }
            return false;
        }

        //Checks if the left joystick is being used
        public bool LeftThumbStickActive() {
            if (player == PlayerIndex.One) {
                return (XNACS1Base.GamePad.ThumbSticks.Left.X > .15 || XNACS1Base.GamePad.ThumbSticks.Left.X < -.15 || XNACS1Base.GamePad.ThumbSticks.Left.Y > .15 || XNACS1Base.GamePad.ThumbSticks.Left.Y < -.15);
            }
            if (GamePad.GetState(player).ThumbSticks.Left.X > .15 || GamePad.GetState(player).ThumbSticks.Left.X < -.15 || GamePad.GetState(player).ThumbSticks.Left.Y > .15 || GamePad.GetState(player).ThumbSticks.Left.Y < -.15) {
                return true;
            } else {
                return false;
            }
        }

        //Checks if the right joystick is being used
        public bool RightThumbStickActive() {
            if (player == PlayerIndex.One) {
                return (XNACS1Base.GamePad.ThumbSticks.Right.X > .15 || XNACS1Base.GamePad.ThumbSticks.Right.X < -.15 || XNACS1Base.GamePad.ThumbSticks.Right.Y > .15 || XNACS1Base.GamePad.ThumbSticks.Right.Y < -.15);
            }
            if (GamePad.GetState(player).ThumbSticks.Right.X > .15 || GamePad.GetState(player).ThumbSticks.Right.X < -.15 || GamePad.GetState(player).ThumbSticks.Right.Y > .15 || GamePad.GetState(player).ThumbSticks.Right.Y < -.15) {
                return true;
            } else {
                return false;
            }
        }

        //Get the actual X and Y coords for the thumbstick
        public Vector2 LeftThumbCoords() {
            if (player != PlayerIndex.One) {
                return GamePad.GetState(player).ThumbSticks.Left;
            } else {
                return XNACS1Base.GamePad.ThumbSticks.Left;
            }
        }

        //Get the actual X and Y coords for the thumbstick
        public Vector2 RightThumbCoords() {
            if (player != PlayerIndex.One) {
                return GamePad.GetState(player).ThumbSticks.Right;
            } else {
                return XNACS1Base.GamePad.ThumbSticks.Right;
            }
        }

        //Checks to see if the dpad is going down
        public bool DPadDown() {
            if (player == PlayerIndex.One) {
                return XNACS1Base.GamePad.Dpad.Down > ButtonState.Released;
            }
            return (GamePad.GetState(player).DPad.Down == ButtonState.Pressed);
        }

        //Checks to see if the dpad is going up
        public bool DPadUp() {
            if (player == PlayerIndex.One) {
                return XNACS1Base.GamePad.Dpad.Up > ButtonState.Released;
            }
            return (GamePad.GetState(player).DPad.Up == ButtonState.Pressed);
        }

        //Checks to see if the dpad is going left
        public bool DPadLeft() {
            if (player == PlayerIndex.One) {
                return XNACS1Base.GamePad.Dpad.Left > ButtonState.Released;
            }
            return (GamePad.GetState(player).DPad.Left == ButtonState.Pressed);
        }

        //Checks to see if the dpad is going right
        public bool DPadRight() {
            if (player == PlayerIndex.One) {
                return XNACS1Base.GamePad.Dpad.Right > ButtonState.Released;
            }
            return (GamePad.GetState(player).DPad.Right == ButtonState.Pressed);
        }
    }
}

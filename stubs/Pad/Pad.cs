// Stand-in for the gamepad input the game polls (Pad.IsPressed): a plain stand-in for a device.
// This machine has no pad: a button counts as pressed only after Press (the host's
// `call Pad.Press Menu`, or a test), and the next poll of it takes the press.
using System.Collections.Generic;

public static class Pad
{
    public enum Button { Menu }

    static readonly HashSet<Button> pressed = new HashSet<Button>();

    public static void Press(Button button) => pressed.Add(button);

    public static bool IsPressed(Button button) => pressed.Remove(button);
}

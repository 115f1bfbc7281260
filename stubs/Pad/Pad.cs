// Stand-in for the gamepad input the game polls (Pad.IsPressed): a plain stand-in for a device;
// this machine has no pad, so no button is ever pressed.
public static class Pad
{
    public enum Button { Menu }

    public static bool IsPressed(Button button) => false;
}

/*
 * Declares enums selecting a controller input mode and a sound group.
 */
namespace DoozyUI
{
    public enum ControllerInputMode { None, KeyCode, VirtualButton }

    public enum SoundType { All, UIButtons, UIElements }
}

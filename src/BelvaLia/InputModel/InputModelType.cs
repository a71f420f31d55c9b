/*
 * Chooses between mobile and keyboard input; Mobile is zero, so it is the default value.
 */
namespace BelvaLia.InputModel
{
    /* Description : 输入方式 */
    public enum InputModelType
    {
        Mobile = 0,
        Keyboard = 1,
    }
}

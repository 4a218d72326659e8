/*
 * Declares a callback type that takes no arguments and returns nothing.
 */
namespace GameUtils
{
    public delegate void CallBack_Void();
}

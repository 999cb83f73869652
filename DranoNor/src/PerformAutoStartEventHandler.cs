/*
 * Declares a delegate type for handlers that take no arguments and return nothing.
 */
namespace DranoNor
{
    public delegate void PerformAutoStartEventHandler();

}
